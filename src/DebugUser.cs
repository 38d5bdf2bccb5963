/*
 * Empty component with no behaviour of its own.
 */
using System;
using UnityEngine;
using SysaTra;

[System.Serializable]
public class DebugUser : NMHBehaviour
{
	public DebugUser() {
	}
}
