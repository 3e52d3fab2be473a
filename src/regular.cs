/*
 * A walking enemy that moves right while grounded, reacts to fan, blender and fridge effects, and
 * strikes again and again once in range. Entering zonaEnemys schedules Hit every 2 s after a 1 s
 * delay. Hit starts HitAnim only while shoot is true and the enemy is not frozen. HitAnim plays
 * the strike animation and sends dmg to ReduceHP half a second later. shoot is set by Wait or
 * zonaEnemysEnd, and it stops walking. From wave 60 on, the run and balloon animations are not
 * played.
 */
using UnityEngine;
using System.Collections;

public class regular : enemy
{
    protected override void setStart()
    {
		if (script.wave > 59)
		{
			myTransform.GetChild (0).GetChild (0).animation.Stop ();
		}
		//setting dmg and speed for this enemy
		dmg = script.wave/10 / 5 + 1*(script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)); 
		// At wave 0 and difficulty 3 the factor is 2, so dmg above is 2 and speed is 2 + 2 plus a
		// random 0 to 0.3, giving 4 to 4.3.
		speed = script.wave/10  / 4 + 2 + (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f * (script.difficulty - 1)) + Random.Range (0f, 0.3f); 
		pointValue = 10;
		pod=false;
    }
	
	protected override IEnumerator PaliFridge() //fridge function, freeze enemy in position and stop his movement and shooting
	{
		if(!caught)
		{
			// Only enemies left of x = -2.8 freeze, and pending strikes are cancelled. Child 1
			// holds the frozen look; the model sits under child 0. GasiFridge still runs after
			// FridgeTime either way.
			if(myTransform.position.x < -2.8)
			{
				freezed=true;
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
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
	
	protected override IEnumerator PaliFan()  //fan function, move back and evantual damage to the current enemy (all enemies will stop if not caught)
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
					// At difficulty 3 the push toward x = -100 is 7 to 9 units per second.
					myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x, -100, Time.deltaTime*(4+script.difficulty + Random.Range(0f, 2f))),myTransform.position.y,myTransform.position.z);
				}
			}
		}
		if (script.wave < 60)
		{
			myTransform.GetChild(0).GetChild (0).animation.Play("narandza trci", PlayMode.StopAll);
		}
	}
	
	protected override IEnumerator PaliBlender() //blender function, we lift the enemy back and up.
	{
		if (!caught)
		{
			// Runs only while the shared ritnutiDoSad count is below numberRitnutih; each launch
			// adds one to it.
			if (myTransform.position.x > -2.5f && scriptRef.ritnutiDoSad < scriptRef.numberRitnutih)
			{
				scriptRef.ritnutiDoSad++;
				shoot=false;
				if(script.wave < 60)
				myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				// pod is cleared just below, so Update stops walking until the enemy lands on pod
				// or zonaF22.
				rigidbody.velocity = new Vector3(Random.Range(-5,-15),Random.Range(10,24),0);
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				pod=false;
				shoot=false;
				if(script.wave < 60)
				myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				yield return new WaitForSeconds(0.5f);
				yield return new WaitForSeconds(2);
			}
		}
	}

	/// <summary>
	/// Being parented counts as caught. An uncaught enemy under y = 1 goes to y = 3, and any z past
	/// ±2 is snapped to ±1.9. This Update has no fan check, so walking continues while the fan
	/// runs.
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

		if(!caught)
		{

			// When freezeTime lapses after 4 s, an enemy that is still shooting gets its repeating
			// Hit back, with a 1 s delay and a 2 s period.
			if(freezeTime != 0 && Time.time - freezeTime > 4)
			{
				freezeTime = 0;
				if(shoot)
					InvokeRepeating("Hit", 1f, 2f);
			}


			// A true shoot halts walking, so the enemy stands still while it strikes.
			if(!shoot && !freezed && pod)
			{
				myTransform.position += new Vector3(speed*Time.deltaTime, 0,0);
			}
		}
	
	}

	/// <summary>
	/// Sets shoot after 0.2 to 0.5 s; it is started only when the enemy enters zonaEnemys while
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
				shouldMov = !shouldMov;
			}
			if(c.name == "zonaEnemys" )
			{
				if(pod)
					StartCoroutine("Wait");
				// Scheduled on every entry, even in the air; the calls do nothing until shoot
				// becomes true.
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
			// Landing clears shoot and sets pod, so the enemy walks again until Wait or
			// zonaEnemysEnd sets shoot.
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
	/// Swaps the model mesh for one copied from a named scene object. The caught branch uses the
	/// caught look and stops all coroutines; the other branch uses the running look. In both cases
	/// pending strikes are cancelled, so striking resumes only after zonaEnemys or a lapsed
	/// freezeTime reschedules Hit.
	/// </summary>
	protected override void extraAction()
	{
		if(caught)
		{
			StopAllCoroutines();
			myTransform.GetChild (0).GetChild (0).GetComponent<MeshFilter>().mesh = GameObject.Find("narandza uhvacena").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60)
			{
				myTransform.GetChild (0).GetChild (0).animation.Play("narandza u balonu",PlayMode.StopAll);
			}
		}
		else
		{
				myTransform.GetChild (0).GetChild (0).GetComponent<MeshFilter>().mesh = GameObject.Find("narandza trci").GetComponent<MeshFilter>().mesh;
				if(script.wave < 60)
				{
					myTransform.GetChild (0).GetChild (0).animation.Play("narandza trci",PlayMode.StopAll);
				}
		}
		
		CancelInvoke("Hit");
		StopCoroutine("HitAnim");
		
	}
	/// <summary>
	/// Called repeatedly by the invoke schedule; it does nothing unless shoot is true and freezed
	/// is false.
	/// </summary>
	void Hit()
	{
		if(shoot)
		if(!freezed)
			StartCoroutine("HitAnim");
	}
	/// <summary>
	/// Damage lands 0.5 s after the strike animation starts. Stopping HitAnim within that half
	/// second, as the fan, blender and fridge code do, drops the damage.
	/// </summary>
	IEnumerator HitAnim()
	{
		myTransform.GetChild (0).GetChild (0).animation.Play ("Udarac",PlayMode.StopAll);
		yield return new WaitForSeconds(0.5f);
		scriptRef.SendMessage("ReduceHP", dmg);
	}
}
