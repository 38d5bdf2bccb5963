/*
 * Lays out stage copies at x -58.7 and x 50, then adds one more at x 50 every 21.75 seconds.
 */
using UnityEngine;

public class stage_spawn : MonoBehaviour
{
	public GameObject stage;
	public float waitTime = 20f;
	
	
	public void Start()
	{
		Instantiate(stage, new Vector3(-58.7f, 0, 0), transform.rotation);
		Instantiate(stage, new Vector3(50, 0, 0), transform.rotation);
		// InvokeRepeating finds Spawn by name, so renaming the method stops the repeats.
		InvokeRepeating("Spawn", 21.75f, 21.75f);
	}
	
	public void Spawn() {
		Instantiate(stage, new Vector3(50, 0, 0), transform.rotation);
	}
	public void Main()
	{
	}
	
}
