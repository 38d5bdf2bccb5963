/*
 * A serializable subclass of FlowTable that adds no members of its own.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class AppFlowViewer : FlowTable
{
}
