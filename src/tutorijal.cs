/*
 * At start, treats the tutorial as passed when difficulty or wave exceeds 1.
 */
using UnityEngine;

public class tutorijal : MonoBehaviour {

	public static bool passedTutorial = false;
	
	private void Start() {
		if (script.difficulty > 1) {
			passedTutorial = true;
		}
		if (script.wave > 1) {
			passedTutorial = true;
		}
	}
	
	private void Update() {
	}
}
