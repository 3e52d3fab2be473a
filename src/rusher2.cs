/*
 * An enemy subclass whose setStart scales dmg and speed from script.wave and script.difficulty.
 * Update walks the enemy along +x while pod is set and holds it still while shoot is set, and
 * named trigger zones set those flags. While shoot is true, Hit repeats every 2 seconds and starts
 * HitAnim, which sends ReduceHP with dmg to scriptRef after 0.5 seconds. PaliFridge, PaliFan and
 * PaliBlender cancel pending hits before freezing, pushing back or launching the enemy, and
 * extraAction swaps the mesh according to caught.
 */
using UnityEngine;
using System.Collections;

public class rusher2 :enemy {
	protected override void setStart(){
		// From wave 60 on, the animation is stopped, and every Play call in this class requires a
		// wave below 60.
		if(script.wave>59){
			myTransform.GetChild(0).GetChild(0).animation.Stop();
		}
		// The difficulty term (0.5*d+0.5 up to d=3, or 1.5 above) is doubled here. At wave 0 and
		// difficulty 2, dmg is 2*1.5=3.
		dmg=script.wave/10/5+2f*(script.difficulty>3?1.5f:script.difficulty-0.5f*(script.difficulty-1));
		pointValue=15;
		// At wave 0 and difficulty 2, speed is 3+1.5 plus up to 0.4 of jitter, so between 4.5 and
		// 4.9.
		speed=script.wave/10/4+3+(script.difficulty>3?1.5f:script.difficulty-0.5f*(script.difficulty-1))+Random.Range(0,0.4f);
	}
		protected override IEnumerator PaliFridge(){
			if(!caught){	
				// Only uncaught enemies left of x=-2.8 freeze. Stopping HitAnim during its wait
				// also drops that hit's ReduceHP.
				if(myTransform.position.x<-2.8){
					freezed=true;
					CancelInvoke("Hit");
					StopCoroutine("HitAnim");
					myTransform.GetChild(1).renderer.enabled=true;
				}
			}
			// The thaw runs after FridgeTime whether or not this enemy was frozen.
			yield return new WaitForSeconds(scriptRef.FridgeTime);
			GasiFridge();
		}
		protected override void GasiFridge(){
			myTransform.GetChild(1).renderer.enabled=false;
			freezed=false;
		}
		protected override IEnumerator PaliFan(){
			// Update leaves movement to this loop while FanOn and shouldMov are both set.
			while(scriptRef.FanOn){
				yield return new WaitForSeconds(0.001f);
				if(!caught){	
					if(myTransform.position.x>Random.Range(-17,-25)){
						shoot=false;
						CancelInvoke("Hit");
						StopCoroutine("HitAnim");
						// x moves toward -100 by one frame's step at 6 plus difficulty plus up to
						// 2, without passing it.
						myTransform.position=new Vector3(Mathf.MoveTowards(myTransform.position.x,-100,Time.deltaTime*(6+script.difficulty+Random.Range(0f,2f))),myTransform.position.y,myTransform.position.z);
					}
				}
			}
			if(script.wave<60){
				myTransform.GetChild(0).GetChild(0).animation.Play("banana trci",PlayMode.StopAll);
			}
		}
		protected override IEnumerator PaliBlender(){ 
			if(!caught){
			// The launch budget is shared through scriptRef, so once ritnutiDoSad reaches
			// numberRitnutih no more enemies are launched.
			if(myTransform.position.x>-2.5 && scriptRef.ritnutiDoSad<scriptRef.numberRitnutih){
				scriptRef.ritnutiDoSad++;
				// The integer Range calls give x from -5 to -11 and y from 14 to 21, since the
				// upper bound is excluded.
				gameObject.rigidbody.velocity=new Vector3(Random.Range(-5,-12),Random.Range(14,22),0);
				if(script.wave<60)
				myTransform.GetChild(0).GetChild(0).animation.Play("banana trci",PlayMode.StopAll);
				shoot=false;
				// Clearing pod halts Update's walk until a pod or zonaF22 trigger sets it again.
				pod=false;
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("banana trci",PlayMode.StopAll);
				}
				shoot=false;
				CancelInvoke("Hit");
				StopCoroutine("HitAnim");
				yield return new WaitForSeconds(0.5f );
				
				yield return new WaitForSeconds(2);
			}
			}
		} 
		// Update is called once per frame
		void Update () {
			// A parent marks the enemy caught. Only the pod trigger clears caught again.
			if(transform.parent!=null){
				caught=true;
			}
			if(!caught){
				// Uncaught enemies below y=1 are lifted to y=3, and z is kept within about ±1.9.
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
					if(freezeTime!=0){
						// Four seconds after freezeTime was set, it is reset and Hit is re-armed
						// if shoot still holds.
						if(Time.time-freezeTime>4){
							freezeTime=0;
							if(shoot)
								InvokeRepeating("Hit",1,2);
						}
							
					}
					// A shooting enemy has its velocity zeroed each frame. Otherwise it walks only
					// while unfrozen and pod is set.
					if(shoot){ 
						gameObject.rigidbody.velocity=Vector3.zero; 
					}else if(!freezed && pod){
						
						myTransform.position+=new Vector3(speed*Time.deltaTime,0,0);
					}
				}
			}
	
					
		} 
	
		/// <summary>
		/// The random 0.2 to 0.5 second delay staggers when enemies begin hitting after zonaEnemys.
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
					// FanZone toggles shouldMov only while the fan is off.
					if(scriptRef.FanOn) {}else{
						shouldMov=!shouldMov;
					}
			}
				// Here zonaF22 leaves shoot unchanged, while the pod trigger below clears it.
				if (c.name=="zonaF22"){
					if(!caught){
						if(script.wave<60){
							myTransform.GetChild(0).GetChild(0).animation.Play("banana trci",PlayMode.StopAll);
						}
						pod=true;
						caught=false;
						myTransform.rigidbody.constraints=RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotation;
					}
				}
			if(c.name=="zonaEnemys"){
				if(pod){
					StartCoroutine("Wait");
				}
				// Hit repeats even without pod, but it does nothing until shoot is true.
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
					myTransform.GetChild(0).GetChild(0).animation.Play("banana trci",PlayMode.StopAll);
				}
				pod=true;
				caught=false;shoot=false;
				myTransform.rigidbody.constraints=RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotation;
			
			}
			if (c.name=="Teleport"){
				myTransform.rigidbody.position=new Vector3(-17,4,0);
			}
			
		}
		/// <summary>
		/// The caught state picks which named scene object's mesh is copied. Both branches end by
		/// cancelling hits.
		/// </summary>
		protected override void extraAction(){
			if(caught){
				StopAllCoroutines();
				myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh=GameObject.Find("banana uhvacena").GetComponent<MeshFilter>().mesh;
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("narandza u balonu",PlayMode.StopAll);
				}
			}else{
				myTransform.GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh=GameObject.Find("banana trci").GetComponent<MeshFilter>().mesh;
				if(script.wave<60){
					myTransform.GetChild(0).GetChild(0).animation.Play("banana trci",PlayMode.StopAll);
				}
			}
			CancelInvoke("Hit");
			StopCoroutine("HitAnim");
		}
		/// <summary>
		/// Each invoke re-checks freezed and shoot, so hits pause without cancelling the repeat.
		/// </summary>
		void Hit(){
			if(!freezed && shoot){
				StartCoroutine("HitAnim");
			}
		}
		IEnumerator HitAnim(){
			myTransform.GetChild(0).GetChild(0).animation.Play("Udarac",PlayMode.StopAll);
			yield return new WaitForSeconds(0.5f);
			// This is reached only if HitAnim is not stopped during the 0.5 second wind-up.
			scriptRef.SendMessage("ReduceHP",dmg);
		}
	}
