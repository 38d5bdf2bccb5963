using System;
using UnityEngine;

/// <summary>
/// Empty component with no fields or methods of its own; only its type name exists for scenes or
/// prefabs to reference.
/// </summary>
[Serializable]
public class AssetBundleLoader : MonoBehaviour
{
}
