/*
 * Drives a flying enemy that hovers at a random height visina between 6.5 and 9, moves along x,
 * and once halted fires by emitting one particle every two seconds. Stop is the single point that
 * halts the enemy and starts firing. It is scheduled after the shoot zone and after a fridge thaw,
 * and it reschedules itself while the enemy is still left of -17. Fan, fridge and catch handling
 * all cancel both the fireWeapon and Stop schedules, so no stale shot or halt fires later.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;


public class letac : enemy
{
	public float visina;
	protected override void setStart()
	{
		if (script.wave > 59)
		{
			myTransform.GetChild(2).GetChild(0).animation.Stop();
		}
		
		// At wave 0 and difficulty 2, dmg is 1 * 1.5 = 1.5 and speed is 1 + 1.5 plus up to 0.4.
		dmg = ((script.wave / 10) / 5) + 1 * (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f*(script.difficulty-1));
		pointValue = 15;
		speed = (script.wave / 10) / 4 + 1 + (script.difficulty > 3 ? 1.5f : script.difficulty - 0.5f*(script.difficulty-1))+ Random.Range(0f, 0.4f);
		pod = true;
		visina = Random.Range(6.5f, 9f);
	}
	
	protected override IEnumerator PaliFan()
	{
		while (scriptRef.FanOn)
		{
			yield return new WaitForSeconds(0.001f);
			if(!caught){
			if(myTransform.position.x > Random.Range(-17,-25))
			{
				CancelInvoke("Stop");
				shoot = false;
				CancelInvoke("fireWeapon");
				this.myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x, -100, Time.deltaTime*(7+script.difficulty+Random.Range(0f,2f))), myTransform.position.y, myTransform.position.z);
			}
			}
		}
		if(script.wave < 60){
		myTransform.GetChild(2).GetChild(0).animation.Play("tresnja leti", PlayMode.StopAll);}
	}
	
	protected override IEnumerator PaliFridge()
	{
		if(!caught){
		if(myTransform.position.x < -2.8)
		{			
 			CancelInvoke("fireWeapon");
 			CancelInvoke("Stop");
 			freezed = true;
			if(script.wave < 60){
			myTransform.GetChild(2).GetChild(0).animation.Play("tresnja leti", PlayMode.StopAll);}
			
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
		 
		
		// Only an enemy right of -13 is scheduled to halt and resume firing after the thaw.
		if(myTransform.position.x > -13)
		Invoke("Stop", Random.Range(0.7f, 4));
		
		freezed = false;
	}
	
	
	protected override IEnumerator PaliBlender(){
		yield return new WaitForSeconds(0.1f);
		
	}
	
	void Update()
	{

		if(transform.parent != null)
		{
			caught = true;
		}
		
		// Once released from its parent, a caught enemy falls under gravity again, since the zones
		// and Stop turn gravity off.
		if(caught && myTransform.parent == null && !rigidbody.useGravity)
		{
			rigidbody.useGravity = true;
		}
		
		if(!caught)
		{
		if (myTransform.position.y < 1)
				myTransform.position = new Vector3(myTransform.position.x, visina, myTransform.position.z);
		}
		
		if(!caught)
		{
		if ( myTransform.position.x > 2)
		{
			myTransform.position = new Vector3(-0.7f, myTransform.position.y, myTransform.position.z);
		}
		}
 		if (myTransform.position.z < -2)
 			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -1.9f);
 
 		if (myTransform.position.z > 2)
 			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 1.9f);
 		
 		// The spin is a fixed -30 degrees per frame, so it turns faster at higher frame rates.
 		myTransform.GetChild(2).GetChild(0).GetChild(0).Rotate(0,-30,0);
 		
		if(!caught)
		{
 		if(pod)
 		if(myTransform.position.y < visina+1 || myTransform.position.y > visina)
 		{
 			myTransform.position = new Vector3(myTransform.position.x, Mathf.MoveTowards(myTransform.position.y, visina, Time.deltaTime*speed), myTransform.position.z);
 		}

		if ( scriptRef.FanOn && shouldMov)
			return;
		
		if(freezeTime != 0 && Time.time - freezeTime > 4)
		{
			freezeTime = 0;
			if(shoot)
			InvokeRepeating("fireWeapon", 1, 2);
		}
		
 		if(!shoot && !freezed && pod && !caught)
 		{
 			// Right of x = 3 it moves left and elsewhere it moves right, though Update first sends
 			// anything past x = 2 back to -0.7.
 			if(myTransform.position.x > 3)
 			this.myTransform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
 			else
 			this.myTransform.position += new Vector3(speed * Time.deltaTime, 0, 0);
 		}
		}
	}
	
	void Stop()
	{
		// Left of -17 the halt is retried every 0.7 to 1.5 s until the enemy has moved far enough
		// right.
		if(myTransform.position.x > -17)
		{
		shouldMov = true;
		shoot = true;
		gameObject.rigidbody.useGravity = false;
		gameObject.rigidbody.velocity = Vector3.zero;
		CancelInvoke("fireWeapon");
		// Cancelling first keeps a second Stop from doubling the two-second firing schedule.
		InvokeRepeating("fireWeapon",1, 2);
		}
		else
		{
 			Invoke("Stop", Random.Range(0.7f, 1.5f));
		}
	}
	


	IEnumerator Wait()
	{
		yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
		shoot = true;
	}	

	
	void OnTriggerEnter(Collider c)
	{
		// The halt is delayed by a random 0.7 to 5 s, so enemies that enter together stop at
		// spread-out points.
		if (c.name == "ShootZone" && !scriptRef.FanOn)
		Invoke("Stop", Random.Range(0.7f, 5));
		
		if (c.name == "FanZone" && !scriptRef.FanOn)
			shouldMov = !shouldMov;

		if (c.name == "zonaEnemys") 
		{
			shoot = true;
			gameObject.rigidbody.useGravity = false;
			gameObject.rigidbody.velocity = Vector3.zero;
			CancelInvoke("fireWeapon");
			// Unlike Stop, this zone starts firing at once, with no 1 s delay.
			InvokeRepeating("fireWeapon",0, 2);
		}
		
		
		
		if (c.name == "BlenderBotom")
		{
			this.scriptRef.SendMessage("AddPoints", gameObject);
		}
		
		
		if (c.name == "zonaF22" && !caught) //zona da se spusti na pod
		{
			caught = false;
			pod = true;
			gameObject.rigidbody.useGravity = false;

			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;			
		}
		
		if (c.name == "pod") //zona da se spusti na pod
		{
			caught = false;
			pod = true;
			shoot = false;
			gameObject.rigidbody.useGravity = false;
			
			
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
		}
		if(c.name == "Teleport"){
			rigidbody.position = new Vector3(-17,4,0);
		}
		if(c.name == "zonaFrontzzz")
		{
			rigidbody.AddForce(3,3,0,ForceMode.Impulse);
			gameObject.rigidbody.useGravity = false;
		}
	}
	
	void fireWeapon()
	{
		if(!freezed && shoot)
		{
			if(script.wave < 60){
			myTransform.GetChild(2).GetChild(0).animation.Play("tresnja puca", PlayMode.StopAll);}
			// Each shot is one particle from the first child's emitter; no damage is sent from
			// this script.
			myTransform.GetChild(0).particleEmitter.Emit(1);
		}
	}
	
	protected override void extraAction()
	{
		if(caught)
		{
			StopAllCoroutines();
 			// The spinning grandchild is hidden while caught and shown again on release.
 			myTransform.GetChild(2).GetChild(0).GetChild(0).renderer.enabled = false;
 			myTransform.GetChild(2).GetChild(0).GetComponent<MeshFilter>().mesh =  GameObject.Find("tresnja uhvacena").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60){
			myTransform.GetChild(2).GetChild(0).animation.Play("narandza u balonu", PlayMode.StopAll);}
		}
		else
		{
			myTransform.GetChild(2).GetChild(0).GetChild(0).renderer.enabled = true;
			myTransform.GetChild(2).GetChild(0).GetComponent<MeshFilter>().mesh =  GameObject.Find("tresnja trci").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60){
 			myTransform.GetChild(2).GetChild(0).animation.Play("tresnja leti", PlayMode.StopAll);}
		}
		
		CancelInvoke("fireWeapon");
		CancelInvoke("Stop");
	}

}
