/*
 * Loads the scene named in sceneName when OnClick is called, through Application.LoadLevel.
 */
using System;
using UnityEngine;

using Boo.Lang;

[System.Serializable]
public class SceneChangeButton : MonoBehaviour
{
    public string sceneName;
    
    public void Start()
    {
        
    }
    
    public void Update()
    {
    }
    
    public void OnClick()
    {
        Application.LoadLevel(sceneName);
    }
}
