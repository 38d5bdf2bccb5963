/*
 * Gives the shop list exactly one placeholder row for the practice gacha. setItem ignores its
 * data, writes fixed title and body text, and sets the gacha sound on button 0.
 */
using System;

[System.Serializable]
public class TutorialGatyaRetriever : ShopRetriever {
	#region initialization
	public TutorialGatyaRetriever () {
	}
	#endregion
	
	#region implements
	public override object[] getData(){
		return new TutorialGatyaRetriever.Dummy[]{ new TutorialGatyaRetriever.Dummy() };
	}
	
	public override void setItem(WindowChild c, object data){
		c.Title = "練習ガチャ";
		c.BodyText = "練習用のガチャです";
		c.setButtonSound(0, SoundTable.clip_gachaButton()); // the gacha row sound (obfuscated getter qgo)
	}
	#endregion
	
	#region inner class
	[System.Serializable]
	public class Dummy {
		public Dummy(){}
	}
	#endregion
}
