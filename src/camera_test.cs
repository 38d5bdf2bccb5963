/*
 * Queues six camera clips in order on the attached Animation, twenty times over.
 */
using UnityEngine;

public class camera_test : MonoBehaviour 
{
	public void Main()
	{
		// CompleteOthers with a zero fade makes each clip cut in only after the others stop,
		// leaving 120 entries queued.
		for (var n = 0; n < 20; n++) {
		   	animation.CrossFadeQueued("janken", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("ken_1", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("ken_2", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("ken_3", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("tame", 0, QueueMode.CompleteOthers);
	        animation.CrossFadeQueued("nage_1", 0, QueueMode.CompleteOthers);
		}
	}
}
