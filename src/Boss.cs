/*
 * Runs a boss enemy through the hooks it overrides from enemy, all driven by shared flags (caught,
 * pod, shoot, freezed, shouldMov, freezeTime). PaliFan pushes it left while scriptRef.FanOn holds,
 * PaliFridge freezes it for scriptRef.FridgeTime, and PaliBlender launches it upward while a
 * shared counter allows. Update clamps its position and walks it forward once it has landed on
 * "pod". Trigger zones arm the repeating Hit, which starts HitAnim, which sends ReduceHP after a
 * delay.
 */
using UnityEngine;
using System.Collections;

public class Boss : enemy{
	
	public Boss()
	{}

	protected override void setStart()
	{
			// pod starts false, so Update does not walk the boss until it touches the "pod"
			// trigger.
			dmg = 75F;
			speed = 2F;
			pointValue = 20000;
			pod = false;
	}

	protected override IEnumerator PaliFan()
	{
		while(scriptRef.FanOn){
			yield return new WaitForSeconds(0.001F);
			if(!caught)
			if(myTransform.position.x > Random.Range(-17,-25))
			{
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				shoot = false;
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				// Push speed is 2 + difficulty + a random 0 to 2 per second; at difficulty 1 that
				// is 3 to 5 units per second.
				myTransform.position = new Vector3(Mathf.MoveTowards(myTransform.position.x,-100,Time.deltaTime*(2+script.difficulty+Random.Range(0F,2F))),myTransform.position.y,myTransform.position.z);
			}
		}
		myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci",PlayMode.StopAll);
	}

	protected override IEnumerator PaliFridge()
	{
		// Only a boss left of x = -2.8 is frozen, but the wait and GasiFridge still run in every
		// case, so freezed is cleared after FridgeTime either way.
		if(!caught)
		if(myTransform.position.x<-2.8)
		{
			freezed = true;
			CancelInvoke("Hit");			
			StopCoroutine("HitAnim");
			myTransform.GetChild(1).renderer.enabled = true;
		}
		yield return new WaitForSeconds(scriptRef.FridgeTime);
		GasiFridge();
	}

	protected override void GasiFridge()
	{
		myTransform.GetChild(1).renderer.enabled = false;
		freezed = false;
	}

	protected override IEnumerator PaliBlender()
	{
		if(!caught)
		if(myTransform.position.x > -2.5 && scriptRef.ritnutiDoSad< scriptRef.numberRitnutih)
		{
			scriptRef.ritnutiDoSad++;
			shoot = false;			
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci",PlayMode.StopAll);
			// With the integer overload the maximum is exclusive: x velocity is -5 or -6 and y is
			// 10 to 16.
			gameObject.rigidbody.velocity = new Vector3(Random.Range(-5,-7),Random.Range(10,17),0F);
			pod = false;
			shoot = false;
			CancelInvoke("Hit");
			StopCoroutine("HitAnim");
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci",PlayMode.StopAll);
			yield return new WaitForSeconds(0.5F);
			yield return new WaitForSeconds(2F);
		}
	}

	void Update () {
	
		// Being parented marks the boss caught; in this file only the "pod" trigger clears it.
		if(transform.parent!=null)
			caught = true;

		if(!caught)
		if(myTransform.position.y<1)
			myTransform.position = new Vector3(myTransform.position.x,3,myTransform.position.z);

		if(myTransform.position.z< -2)
			myTransform.position = new Vector3(myTransform.position.x,myTransform.position.y,-1.9F);

		if(myTransform.position.z> 2)
			myTransform.position = new Vector3(myTransform.position.x,myTransform.position.y,1.9F);
			
		if(!caught)
		{
			if(!(scriptRef.FanOn && shouldMov))
			{
				// freezeTime is set by Ice particles; more than 4 seconds later it is cleared and
				// Hit restarts if shoot is still set. An Ice hit at t = 10 resumes on the first
				// frame after t = 14.
				if(freezeTime!=0 && Time.time-freezeTime>4)
				{
					freezeTime = 0F;
					if(shoot)
						InvokeRepeating("Hit",1.0F,2.0F);
				}
				// At speed 2 and 60 fps the boss moves about 0.033 units along +x per frame.
				if(!shoot && freezed==false)
				if(pod)
					myTransform.position += new Vector3(speed*Time.deltaTime,0F,0F);
			}
		}
	}

	void OnParticleCollision(GameObject other)
	{
		if(!caught){
		if(other.tag == "Ice")
		{
			freezeTime = Time.time;
			CancelInvoke("Hit");
			StopCoroutine("HitAnim");
		}
		if(other.tag == "Damage")
		{
			// Destruction is handed to scriptRef's DestroyEnemies with this object.
			scriptRef.SendMessage("DestroyEnemies",gameObject);
		}
		}
	}

	 IEnumerator Wait () {
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.2F,0.5F));
		shoot = true;
}

	void OnTriggerEnter(Collider c)
	{
		// While an Ice freeze is pending, every trigger is ignored.
		if(freezeTime==0)
		{
			if(c.name=="ShootZone")
				shouldMov = true;
			if(c.name=="FanZone")
				if(!scriptRef.FanOn)
					shouldMov = !shouldMov;
			if(c.name == "zonaEnemys")
			{
				if(pod)
					StartCoroutine("Wait");
				// Hit fires after 1 s and then every 2 s, but does nothing until Wait or
				// "zonaEnemysEnd" sets shoot.
				InvokeRepeating("Hit",1.0F,2.0F);
			}
			if(c.name == "zonaEnemysEnd")
				if(pod)
					shoot = true;
			if(c.name == "BlenderBotom")
			{
				scriptRef.SendMessage("AddPoints",gameObject);
			}
			if(c.name == "pod")
			{				
				caught = false;
				pod = true;
				shoot = false;
				myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci",PlayMode.StopAll);
				// Locking z and rotation keeps the walk along x.
				myTransform.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			}
			if(c.name == "Teleport")
			{
				myTransform.rigidbody.position = new Vector3(-17F,4F,0F);
			}
			if(c.name == "zonaFrontzzz")
			{
				myTransform.rigidbody.AddForce(3F,3F,0F,UnityEngine.ForceMode.Impulse);
			}
		}
	}
	protected override void extraAction()
	{
		if(caught){
		StopAllCoroutines();
				myTransform.GetChild(0).GetChild(0).animation.Play("narandza u balonu",PlayMode.StopAll);}
		else
			myTransform.GetChild(0).GetChild(0).animation.Play("lubenica trci",PlayMode.StopAll);
		CancelInvoke("Hit");
		StopCoroutine("HitAnim");
	}

	void Hit()
	{
		if(!freezed && shoot){
		if(Loading.soundOn)
			GameObject.Find("VockaHit").audio.Play();
		// Starting HitAnim by name is what lets StopCoroutine("HitAnim") elsewhere cancel it.
		StartCoroutine("HitAnim");
		}
	}

	IEnumerator HitAnim()
	{
		myTransform.GetChild(0).GetChild(0).animation.Play("Udarac 1",PlayMode.StopAll);
		yield return new WaitForSeconds(0.5F);
		// Damage lands 0.5 s after the swing begins, so stopping HitAnim inside that window
		// cancels the damage.
		scriptRef.SendMessage("ReduceHP",dmg);
	}
}
