using UnityEngine;

/// <summary>
/// Spawns roaches at startup.
/// </summary>
public class RoachSpawner : MonoBehaviour
{
   /// <summary>
   /// The roach prefab.
   /// </summary>
   public Cockroach roachPrefab;
   
   /// <summary>
   /// Roaches to be spawned.
   /// </summary>
   public int roachesToSpawn = 100;
   
   /// <summary>
   /// The size of the spawn area.
   /// </summary>
   public Vector3 spawnSize = Vector3.zero;

   /// <summary>
   /// Called when the script is started (used for initialization).
   /// </summary>
   void Start()
   {
      // Roaches land in a rectangle stretching from this object's position toward +x and +z by
      // spawnSize. All sit at height 0.02, and each gets a random facing.
      for (int i = roachesToSpawn; i > 0; i--)
      {
	    Vector3 loc;
	    
	    loc = new Vector3(transform.position.x + Random.Range(0.0f, spawnSize.x), 0.02f, transform.position.z + Random.Range(0.0f, spawnSize.z));
	    
	    Quaternion rot = Quaternion.Euler(0, Random.Range(0f, 360f), 0);
	    Instantiate(roachPrefab, loc, rot);
      }
   }
}
