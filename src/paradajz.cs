/*
 * A jumping enemy that walks right while grounded, hops at random moments, reacts to fan, blender
 * and fridge effects, and when it reaches the end zone explodes once for a single dose of damage.
 * Update walks it only while pod is true. The pod and zonaF22 trigger zones set that flag on
 * landing. Hops, blender launches and the end zone clear the flag or stop the hop loop. Reaching
 * zonaEnemysEnd schedules Hit three seconds later, and Update fades the explosion that Hit shows
 * until the object is destroyed. From wave 60 on, the run and balloon animations are not played.
 */
using UnityEngine;
using System.Collections;

public class paradajz : enemy
{
	/// <summary>
	/// Explosion child found by name in setStart; Hit makes it visible and Update fades it.
	/// </summary>
	GameObject exp;
	/// <summary>
	/// Set by Hit. While true, Update lowers the explosion's alpha by 0.005 every frame, so a fully
	/// opaque explosion reaches zero after 200 frames.
	/// </summary>
	bool pukni;

	protected override void setStart()
	{
		if (script.wave > 59)
		{
			myTransform.GetChild(1).GetChild (0).animation.Stop ();

		}

		//setting dmg and speed for this enemy
		dmg =  (int)(script.wave/10 / 5 + 10*(script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1))/0.75f); 
		// The difficulty factor in both formulas is 1 at difficulty 1, 1.5 at 2, 2 at 3 and 1.5
		// above 3. At wave 0 and difficulty 1, dmg above is (int)(10*1/0.75) = 13, and speed is
		// 0.3 + 1 plus a random 0 to 3, so 1.3 to 4.3.
		speed = (script.wave / 10 / 4) + 0.3f +(script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)) + Random.Range (0f, 3f); 

		pointValue = 10;
		exp = myTransform.FindChild("zzExplosion").gameObject;
		pod=false;
		// Started by name so that StopCoroutine with the same string elsewhere can halt it; it
		// only hops once a landing has set pod.
		StartCoroutine("JumpYouCrazyTommato");
	}

	protected override IEnumerator PaliFan() //fan function, move back and evantual damage to the current enemy (all enemies will stop if not caught)
	{

		while(scriptRef.FanOn)
		{
			yield return new WaitForSeconds(0.001f);
			if(!caught)
			{
				// The x threshold is drawn anew on each pass, so where the push stops varies
				// between passes and enemies.
				if(myTransform.position.x > Random.Range(-17,-25))
				{
					CancelInvoke("Hit");
					StopCoroutine("HitAnim");
					shoot=false;
					CancelInvoke("Hit");
					StopCoroutine("HitAnim");

					// Moves x toward -100 at (4 + difficulty + random 0 to 2) units per second of
					// frame time; at difficulty 2 that is 6 to 8.
					myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x, -100, Time.deltaTime*(4+script.difficulty + Random.Range(0f, 2f))),myTransform.position.y,myTransform.position.z);
				}
			}
		}
		if (script.wave < 60)
		{
			myTransform.GetChild(1).GetChild (0).animation.Play("narandza trci", PlayMode.StopAll);
		}

	}

	protected override IEnumerator PaliBlender() //blender function, we lift the enemy back and up.
	{
		if (!caught)
		{
			// The shared ritnutiDoSad counter caps launches: once it reaches numberRitnutih,
			// further calls leave the enemy alone.
			if (myTransform.position.x > -2.5 && scriptRef.ritnutiDoSad < scriptRef.numberRitnutih)
			{
				scriptRef.ritnutiDoSad++;
				shoot=false;
				pod=false;
				// Clearing pod stops Update's walking until a pod or zonaF22 trigger lands the
				// enemy again.
				rigidbody.velocity = new Vector3(Random.Range(-7,-20),Random.Range(10,23),0);
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				StopCoroutine("JumpYouCrazyTommato");
				pod=false;
				shoot=false;
				yield return new WaitForSeconds(0.5f);
				yield return new WaitForSeconds(2);
				// Hopping resumes after 2.5 s of waiting in total, whether or not the enemy has
				// landed by then.
				StartCoroutine("JumpYouCrazyTommato");
			}
		}
	}

	protected override IEnumerator PaliFridge() //fridge function, freeze enemy in position and stop his movement and shooting 
	{
		if(!caught)
		{
			// Only enemies left of x = -2.8 freeze, but the wait and GasiFridge below run either
			// way.
			if(myTransform.position.x < -2.8)
			{
				freezed=true;
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				StopCoroutine("JumpYouCrazyTommato");
				// Stopping before starting leaves a single running copy of the hop loop, and that
				// loop makes no hops while freezed is true.
				StartCoroutine("JumpYouCrazyTommato");
				// Child 0 is the renderer shown as the frozen look here and hidden in GasiFridge;
				// the fruit model sits under child 1.
				myTransform.GetChild(0).renderer.enabled=true;
			}
		}
		yield return new WaitForSeconds(scriptRef.FridgeTime);
		GasiFridge();
	}
	protected override void GasiFridge() //reset fridge effect, add back enemy movement if enemy is in front of the player
	{
		myTransform.GetChild(0).renderer.enabled=false;
		freezed = false;
	}

	IEnumerator JumpYouCrazyTommato()
	{
		while(true) //function to make a tomato jump at some interval
		{
			// Each pass waits 0.4 to 0.7 s. It then hops only if the enemy is grounded, not caught
			// and not frozen, and Random.Range(0, 10) returns 6 to 9, a 4 in 10 chance.
			yield return new WaitForSeconds(Random.Range(0.4f, 0.7f));
			if(!caught && pod && !freezed && Random.Range(0, 10) > 5)
			{
				myTransform.GetChild(1).GetChild (0).animation.Stop();
				// freezed is checked again after this pause, since a fridge may have frozen the
				// enemy during it.
				yield return new WaitForSeconds(0.4f);
				// The integer ranges give a rightward speed of 4, 5 or 6 and an upward speed of 7
				// to 15.
				float jump = Random.Range(4, 7);
				if(!freezed)
				{
					rigidbody.velocity = new Vector3(jump, Random.Range(7, 16), 0);
					pod=false;
				}
			}
		}

	}

	public void Stahp() //public function on stopping of coroutine
	{
		StopCoroutine("JumpYouCrazyTommato");
	}

	/// <summary>
	/// Being parented to any transform counts as caught. An uncaught enemy below y = 1 is put back
	/// at y = 3, and any z past ±2 is snapped to ±1.9.
	/// </summary>
	void Update()
	{
		//control enemy possition and spped.
		if(transform.parent != null)
			caught = true;
		
		if(!caught)
		{
			if(myTransform.position.y < 1)
			{
				myTransform.position = new Vector3(myTransform.position.x, 3, myTransform.position.z);
			}
		}
		
		if(myTransform.position.z < -2)
			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -1.9f);
		if(myTransform.position.z > 2)
			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 1.9f);


		if(pukni)
		{
			exp.transform.renderer.material.color = new Color(exp.transform.renderer.material.color.r, exp.transform.renderer.material.color.g, exp.transform.renderer.material.color.b, exp.transform.renderer.material.color.a - 0.005f);
		}


		if(!caught)
		{

			// While the fan runs and shouldMov is set, walking is skipped and only PaliFan moves
			// the enemy.
			if(scriptRef.FanOn && shouldMov)
				{}
			else
			{
				
				// freezeTime is cleared here 4 s after its value. While it is nonzero,
				// OnTriggerEnter ignores every zone.
				if(freezeTime != 0 && Time.time - freezeTime > 4)
				{
					freezeTime = 0;
				}
				
				if(!shoot && !freezed && pod)
				{
					myTransform.position += new Vector3(speed*Time.deltaTime, 0,0);
				}
			}
		}

	}
	
	void OnTriggerEnter(Collider c)
	{
		if(freezeTime == 0)
		{
			
			if(c.name == "ShootZone")
			{
				shouldMov = true;
			}
			// With the fan off, each entry into FanZone flips shouldMov, so two crossings restore
			// it; ShootZone forces it true.
			if(c.name == "FanZone" && !scriptRef.FanOn)
			{
				shouldMov = !shouldMov;
			}
			if(c.name == "zonaEnemysEnd")
			{
			    // Hopping stops at once and Hit follows 3 s later; extraAction and the fan and
			    // blender effects cancel that pending Hit.
			    if(pod)
					shoot=true;
				StopCoroutine("JumpYouCrazyTommato");
				Invoke("Hit", 3f);
			}
			if(c.name == "BlenderBotom")
			{
			    scriptRef.SendMessage("AddPoints", gameObject);
			}
			// Landing marks the enemy grounded, plays the run animation and freezes rotation on
			// the rigidbody.
			if(c.name == "zonaF22" && !caught)
			{
				caught=false;
				pod=true;

				if(script.wave < 60)
				{
					myTransform.GetChild (1).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				
				if(script.wave < 60)
				myTransform.GetChild (1).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
			}
			if(c.name == "pod")
			{
				caught=false;
				shoot=false;
				pod=true;
				if(script.wave < 60)
				{
					myTransform.GetChild(1).GetChild (0).animation.Play("narandza trci", PlayMode.StopAll);
				}
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				if(script.wave < 60)
				{
					myTransform.GetChild(1).GetChild (0).animation.Play("narandza trci", PlayMode.StopAll);
				}
			}
			if(c.name == "Teleport")
			{
				rigidbody.position = new Vector3(-17, 4, 0);
			}
			if(c.name == "zonaFrontzzz")//probaj ga progurati kroz zid
			{
				rigidbody.AddForce(3,3,0,ForceMode.Impulse);
			}
		}
	}
	
	/// <summary>
	/// Swaps the fruit mesh for one copied from a scene object found by name. The caught branch
	/// uses the caught look and stops all coroutines, which also ends a running fridge or blender
	/// wait. The other branch uses the running look and restarts hopping.
	/// </summary>
	protected override void extraAction()
	{
		if(caught)
		{
			StopAllCoroutines();
			myTransform.GetChild(1).GetChild (0).GetComponent<MeshFilter>().mesh = GameObject.Find("paradajz uhvacen").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60)
			{
				myTransform.GetChild (1).GetChild (0).animation.Play("narandza u balonu",PlayMode.StopAll);
			}
			StopCoroutine("JumpYouCrazyTommato");
		}
		else
		{

			myTransform.GetChild (1).GetChild (0).GetComponent<MeshFilter>().mesh = GameObject.Find("paradajz trci").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60)
			{
				myTransform.GetChild (1).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
			}
			StartCoroutine("JumpYouCrazyTommato");
		}
		
		CancelInvoke("Hit");
		StopCoroutine("HitAnim");

	}
	/// <summary>
	/// One-shot attack that deals damage and removes the enemy. Setting caught stops walking and
	/// hopping. Sound plays only while Loading.soundOn is set, from a scene object named paradajz.
	/// The object is destroyed 7 s later, and numberTotal drops by one.
	/// </summary>
	void Hit()
	{
		caught=true;
		myTransform.GetChild(1).GetChild (0).renderer.enabled = false;
		if (Loading.soundOn)
		{
			GameObject.Find ("paradajz").audio.Play ();
		}
		exp.renderer.enabled = true;
		pukni = true;
		myTransform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Play();
		scriptRef.SendMessage("ReduceHP", dmg);
		Destroy(gameObject, 7);
		scriptRef.numberTotal--;
	}
}
