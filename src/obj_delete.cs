/*
 * Schedules its game object for removal delete seconds after Destroy runs.
 */
using UnityEngine;

public class obj_delete : MonoBehaviour
{
    public float delete = 2;
    public void Update()
    {
		Destroy(gameObject, delete);
	}
	public void Main()
	{
	}
}
