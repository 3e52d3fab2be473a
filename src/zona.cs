/*
 * Particle hits not named Orah make the main camera's script lose HP equal to the emitting enemy's
 * damage.
 */
using UnityEngine;

public class zona : MonoBehaviour {
	
	void Start () {
	}

	void OnTriggerEnter (Collider c) {
	}

	void OnParticleCollision(GameObject other) { //hit fork
		if (other.name.Contains("Orah") == false) {
			GameObject.Find ("Main Camera").GetComponent<script> ().SendMessage ("ReduceHP", other.transform.parent.gameObject.GetComponent<enemy> ().retnDmg ());
		}
	}
}
