using UnityEngine;

/// <summary>
/// Places stacked junk on the floor at startup and later spawns junk to match nightly spending.
/// </summary>
public class JunkSpawner : MonoBehaviour {

	public Junk[] junkPrefabs;
	public int[] junkWeights;
	public int junksToSpawn = 100;
	public Vector3 spawnSize = Vector3.zero;
	
	void Start () {
	
		// spawn randomly
		int junkAvailable = junksToSpawn;
		// Stacks can overshoot junksToSpawn by up to one stack.
		while (junkAvailable>0)
		{
			// random type
			int junkType = Random.Range(0, junkPrefabs.Length);
			Vector3 pos = transform.position + new Vector3(Random.Range(0,spawnSize.x), Random.Range(0,spawnSize.y), Random.Range(0,spawnSize.z));
			// random stack height
			int quantity = Random.Range(0, junkPrefabs[junkType].maxStackHeight) + 1;
			
			// move it down to the floor to make sure it is on the floor, no matter the spawn height
			Ray ray = new Ray(pos, Vector3.down);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
			{
				pos = hit.point;
			}
			
			// stack the junk
			for (int height=0; height<quantity; height++)
			{
				// A stack stops above height 2 and the skipped items are not counted. If every
				// roll lands too high, this loop never ends.
				if (pos.y > 2) break;	// can only fit a few in
				
				// NOTE: junk cannot span off-map, check spawn size
				// place it
				Quaternion rot = Quaternion.Euler(0, Random.Range(0f,360f), 0);
				Instantiate(junkPrefabs[junkType], pos, rot);
				
				// stack it
				junkAvailable--;
				pos += Vector3.up * junkPrefabs[junkType].spacingHeight;
			}
		}
	}

    /// <summary>
    /// Spawns junk until its combined doubled price covers the money, and returns half the total
    /// clutter as the score penalty.
    /// </summary>
    public int SpawnByValue(int money)
    {
        int junkRemaining = money;
        int accumulatedScore = 0;

        while (junkRemaining > 0)
        {
            // random type
            int junkType = Random.Range(0, junkPrefabs.Length);
            // Only fixed-price prefabs are used, so the price subtracted matches the spawned item.
            // With none present, or with every stack blocked by the height limit or by a money
            // value of 0, the loop never exits.
            if (!junkPrefabs[junkType].randomMoney)
            {
                Vector3 pos = transform.position + new Vector3(Random.Range(0, spawnSize.x), Random.Range(0, spawnSize.y), Random.Range(0, spawnSize.z));
                // random stack height
                int quantity = Random.Range(0, junkPrefabs[junkType].maxStackHeight) + 1;

                // move it down to the floor to make sure it is on the floor, no matter the spawn height
                Ray ray = new Ray(pos, Vector3.down);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    pos = hit.point;
                }

                // stack the junk
                for (int height = 0; height < quantity; height++)
                {
                    if (pos.y > 2) break;   // can only fit a few in

                    // NOTE: junk cannot span off-map, check spawn size
                    // place it
                    Quaternion rot = Quaternion.Euler(0, Random.Range(0f, 360f), 0);
                    Instantiate(junkPrefabs[junkType], pos, rot);

                    junkRemaining -= junkPrefabs[junkType].money * 2;   // convert our selling price to what a collector would pay for it.
                    accumulatedScore += junkPrefabs[junkType].clutter / 2; // reduce score by half

                    // stack it
                    pos += Vector3.up * junkPrefabs[junkType].spacingHeight;
                }
            }
        }
        return accumulatedScore;
    }
	
	void Update () {
	
	}
}
