/*
 * Places two stage copies at x -58.7 and x 50 with z 14, then adds one at x 50, z 14 every 21.75
 * seconds.
 */
using UnityEngine;

public class stage_spawn_corridor : MonoBehaviour
{
	public GameObject stage;
	public float waitTime = 20f;
	
	
	public void Start()
	{
		Instantiate(stage, new Vector3(-58.7f, 0, 14), transform.rotation);
		Instantiate(stage, new Vector3(50, 0, 14), transform.rotation);
		InvokeRepeating("Spawn", 21.75f, 21.75f);
	}
	
	public void Spawn() {
		Instantiate(stage, new Vector3(50, 0, 14), transform.rotation);
	}
	public void Main()
	{
	}
	
}
