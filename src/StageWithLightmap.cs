/*
 * Registers this stage's lightmap texture set with the shared LightMapDatabase while the component
 * is enabled, and removes its entry again when the component is disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class StageWithLightmap : NMHBehaviour
{
    public LightMapDatabase.TexSet ステージライトマップ;

    public LightMapDatabase.TexSet stageLightMap { get { return ステージライトマップ; } }

    public StageWithLightmap()
    {
    }

    public void Awake()
    {
    }

    public void OnEnable()
    {
        var self = this;
        var db = LightMapDatabase.Instance();
        db.push(self.stageLightMap, this);
    }

    public void OnDisable()
    {
        var db = LightMapDatabase.Instance();
        // Passes only this component, the same owner that was given to push in OnEnable.
        db.pop(this);
    }

}
