/*
 * Shows a fever effect's remaining time and its picture. setType stores the effect and passes it
 * to updatePictures, which maps it through getPictureName to a sprite name and applies that to the
 * explain sprite when one is set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public partial class FeverInfo : UnityEngine.MonoBehaviour {
	[NonSerialized]
	private static System.TimeSpan ONE_MINUTE = new System.TimeSpan(0, 1, 0);
	public UISprite explain;
	public UILabel timeLabel;
	public UserData.FeverEffectType effect;
	
	public void setTime( System.TimeSpan time ) {
		// At one minute or more it shows the Minutes and Seconds components, so hours are dropped:
		// 1:05:30 shows "05:30". Under a minute the minutes are written as "00".
		if( ONE_MINUTE <= time ) {
			timeLabel.text = string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);
		} else {
			timeLabel.text = string.Format("00:{0:D2}", time.Seconds);
		}
	}
	
	public void setType( UserData.FeverEffectType effect_ ) {
		effect = effect_;
		updatePictures(effect);
	}
	
	public void updatePictures( UserData.FeverEffectType effect_ ) {
		// Assigning name renames this component's game object to the sprite name.
		name = getPictureName(effect_);
		if(explain != null) explain.SetSpriteImage(name);
	}

	public string getPictureName(UserData.FeverEffectType effect_) {
		if(@effect_ == UserData.FeverEffectType.ITEM_RATE_UP) {
			return "fever_cherry";
		}
		else if(@effect_ == UserData.FeverEffectType.EXP_UP) {
			return "fever_suika";
		}
		else if(@effect_ == UserData.FeverEffectType.GOLD_UP) {
			return "fever_bell";
		}
		else if(@effect_ == UserData.FeverEffectType.AP_CONSUME_DOWN) {
			return "fever_bar";
		}
		else {
			// Any effect without a picture throws.
			throw new Exception("error" + effect_);
		}
	}
}
