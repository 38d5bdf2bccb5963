/*
 * Holds speed and lifetime settings with no movement or removal behaviour.
 */
using UnityEngine;

public class stage_move1 : MonoBehaviour
{
	public float speed = 5.0f;
	public float delete = 28.3f;
	
	public void Main()
	{
	}
}
