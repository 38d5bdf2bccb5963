/*
 * On start, hides the button_mobacoin object and renames button_mobacoin_and to that name.
 */
using System;
using UnityEngine;

[Serializable]
public class Mobacoin : MonoBehaviour
{
	public Mobacoin()
	{
	}
	
	public void Start()
	{
		GameObject bg = NMHBehaviour.findGameObjectWithPath("mobacoinMenu/button_mobacoin_and");
		GameObject bn = NMHBehaviour.findGameObjectWithPath("mobacoinMenu/button_mobacoin");
		if (bn != null) bn.SetActiveRecursively(false);
		
		bg.name = "button_mobacoin";
	}
}
