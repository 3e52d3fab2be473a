/*
 * An enemy that walks along +x, halts after a random delay in ShootZone, and then emits one
 * particle every 2 s. It reacts to the freeze, fan and kick attacks through overrides of the enemy
 * base class. The flags caught, pod, shoot, freezed and shouldMov are shared between trigger
 * callbacks, Invoke timers and coroutines, and Update walks the enemy only when all of them allow
 * it. Stop and fireWeapon run through Invoke and InvokeRepeating by name, and each attack cancels
 * both. Animations are skipped from wave 60 onward.
 */
using UnityEngine;
using System.Collections;

public class shooter : enemy {
	
	public shooter(): base() {
	}
	override protected void setStart() { //podesavanje brzine itd kad se instanciira build-in funk start()
		// From wave 60 the spawn animation is stopped, which matches the wave < 60 guards on every
		// later animation call.
		if (script.wave > 59) {
			myTransform.GetChild (1).GetChild (0).animation.Stop ();
		}
		// The difficulty term 0.5·d + 0.5 gives 1, 1.5 and 2 for d of 1, 2 and 3; any d above 3
		// uses 1.5.
		dmg = script.wave / 10 / 5 + 1.0f * (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)); //min 1
		pointValue = 18;
		// For example, difficulty 1 at wave 0 gives a speed between 2.5 and 2.8.
		speed = script.wave / 10 / 4 + 1.5f + (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)) + Random.Range(0f, 0.3f);
	}
	override protected IEnumerator PaliFan() { //ventilator
		// WaitForSeconds(0.001f) resumes on the next frame, so the push is applied once per frame
		// while FanOn holds.
		while (scriptRef.FanOn) {
			yield return new WaitForSeconds(0.001f);
			if (caught == false) {
				// The threshold is drawn fresh each frame, so pushed enemies stop moving at a
				// jittered x somewhere around -17 to -25.
				if (myTransform.position.x > Random.Range(-17,-25)) {
				CancelInvoke ("Stop"); 
				shoot = false; 
				CancelInvoke ("fireWeapon");
				// The enemy is pushed toward x = -100 at 4 + difficulty + 0–2 units per second.
				// Stop and fireWeapon are cancelled first so it cannot resume shooting mid-push.
				myTransform.position = new Vector3 (Mathf.MoveTowards (myTransform.position.x, -100f, Time.deltaTime * (4 + script.difficulty + Random.Range(0.0f, 2.0f))), myTransform.position.y, myTransform.position.z); //skretanje posle fana
				}	
			}
		}
		if (script.wave < 60) {
			myTransform.GetChild(1).GetChild(0).animation.Play ("narandza trci", PlayMode.StopAll);
		}		
	}
	override protected IEnumerator PaliFridge() { //ledenica
		if (caught == false) {
		// Only enemies left of x = -2.8 freeze, and they stay frozen for FridgeTime, the same span
		// as FireFridge's overlay.
		if (myTransform.position.x < -2.8f) {
			freezed = true;
			shoot = false;
			CancelInvoke ("fireWeapon");
			CancelInvoke ("Stop"); 
			myTransform.GetChild(2).renderer.enabled = true;
			yield return new WaitForSeconds(scriptRef.FridgeTime);
			GasiFridge();
		}
		}
	}
	override protected void GasiFridge () {
		myTransform.GetChild(2).renderer.enabled = false;
		freezed = false;
		// Right of x = -13 the enemy resumes shooting after 1.1–4 s; elsewhere it just walks
		// again, since freezed is now false.
		if (myTransform.position.x > -13) {
			Invoke("Stop", Random.Range(1.1f, 4.0f));
		}
		if (script.wave < 60) {
			myTransform.GetChild(1).GetChild(0).animation.Play ("narandza trci", PlayMode.StopAll);
		}
	}
	override protected IEnumerator PaliBlender() { //blender
		if (caught == false) {
		// Only enemies right of x = -2.5 are kicked, and only while the shared kick count is below
		// numberRitnutih.
		if (myTransform.position.x > -2.5f && scriptRef.ritnutiDoSad < scriptRef.numberRitnutih) {
			scriptRef.ritnutiDoSad += 1;
			myTransform.gameObject.rigidbody.velocity = new Vector3((float)Random.Range(-10, -15), (float)Random.Range(10, 17), 0);
			shoot = false;
			if (script.wave < 60) {
				myTransform.GetChild(1).GetChild(0).animation.Play ("narandza trci", PlayMode.StopAll);
			}
			// Clearing pod stops Update from walking the enemy while it is airborne; touching the
			// pod trigger sets it again.
			pod = false;
			shoot = false;
			CancelInvoke ("fireWeapon");
			CancelInvoke ("Stop");
			yield return new WaitForSeconds(0.5f);
			yield return new WaitForSeconds(2.0f);
		}
		}
	}
	void Update() {
			// Being parented to another object marks the enemy as caught.
			if (transform.parent != null) caught = true;
			// Free enemies below y = 1 are lifted to 3, and z is kept inside a ±2 band by snapping
			// to ±1.9.
			if (caught == false && myTransform.position.y < 1) {
				myTransform.position = new Vector3 (myTransform.position.x, 3, myTransform.position.z);
			}
			if (myTransform.position.z < -2f) {
				myTransform.position = new Vector3 (myTransform.position.x, myTransform.position.y, -1.9f);
			}
			if (myTransform.position.z > 2f) {
				myTransform.position = new Vector3 (myTransform.position.x, myTransform.position.y, 1.9f);
			}


		if (caught == false) {
			// Walking is blocked only when the fan is on and shouldMov is true. Stop sets
			// shouldMov, and FanZone entries toggle it.
			if ((scriptRef.FanOn && shouldMov) == false) {
				if (freezeTime != 0 && Time.time - freezeTime > 4) {
					freezeTime = 0;
				}
				if (shoot == false && freezed == false && pod && freezed == false) {
					myTransform.position += (new Vector3(speed * Time.deltaTime,0f,0f)); //hod
				}
			}
		}
	}
	/// <summary>
	/// The pending fireWeapon repeat is cancelled before restarting, so repeated Stop calls never
	/// stack repeats: the first shot comes after 1 s, then one every 2 s.
	/// </summary>
	void Stop () {
		shouldMov = true;
		shoot = true;
		myTransform.gameObject.rigidbody.velocity = Vector3.zero;
		CancelInvoke("fireWeapon");
		InvokeRepeating("fireWeapon", 1, 2);
	}
	void OnTriggerEnter (Collider c) { //provera dal je u dosegu blendera
		// ShootZone entry schedules Stop after 0.7–5 s, unless the fan is running.
		if ((c.name == "ShootZone") && scriptRef.FanOn == false) {
			Invoke("Stop", Random.Range(0.7f, 5));
		}
		if ((c.name == "FanZone") && scriptRef.FanOn == false) {
			shouldMov = !shouldMov;
		}
		// zonaEnemys starts firing at once and then every 2 s, but shots only happen if shoot is
		// set.
		if (c.name == "zonaEnemys") {
			if (scriptRef.FanOn == false && pod) shoot = true;
			myTransform.gameObject.rigidbody.velocity = Vector3.zero;
			CancelInvoke("fireWeapon");
			InvokeRepeating("fireWeapon", 0, 2);
		}
		if (c.name == "BlenderBotom") {
			scriptRef.SendMessage("AddPoints", gameObject);
		}
		if (c.name == "zonaF22" && caught == false) {
			caught = false;
			pod = true;

			if (script.wave < 60) {
				myTransform.GetChild(1).GetChild(0).animation.Play ("narandza trci", PlayMode.StopAll);
			}
		}
		// On landing the enemy may walk again, and only x/y movement is left to physics.
		if(c.name == "pod") { //ovo kad je dole
			caught = false;
			pod = true;
			shoot = false;
			if (script.wave < 60) {
				myTransform.GetChild(1).GetChild(0).animation.Play ("narandza trci", PlayMode.StopAll);
			}
			myTransform.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		}

	}

	IEnumerator Wait () {
		yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
		// shoot is set after a random 0.2–0.5 s delay.
		shoot = true;
	}

	void fireWeapon () {
		if (freezed == false && shoot) {
			if (script.wave < 60) {
				myTransform.GetChild (1).GetChild (0).animation.Play ("Grozdje puca", PlayMode.StopAll);
			}
			// Particles from child 0 that hit a zona object make it call ReduceHP with this
			// enemy's damage.
			myTransform.GetChild (0).particleEmitter.Emit (1);
		}
	}
	override protected void extraAction() {
		if (caught) {
			// The mesh is taken from the scene objects named grozdje uhaveno or grozdje trci, so
			// both must exist and be active.
			myTransform.GetChild (1).GetChild (0).GetComponent<MeshFilter> ().mesh = GameObject.Find ("grozdje uhaveno").GetComponent<MeshFilter> ().mesh;
			if (script.wave < 60) {
				myTransform.GetChild (1).GetChild (0).animation.Play ("narandza u balonu", PlayMode.StopAll);
			}
		} else {
			myTransform.GetChild (1).GetChild (0).GetComponent<MeshFilter> ().mesh = GameObject.Find ("grozdje trci").GetComponent<MeshFilter> ().mesh;
			if (script.wave < 60) {
				myTransform.GetChild (1).GetChild (0).animation.Play ("narandza trci", PlayMode.StopAll);
			}
		}
		CancelInvoke ("fireWeapon");
		CancelInvoke ("Stop");
	}
}
