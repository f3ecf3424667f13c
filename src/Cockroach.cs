/*
 * Moves a roach at random while nothing on layer 8 is within 0.25 units above it, and destroys it
 * after 5 seconds of exposure in a row; being covered resets the countdown and stops movement.
 */
using UnityEngine;

public class Cockroach : MonoBehaviour {

	public float moveTimer;
	public float heading;
	public float exposedTimer = 5;
	public float walkSpeed = 2f;
	
	void Update () {
	
		// am i under anything?
		Ray ray = new Ray(transform.position, Vector3.up);
		RaycastHit hit;
		bool covered = Physics.Raycast (ray, out hit, 0.25f);
		if (covered)
		{
			// only count hits on the correct layer
			if (hit.transform.gameObject.layer != 8)
			{
				covered = false;
			}
		}
		if (!covered)
		{
			// time to die
			exposedTimer -= Time.deltaTime;
			if (exposedTimer < 0)
			{
				Destroy(gameObject);
			}

			// basic cockroach behaviour - move a random direction
			moveTimer -= Time.deltaTime;
			// A new random heading is chosen each second; on the first exposed frame one is picked
			// at once when moveTimer is at its default of 0.
			if (moveTimer <= 0)
			{
				moveTimer = 1;
				heading = Random.Range (0f, 360f);
				transform.localRotation = Quaternion.Euler (0, heading, 0);
			}
			transform.position += (Quaternion.Euler (0, heading, 0) * (Vector3.forward * walkSpeed) * Time.deltaTime);
			
			
			// Clamps the position to x in [-3.85, 3.85] and z in [-4.35, 4.35], so a roach walking
			// past an edge stays pressed against it.
			if (transform.position.x < -3.85f)
			{
				transform.position = new Vector3 (-3.85f, transform.position.y, transform.position.z);
			}
			if (transform.position.x > 3.85f)
			{
				transform.position = new Vector3 (3.85f, transform.position.y, transform.position.z);
			}
			if (transform.position.z < -4.35f)
			{
				transform.position = new Vector3 (transform.position.x, transform.position.y, -4.35f);
			}
			if (transform.position.z > 4.35f)
			{
				transform.position = new Vector3 (transform.position.x, transform.position.y, 4.35f);
			}
		}
		else
		{
			exposedTimer = 5;
		}
	}
}
