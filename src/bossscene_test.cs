/*
 * Queues the boss animation sequence on the attached Animation component: seven attack clips, two
 * combos, then the lose and win clips, all repeated twenty times.
 */
using UnityEngine;

public class bossscene_test : MonoBehaviour 
{
	public void Main()
	{
		for (var n = 0; n < 20; n++) {
		   	// With CompleteOthers, each clip starts only after every other playing clip stops, and
		   	// the zero fade makes each switch instant, so twenty passes queue 220 entries.
		   	animation.CrossFadeQueued("TGR_attack_01", 0, QueueMode.CompleteOthers);
			animation.CrossFadeQueued("TGR_attack_02", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("TGR_attack_03", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("TGR_attack_04", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("TGR_attack_05", 0, QueueMode.CompleteOthers);
		    animation.CrossFadeQueued("TGR_attack_06", 0, QueueMode.CompleteOthers);
	        animation.CrossFadeQueued("TGR_attack_07", 0, QueueMode.CompleteOthers);
    	    animation.CrossFadeQueued("TGR_combo_01", 0, QueueMode.CompleteOthers);
    		animation.CrossFadeQueued("TGR_combo_02", 0, QueueMode.CompleteOthers);
    	    animation.CrossFadeQueued("TGR_lose", 0, QueueMode.CompleteOthers);
    		animation.CrossFadeQueued("TGR_win", 0, QueueMode.CompleteOthers);
		}
	}
}
