/*
 * Holds a stage prefab reference and a wait time, spawning nothing itself.
 */
using UnityEngine;

public class stage_spawn_msn004 : MonoBehaviour
{
	public GameObject stage;
	public float waitTime = 20f;
	
	public void Main()
	{
	}
	
}
