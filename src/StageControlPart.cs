/*
 * Moves a stage part left at its controller's current speed each frame and destroys it once its
 * world x drops below the controller's limitX.
 */
using UnityEngine;

[System.Serializable]
public class StageControlPart : NMHBehaviour
{
  public StageControl controller;

  public float tmpDt;
	public float tmpSpd;
	public float tmpDTime;

  public void Update()
  {
    if (controller == null) return;
		var deltatime = (tmpDt = Time.deltaTime); 
		var spd = (tmpSpd = controller.speed); 
		var dTime = (tmpDTime = controller.delete);
    // Translate moves along the part's local x axis, while the removal check uses world x.
    transform.Translate(new Vector3(-spd, 0.0f, 0.0f) * deltatime);
		if (transform.position.x < controller.limitX) Destroy(gameObject);
	}
}
