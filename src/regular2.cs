/*
 * A walking enemy with the same strike cycle as regular: zonaEnemys schedules a repeating Hit, and
 * Hit starts HitAnim only while shoot is set and freezed is clear. Update walks it only while it
 * is grounded, not shooting and not frozen, and here it also pauses while the fan runs with
 * shouldMov set, leaving PaliFan to move it. The fridge effect only sets freezed and shows the
 * overlay, leaving the Hit schedule in place, because Hit itself skips frozen calls. Blender
 * launches, fan pushes and extraAction cancel pending strikes.
 */
using UnityEngine;
using System.Collections;

public class regular2 : enemy
{
    protected override void setStart()
    {

		if (script.wave > 59)
		{
			myTransform.GetChild (0).GetChild (0).animation.Stop ();
		}

		//setting dmg and speed for this enemy
		dmg = script.wave/10 / 5 + 1*(script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)); 
		// At wave 0 and difficulty 2 the factor is 1.5, so dmg above is 1.5 and speed is 2 + 1.5
		// plus 0 to 0.3, giving 3.5 to 3.8.
		speed = script.wave/10 / 4 + 2 + (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)) + Random.Range (0f, 0.3f); 
		pointValue = 10;
		pod=false;
    }

	protected override IEnumerator PaliFan() //fan function, move back and evantual damage to the current enemy (all enemies will stop if not caught)
	{
		
		while(scriptRef.FanOn)
		{
			yield return new WaitForSeconds(0.001f);
			if(!caught)
			{
				if(myTransform.position.x > Random.Range(-17,-25))
				{
					CancelInvoke("Hit");
					StopCoroutine("HitAnim");
					shoot=false;
					CancelInvoke("Hit");
					StopCoroutine("HitAnim");
					
					// At difficulty 1 the push toward x = -100 is 5 to 7 units per second, and the
					// x threshold is redrawn on each pass.
					myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x, -100, Time.deltaTime*(4+script.difficulty + Random.Range(0f, 2f))),myTransform.position.y,myTransform.position.z);
				}
			}
		}
		if (script.wave < 60)
		{
			myTransform.GetChild(0).GetChild(0).animation.Play("narandza trci", PlayMode.StopAll);
		}

	}

	protected override IEnumerator PaliFridge() //fridge function, freeze enemy in position and stop his movement and shooting
	{
		if(!caught)
		{
			// Only enemies left of x = -2.8 freeze; GasiFridge runs after FridgeTime either way.
			if(myTransform.position.x < -2.8)
			{
				freezed=true;

				myTransform.GetChild(1).renderer.enabled=true;
			}
		}
		yield return new WaitForSeconds(scriptRef.FridgeTime);
		GasiFridge();
	}
	protected override void GasiFridge() //reset fridge effect, add back enemy movement if enemy is in front of the player
	{
		myTransform.GetChild(1).renderer.enabled=false;
		freezed = false;
	}
	
	protected override IEnumerator PaliBlender() //blender function, we lift the enemy back and up.
	{
		if (!caught)
		{
			// A launch needs x > -2.5 and the shared ritnutiDoSad below numberRitnutih; the
			// counter grows by one per launch.
			if (myTransform.position.x > -2.5 && scriptRef.ritnutiDoSad < scriptRef.numberRitnutih)
			{
				scriptRef.ritnutiDoSad++;
				if(script.wave < 60)
				{
					myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
				shoot=false;
				if(script.wave < 60)
				myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				// The integer range makes the upward speed 12 to 21; clearing pod below stops
				// walking until the enemy lands again.
				rigidbody.velocity = new Vector3(Random.Range(-5,-16),Random.Range(12,22),0);
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				pod=false;
				if(script.wave < 60)
				{
					myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
				shoot=false;
				if(script.wave < 60)
				{
					myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
				yield return new WaitForSeconds(0.5f);
				yield return new WaitForSeconds(2);
			}
		}
	}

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
		
		if(!caught)
		{
			// While the fan runs and shouldMov is set, both the freeze-lapse check and walking are
			// skipped.
			if(scriptRef.FanOn && shouldMov)
			{}
			else{
				// 4 s after freezeTime it is cleared, and an enemy that is still shooting gets its
				// repeating Hit back.
				if(freezeTime != 0 && Time.time - freezeTime > 4)
				{
					freezeTime = 0;
					if(shoot)
						InvokeRepeating("Hit", 1f, 2f);
				}
				
			
				
				if(!shoot && !freezed && pod)
				{
					myTransform.position += new Vector3(speed*Time.deltaTime, 0,0);
				}
			}
		}
		
	}

	/// <summary>
	/// Sets shoot after 0.2 to 0.5 s; it is started from zonaEnemys only when the enemy is
	/// grounded.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
		shoot = true;
	}
	void OnTriggerEnter(Collider c)
	{
		if(freezeTime == 0)
		{
			if(c.name == "ShootZone")
			{
				shouldMov = true;
			}
			if(c.name == "FanZone" && !scriptRef.FanOn)
			{
				// While the fan is off, each entry into FanZone flips shouldMov; ShootZone forces
				// it true.
				shouldMov = !shouldMov;
			}
			if(c.name == "zonaEnemys" )
			{
				if(pod)
					StartCoroutine("Wait");
				// Hit repeats every 2 s after a 1 s delay; calls made before shoot is set do
				// nothing.
				InvokeRepeating("Hit", 1f, 2f);
			}
			if(c.name == "zonaEnemysEnd" && pod)
			{
				shoot=true;
			}
			if(c.name == "BlenderBotom")
			{
				scriptRef.SendMessage("AddPoints", gameObject);
			}
			if(c.name == "zonaF22" && !caught)
			{
				caught=false;
				pod=true;
				if(script.wave < 60)
				{
					myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			}
			// Landing clears shoot, so the enemy walks again until Wait or zonaEnemysEnd sets it.
			if(c.name == "pod")
			{
				caught=false;
				shoot=false;
				pod=true;
				if(script.wave < 60)
				{
					myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
				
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
	/// The caught branch stops all coroutines, which also ends a running fridge wait before its
	/// GasiFridge call. Both branches cancel pending strikes.
	/// </summary>
	protected override void extraAction()
	{
		if(caught)
		{
			StopAllCoroutines();
			myTransform.GetChild (0).GetChild (0).GetComponent<MeshFilter>().mesh = GameObject.Find("jabuka uhvacena").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60)
			{
				myTransform.GetChild (0).GetChild (0).animation.Play("narandza u balonu",PlayMode.StopAll);
			}
			
		}
		else
		{
				myTransform.GetChild (0).GetChild (0).GetComponent<MeshFilter>().mesh = GameObject.Find("jabuka trci").GetComponent<MeshFilter>().mesh;
				if(script.wave < 60)
				{
				myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
		}
		
		CancelInvoke("Hit");
		StopCoroutine("HitAnim");
		
	}
	/// <summary>
	/// Both conditions are checked on every call, so a freeze or a landing silences strikes without
	/// removing the schedule.
	/// </summary>
	void Hit()
	{
		if(!freezed && shoot)
			StartCoroutine("HitAnim");
	}
	/// <summary>
	/// ReduceHP receives dmg through SendMessage 0.5 s after the strike animation starts, unless
	/// HitAnim is stopped first.
	/// </summary>
	IEnumerator HitAnim()
	{
		myTransform.GetChild (0).GetChild (0).animation.Play ("Udarac",PlayMode.StopAll);
		yield return new WaitForSeconds(0.5f);
		scriptRef.SendMessage("ReduceHP", dmg);
	}
}
