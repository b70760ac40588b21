/*
 * Tints this object's material once at startup, then removes the component.
 */
using UnityEngine;

public class ColorOnStart : MonoBehaviour {
    public Color startColor;

    private void Start() {
        renderer.material.color = startColor;
        // Passing this removes only the component, leaving the GameObject intact.
        Destroy(this);
    }
}
