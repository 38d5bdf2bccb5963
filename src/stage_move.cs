/*
 * Slides its object left at speed units per second and schedules its removal after delete seconds.
 */
using UnityEngine;

public class stage_move : MonoBehaviour
{
	public float speed = 5.0f;
	public float delete = 28.3f;
	
    public void Update()
    {
		transform.Translate(Vector3.left * speed * Time.deltaTime);
		Destroy(gameObject, delete);
	}
	public void Main()
	{
	}
}
