/*
 * An empty MonoBehaviour: its Start and Update methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class SMenuBar : MonoBehaviour {
    public void Start() {

    }

    public void Update() {
    }
}
