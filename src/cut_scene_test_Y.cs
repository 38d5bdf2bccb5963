/*
 * Runs the same queueing loop as the camera test with the _y clip set, queueing the six clips
 * twenty times.
 */
using UnityEngine;

public class cut_scene_test_Y : MonoBehaviour 
{
	public void Main()
	{
		// Each queued clip waits for all others to finish and then starts with no blend.
		for (var n = 0; n < 20; n++) {
		   	animation.CrossFadeQueued("janken_1", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("ken_1_y", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("ken_2_y", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("ken_3_y", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("tame_y", 0, QueueMode.CompleteOthers);
	        animation.CrossFadeQueued("nage_1_y", 0, QueueMode.CompleteOthers);
		}
	}
}
