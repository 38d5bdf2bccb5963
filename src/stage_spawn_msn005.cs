/*
 * Places two stage copies at x -58.7 and x 50 with z 12.5, then repeats the x 50 spawn every 21.75
 * seconds.
 */
using UnityEngine;

public class stage_spawn_msn005 : MonoBehaviour
{
	public GameObject stage;
	public float waitTime = 20f;
	
	public void Start()
	{
		Instantiate(stage, new Vector3(-58.7f, 0, 12.5f), transform.rotation);
		Instantiate(stage, new Vector3(50, 0, 12.5f), transform.rotation);
		InvokeRepeating("Spawn", 21.75f, 21.75f);
	}
	
	public void Spawn() {
		Instantiate(stage, new Vector3(50, 0, 12.5f), transform.rotation);
	}
	public void Main()
	{
	}
}
