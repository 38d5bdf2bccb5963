/*
 * Keeps a serialized, inspector-set array of Unity object references on a behaviour.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AssetPack : NMHBehaviour
{
	public UnityEngine.Object[] data;

	public AssetPack()
	{
	}

}
