/*
 * Slides its object left at speed units per second, five by default, and never removes it.
 */
using UnityEngine;

public class stage_move1st : MonoBehaviour
{
	public GameObject stage;
	public float speed = 5.0f;
	
	
    public void Update()
    {
		transform.Translate(Vector3.left * speed * Time.deltaTime);
	}
	public void Main()
	{
	}
}
