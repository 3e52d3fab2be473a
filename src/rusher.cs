/*
 * An enemy subclass. setStart scales dmg and speed from script.wave and script.difficulty. Update
 * walks the enemy along +x while pod is set and pins it in place while shoot is set, and
 * OnTriggerEnter flips those flags as it enters named zones. Once shoot is true, Hit repeats every
 * 2 seconds and starts HitAnim, which sends ReduceHP with dmg to scriptRef 0.5 seconds later.
 * PaliFridge, PaliFan and PaliBlender each cancel pending hits before freezing, pushing back or
 * launching the enemy.
 */
using UnityEngine;
using System.Collections;

	public class rusher :enemy {
		

	protected override void setStart(){
		// From wave 60 on, the child animation is stopped here, and every later Play in this class
		// requires a wave below 60, so it stays still.
		if(script.wave>59){
			myTransform.GetChild(0).GetChild(0).animation.Stop();
		}
			// The difficulty term is 0.5*d+0.5 for d up to 3 (giving 1, 1.5 or 2) and 1.5 above 3.
			// At wave 0 and difficulty 2, dmg is 0+1.5=1.5.
			dmg=script.wave/10/5+1f*(script.difficulty>3?1.5f:script.difficulty-0.5f*(script.difficulty-1));
			pointValue=12;

			
			// This uses the same difficulty term plus a base of 3 and up to 0.4 of random jitter.
			// At wave 0 and difficulty 2, speed lands between 4.5 and 4.9.
			speed=script.wave/10/4+3+(script.difficulty>3?1.5f:script.difficulty-0.5f*(script.difficulty-1))+Random.Range(0,0.4f);
		}
		protected override IEnumerator PaliFridge(){
			if(!caught){	
				// Only uncaught enemies left of x=-2.8 are frozen. Stopping HitAnim mid-swing also
				// drops its pending ReduceHP.
				if(myTransform.position.x<-2.8){
					freezed=true;
					CancelInvoke("Hit");
					StopCoroutine("HitAnim");
					myTransform.GetChild(1).renderer.enabled=true;
				}
			}
			yield return new WaitForSeconds(scriptRef.FridgeTime);
			GasiFridge();
		}
		protected override void GasiFridge(){
			myTransform.GetChild(1).renderer.enabled=false;
			freezed=false;
		}
		/// <summary>
		/// The loop runs while scriptRef.FanOn holds. Update skips its own movement while FanOn and
		/// shouldMov are both set, so only this loop moves the enemy then.
		/// </summary>
		protected override IEnumerator PaliFan(){
			while(scriptRef.FanOn){

				yield return new WaitForSeconds(0.001f);
				if(!caught){	
					if(myTransform.position.x>Random.Range(-17,-25)){
						shoot=false;
						CancelInvoke("Hit");
						StopCoroutine("HitAnim");
						// MoveTowards steps x toward -100 by one frame's distance at 6 plus
						// difficulty plus up to 2, without overshooting. Only x changes.
						myTransform.position=new Vector3(Mathf.MoveTowards(myTransform.position.x,-100,Time.deltaTime*(6+script.difficulty+Random.Range(0f,2f))),myTransform.position.y,myTransform.position.z);
					}
				}
			}
			if(script.wave<60){
				myTransform.GetChild(0).GetChild(0).animation.Play("limun trci",PlayMode.StopAll);
			}
		}
		protected override IEnumerator PaliBlender(){ 
			if(!caught){
			// The kick count lives on scriptRef and is shared, so once ritnutiDoSad reaches
			// numberRitnutih no further enemy is launched.
			if(myTransform.position.x>-2.5 && scriptRef.ritnutiDoSad<scriptRef.numberRitnutih){
				scriptRef.ritnutiDoSad++;
				gameObject.rigidbody.velocity=new Vector3(Random.Range(-7,-18),Random.Range(10,23),0);
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("limun trci",PlayMode.StopAll);
				}
				shoot=false;
				// Clearing pod stops Update's walk until a pod or zonaF22 trigger sets it again.
				pod=false;
				shoot=false;CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				yield return new WaitForSeconds(0.5f );
				
				yield return new WaitForSeconds(2);
			}
			}
		} 
		// Update is called once per frame
		void Update () {
			// Having a parent marks the enemy caught. Update never clears caught; the pod trigger
			// does.
			if(transform.parent!=null){
				caught=true;
			}
			if(!caught){
				if(myTransform.position.y<1){
					myTransform.position=new Vector3(myTransform.position.x,3,myTransform.position.z);
				}
			}
			if(myTransform.position.z<-2){
				myTransform.position=new Vector3(myTransform.position.x,myTransform.position.y,-1.9f);
			}
			if(myTransform.position.z>2){
				myTransform.position=new Vector3(myTransform.position.x,myTransform.position.y,1.9f);
			}
			if(!caught){
				if(scriptRef.FanOn && shouldMov){}else{
					// Four seconds after freezeTime was set, it is cleared and hitting is re-armed
					// if shoot is still true.
					if(freezeTime!=0){
						if(Time.time-freezeTime>4){
							freezeTime=0;
							if(shoot)
								InvokeRepeating("Hit",1,2);
						}
							
					}
					// Zeroing velocity every frame keeps a shooting enemy planted. Otherwise it
					// walks only while unfrozen and pod is set.
					if(shoot){ 
						gameObject.rigidbody.velocity=Vector3.zero; 
					}else if(!freezed && pod){
						
						myTransform.position+=new Vector3(speed*Time.deltaTime,0,0);
					}
				}
			}
	
					
		} 
	
		/// <summary>
		/// The random 0.2 to 0.5 second delay staggers when enemies that reach zonaEnemys start
		/// hitting.
		/// </summary>
		IEnumerator Wait(){
			yield return new WaitForSeconds(Random.Range(0.2f,0.5f));
			shoot=true;
		}
		void OnTriggerEnter(Collider c){
			if(c.name=="ShootZone"){
				shouldMov=true;
			}
			if(c.name=="FanZone"){
					if(scriptRef.FanOn) {}else{
						shouldMov=!shouldMov;
					}
			}
			if(c.name=="zonaEnemys"){
				if(pod){
					StartCoroutine("Wait");
				}
				// Hit starts repeating even when pod is false, but it does nothing until shoot
				// becomes true.
				InvokeRepeating("Hit",1,2);
			}
			if(c.name=="zonaEnemysEnd"){
				if(pod){shoot=true;
				}
			}
			 if(c.name=="BlenderBotom"){
				scriptRef.SendMessage("AddPoints",gameObject);
			}
			if (c.name=="zonaFrontzzz"){
				myTransform.rigidbody.AddForce(3,3,0,ForceMode.Impulse);
			}
			if (c.name=="pod"){
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("limun trci",PlayMode.StopAll);
				}
				pod=true;
				caught=false;
				myTransform.rigidbody.constraints=RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotation;
			
			}
			// Unlike the pod trigger, zonaF22 also clears shoot and is ignored for caught enemies.
			if (c.name=="zonaF22"){ 
				if(!caught){ 
					if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("limun trci",PlayMode.StopAll);
					}
					pod=true;
					caught=false;shoot=false;
					myTransform.rigidbody.constraints=RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotation;
				}
			}
			if (c.name=="Teleport"){ myTransform.rigidbody.position=new Vector3(-17,4,0);
			}

		}
		/// <summary>
		/// The child mesh is replaced with the one on a scene object found by name, chosen by the
		/// caught state. Hitting is cancelled in both cases.
		/// </summary>
		protected override void extraAction(){
			if(caught){
				StopAllCoroutines();
				myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh=GameObject.Find("limun uhvacen").GetComponent<MeshFilter>().mesh;
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("narandza u balonu",PlayMode.StopAll);
				}
			}else{
				myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh=GameObject.Find("limun trci").GetComponent<MeshFilter>().mesh;
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("limun trci",PlayMode.StopAll);
				}
			}
			CancelInvoke("Hit");
			StopCoroutine("HitAnim");
		}
		/// <summary>
		/// The check runs on each repeat, so freezing or clearing shoot mutes hits without
		/// cancelling the InvokeRepeating.
		/// </summary>
		void Hit(){
			if(!freezed && shoot){
				StartCoroutine("HitAnim");
			}
		}
		IEnumerator HitAnim(){
			myTransform.GetChild(0).GetChild(0).animation.Play("Udarac",PlayMode.StopAll);
			yield return new WaitForSeconds(0.5f);
			// Damage lands only if the coroutine survives the 0.5 second wait; any
			// StopCoroutine("HitAnim") cancels it.
			scriptRef.SendMessage("ReduceHP",dmg);
		}
	}
