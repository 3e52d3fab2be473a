/*
 * Drives a ground enemy that drops to the floor and walks toward positive x. Once it reaches the
 * enemy zone it strikes every two seconds, and each strike reports dmg to the main camera script
 * half a second after its animation starts. Trigger zones set the flags shoot, pod and shouldMov,
 * which Update reads to decide whether the enemy walks. The fan, fridge and blender coroutines,
 * started through the base class, interrupt strikes by cancelling both the Hit schedule and the
 * HitAnim coroutine.
 */
using System.Collections;
using Random = UnityEngine.Random;
using UnityEngine;

public class Lubenica : enemy
{
	
	protected override void setStart()
	{
		// From wave 60 on every animation call but the strike's is skipped, so the model is
		// stopped once here.
		if (script.wave > 59)
		{
			myTransform.GetChild(0).GetChild(0).animation.Stop();
		}
		
		// The difficulty factor is 1, 1.5 and 2 for difficulties 1 to 3, and 1.5 above 3. At wave
		// 0 and difficulty 3, dmg is 5 * 2 = 10 and speed is 1.3 + 2 plus up to 0.3, so 3.3 to
		// 3.6.
		dmg = ((script.wave / 10) / 5) + 5 * (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f*(script.difficulty-1));
		speed = (script.wave / 10) / 4 + 1.3f + (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f*(script.difficulty-1)) + Random.Range(0f, 0.3f);
		pointValue = 15;
		pod = false;
	}
	
	protected override IEnumerator PaliFan()
	{
		while (scriptRef.FanOn)
		{
			yield return new WaitForSeconds(0.001f);
			if(!caught){
			// The threshold is redrawn between -25 and -17 on every tick, so the push stops at a
			// point that wobbles rather than at one fixed x.
			if(myTransform.position.x > Random.Range(-17,-25))
			{
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				shoot = false;

				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				this.myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x, -100, Time.deltaTime*(2+ script.difficulty/3f+Random.Range(0f,2f))), myTransform.position.y, myTransform.position.z);
			}
			}
		}
		if(script.wave < 60){
		myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci", PlayMode.StopAll);}
	}
	
	protected override IEnumerator PaliFridge()
	{
		if(!caught){
		// Only enemies left of -2.8 freeze, but the wait and GasiFridge below run either way, and
		// clearing shoot there lets the enemy start walking again.
		if(myTransform.position.x < -2.8)
		{
			freezed = true;
			CancelInvoke("Hit");
			StopCoroutine("HitAnim");
			myTransform.GetChild(1).renderer.enabled = true;
		}
		}
		yield return new WaitForSeconds(scriptRef.FridgeTime);
		GasiFridge();
	}
	
	protected override void GasiFridge()
	{
		myTransform.GetChild(1).renderer.enabled = false;
		freezed = false;
		shoot = false;
		
	}
	
	
	protected override IEnumerator PaliBlender()
	{
		if (!caught)
		{
			// Each launch uses up one of the numberRitnutih launches counted in ritnutiDoSad.
			// Clearing pod stops Update from walking the enemy until it touches the floor zone
			// again.
			if(myTransform.position.x > -2.5 && scriptRef.ritnutiDoSad < scriptRef.numberRitnutih)
			{
			scriptRef.ritnutiDoSad++;
			
 
 			shoot = false;
			if(script.wave < 60){
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci", PlayMode.StopAll);}
   			gameObject.rigidbody.velocity = new Vector3(Random.Range(-5, -7), Random.Range(10, 17),0);
			pod = false;
			shoot = false;
			CancelInvoke("Hit");
			StopCoroutine("HitAnim");
			if(script.wave < 60)
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci", PlayMode.StopAll);
			yield return new WaitForSeconds(0.5f);
			yield return new WaitForSeconds(2f);
			}
		}
	}
	
	void Update()
	{
		if(transform.parent != null)
		{
			caught = true;
		}
		if(!caught)
		{
		// A dropped enemy below height 1 is put back at height 3, and z is held to about -1.9 to
		// 1.9.
		if (myTransform.position.y < 1)
				myTransform.position = new Vector3(myTransform.position.x, 3, myTransform.position.z);
		}
 		if (myTransform.position.z < -2)
 			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -1.9f);
 
 		if (myTransform.position.z > 2)
 			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 1.9f);
 
		if(!caught)
		{
		// While the fan runs, an enemy with shouldMov set neither walks nor resumes striking here.
		if ( scriptRef.FanOn && shouldMov)
			return;
		
		if(freezeTime != 0 && Time.time - freezeTime > 4)
		{
			freezeTime = 0;
			if(shoot)
			InvokeRepeating("Hit", 1, 2);
		}
		
 		if(!shoot && !freezed && pod)
 			this.myTransform.position += new Vector3(speed * Time.deltaTime, 0, 0);

 		}

	}
	

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
		shoot = true;
	}	

	void OnTriggerEnter(Collider c)
	{
		if(freezeTime == 0)
		{
		if (c.name == "ShootZone")
			shouldMov = true;
		if (c.name == "FanZone" && !scriptRef.FanOn)
			shouldMov = !shouldMov;

		if (c.name == "zonaEnemys") 
		{
			if (pod)
				StartCoroutine("Wait");
			// Hit is scheduled every 2 s after a 1 s delay even when pod is off. Hit does nothing
			// until shoot is set, for example by Wait or zonaEnemysEnd.
			InvokeRepeating("Hit", 1, 2);
		}
		
		if (c.name == "zonaEnemysEnd" && pod) 
		{
				shoot = true;
			
		}

		
		if (c.name == "BlenderBotom")
		{
			this.scriptRef.SendMessage("AddPoints", gameObject);
		}

		if (c.name == "pod") //zona da se spusti na pod
		{
			caught = false;
			pod = true;
			shoot = false;
			if(script.wave < 60){
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci", PlayMode.StopAll);}
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		}
		if(c.name == "Teleport"){
			rigidbody.position = new Vector3(-17,4,0);
		}

		
		if(c.name == "zonaFrontzzz")
		{
			rigidbody.AddForce(3,3,0,ForceMode.Impulse);
		}
		
		
		}
	}
	
	protected override void extraAction()
	{
		if(caught)
		{ 
			StopAllCoroutines();
 			myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh =  GameObject.Find("lubenica uhvacena").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60){
			myTransform.GetChild(0).GetChild(0).animation.Play("narandza u balonu", PlayMode.StopAll);}
		}
		else
		{
			myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh =  GameObject.Find("lubenica trci").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60){
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci", PlayMode.StopAll);}
		}
		
		CancelInvoke("Hit");
		StopCoroutine("HitAnim");
	}

	
	void Hit()
	{
		if(!freezed && shoot)
		{
			if(Loading.soundOn)	
			GameObject.Find("VockaHit").audio.Play();
			StartCoroutine("HitAnim");
		}
	}
	
	IEnumerator HitAnim()
	{
		// A strike cancelled within these 0.5 s by StopCoroutine("HitAnim") never sends ReduceHP,
		// which is why each interrupt stops both Hit and HitAnim.
		myTransform.GetChild(0).GetChild(0).animation.Play("Udarac", PlayMode.StopAll);
		yield return new WaitForSeconds(.5f);
		
		scriptRef.SendMessage("ReduceHP", dmg);
	}
}
