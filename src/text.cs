/*
 * Sets the GUIText material colour to TextColor once at start.
 */
using UnityEngine;

public class text : MonoBehaviour {
public Color TextColor = Color.white;

	void Start () {
		guiText.material.color = TextColor;
	}
}
