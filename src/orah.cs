/*
 * Drives a pacing object with dmg and pointValue of -10 that walks along x. It turns round when it
 * enters the enemy zone or its renderer leaves view, and heads right again once past x = -30.5. It
 * has no attack. The fan pushes it left while playing its run animation, the blender throws it up
 * and back, and the fridge only toggles freezed.
 */
using UnityEngine;
using System.Collections;

public class orah : enemy {
	
	
	protected override void setStart(){
		if (script.wave > 59)
		{
			myTransform.GetChild(0).GetChild(0).animation.Stop();
		}
		
		dmg = -10;
		// Speed starts between 1.1 and 4.7, and afterwards only its sign changes.
		speed = 0.7f + Random.Range(0.4f, 4f);
		pointValue = -10;
		pod = false;
	}
	
	protected override IEnumerator PaliFridge(){
		if(myTransform.position.x < -2.8){
			freezed = true;
		}
		yield return new WaitForSeconds(scriptRef.FridgeTime);
		GasiFridge();
	}
	
	protected override void GasiFridge(){
		freezed = false;
	}

	protected override IEnumerator PaliFan()
	{
		while (scriptRef.FanOn)
		{
			yield return new WaitForSeconds(0.001f);
			if(!caught){
			if(myTransform.position.x > Random.Range(-17,-25))
			{
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				shoot = false;

				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				if(script.wave < 60){
			myTransform.GetChild(0).GetChild(0).animation.Play("narandza trci23", PlayMode.StopAll);}
				this.myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x, -100, Time.deltaTime*(4+script.difficulty+Random.Range(0f,2f))), myTransform.position.y, myTransform.position.z);
			}
			}
		}
	}
	
	protected override IEnumerator PaliBlender(){
		if (!caught){
			// Each throw uses up one of the numberRitnutih counted in ritnutiDoSad. Clearing pod
			// stops walking until the floor zone is touched again.
			if(myTransform.position.x > -2.5 && scriptRef.ritnutiDoSad < scriptRef.numberRitnutih){
			scriptRef.ritnutiDoSad++;

 
 			shoot = false;
 		  	gameObject.rigidbody.velocity = new Vector3((Random.Range(-5, -7)), Random.Range(10, 17),0);
			pod = false;
			shoot = false;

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
		if (myTransform.position.y < 1)
				myTransform.position = new Vector3(myTransform.position.x, 3, myTransform.position.z);
		}
 		if (myTransform.position.z < -2)
 			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, -1.9f);
 
 		if (myTransform.position.z > 2)
 			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 1.9f);

		if(!caught)
		{
		if(myTransform.position.x < -30.5f)
		{
			// For example, speed -2 at x = -31 becomes 2, so it cannot keep walking further left
			// even if a visibility flip sent it that way.
			speed = Mathf.Abs(speed);
		}
 		
		if (scriptRef.FanOn && shouldMov)
			return;
		
		if(freezeTime != 0 && Time.time - freezeTime > 4)
		{
			freezeTime = 0;
		}
		
 		// pod, set by the floor zone, must be on before it walks, so a thrown object stays still
 		// in x until it lands.
 		if(!shoot && freezeTime == 0 && pod)
 			this.myTransform.position += new Vector3(speed * Time.deltaTime, 0, 0);

 		}
	}
	
	

	void OnBecameInvisible()
	{
		// Unity calls this when a renderer on this object is no longer seen by any camera, so
		// leaving the screen sends it back the other way.
		speed = -speed;
	}
	void OnTriggerEnter(Collider c)
	{
		// Zone handling is skipped entirely while freezeTime is set.
		if(freezeTime == 0)
		{
		
		if (c.name == "ShootZone")
			shouldMov = true;
		if (c.name == "FanZone" && !scriptRef.FanOn)
			shouldMov = !shouldMov;

		if (c.name == "zonaEnemys") 
		{
			speed = -speed;
		}

		if (c.name == "OrahZona")
		{
			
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
 			myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh =  GameObject.Find("orah uhvacen").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60){
 			myTransform.GetChild(0).GetChild(0).animation.Play("narandza u balonu", PlayMode.StopAll);}
		}
		else
		{
			myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh =  GameObject.Find("orah trci").GetComponent<MeshFilter>().mesh;
			if(script.wave < 60){
			myTransform.GetChild(0).GetChild(0).animation.Play("narandza trci23", PlayMode.StopAll);}
		}
	}
	
	
	
}
