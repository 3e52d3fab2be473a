/*
 * Handles pointer input for a game in which bubbles trap enemies. Screen points become rays
 * against chosen physics layers to find bubbles, fans, blenders and named buttons. Pointer samples
 * gathered by AddToList form a closed loop, and Test uses ContainsPoint on that loop to trap the
 * enemies inside it into a new bubble. Bubbles live in the shared bubbles array, with
 * existingBubbles counting the filled slots from the front; Test pops the oldest bubble when all
 * slots are full, and the KillBubble variants clear a popped bubble's slot and shift the rest
 * left. The pickedUp, SelectedBubble, pickedPosition and stopbubble fields track the dragged
 * bubble and are cleared whenever it is stopped or popped.
 */
using UnityEngine;
using System.Collections;
using System;
public partial class script : MonoBehaviour
{
	/// <summary>
	/// Acts only on the bubble being dragged: it is released with gravity on and its velocity
	/// zeroed, then an impulse of (-7, 6) pushes it up and to the left. FlyPosition records where
	/// it was let go, and KillBubbleBlender later reads it to score long shots and dunks.
	/// </summary>
	private void stopBubble(GameObject bbl)
	{
		if(pickedUp && bbl==SelectedBubble)
		{
			stopbubble=true;
			// -42 means nothing is held; KillBubbleBlender tests pickedPosition > -1 to detect a
			// drag in progress.
			pickedPosition=-42;
			pickedUp=false;
			SelectedBubble.rigidbody.useGravity=true;
			// Zeroing the velocity first means the impulse alone sets the new motion, whatever the
			// drag speed was.
			SelectedBubble.rigidbody.velocity=Vector3.zero;
			SelectedBubble.rigidbody.AddForce(new Vector3 (-7f,6f,0), ForceMode.Impulse);
			SelectedBubble.GetComponent<bubbleScript>().FlyPosition=SelectedBubble.transform.position;
		}
		
	}//kraj funkcije
	private void reBubble ()
	{
		// Clears the flag that stopBubble and stopBubble2 set.
		stopbubble=false;
	}
	//deo koji obradjuje trazenje lopti (selekcije za duvanje, ispucavanje i imobilsanje od ventilatora)
	private int isOnBubble(Vector3 tach)
	{
		// Only colliders on layer 20 count. A hit stores the object in SelectedBubble and returns
		// 0; a miss returns -1 and leaves SelectedBubble as it was.
		int mask = (1<<20);
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		//pusta laser u medjuvremenu i ako udari u neku od zurova preko njegovog indeksa kaže kojoj je lopti blizu
		if (Physics.Raycast(ray, out hit,100f, mask))
		{
			//primarni layer na kojem su lopte
			SelectedBubble=hit.transform.gameObject;
			return 0;
		}
		return -1;
	}

	private int isDuvaljka(Vector3 tach)
	{
		// Returns 2 on a layer 15 hit within 100 units, else -1, so its result differs from the 0
		// of isOnBubble and the 1 of isBlender.
		int mask = (1<<15);
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		if (Physics.Raycast(ray, out hit,100f, mask))
		{
			return 2;
		}
		return -1;
	}
	private int isBlender(Vector3 tach)
	{
		// Same test as isDuvaljka, but against layer 14, returning 1 on a hit.
		int mask = (1<<14);
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		if (Physics.Raycast(ray, out hit,100f, mask))
		{
			//16384 je layer za primarne dodatke lopti
			return 1;
		}
		return -1;
	}
	
	//kraj funckije za trazenje duvaljki
	private string RaycastFunct(Vector3 tach)
	{
		int mask = (1<< 10);
		// After inversion the mask covers every layer except 10, so the nearest object on any
		// other layer within 30 units gives the name.
		mask = ~mask;
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		if (Physics.Raycast(ray, out hit,30f, mask))
		{
			return hit.transform.name ;
		}
		// An empty string stands for no hit, so results are compared by name rather than against
		// null.
		return string.Empty;
	}
	private string RaycastFunctGameOver(Vector3 tach)
	{
		// Tests layer 19 only, within 30 units.
		int mask = (1<<19);
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		if (Physics.Raycast(ray, out hit,30f, mask))
		{
			return hit.transform.name ;
		}
		return string.Empty;
	}
	private string RaycastFunctUpgrade(Vector3 tach)
	{
		// Tests layer 17 only, within 30 units.
		int mask = (1<<17);
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		if (Physics.Raycast(ray, out hit,30f, mask))
		{
			return hit.transform.name ;
		}
		return string.Empty;
	}
	//kraj funkcije
	private string RaycastFunct2(Vector3 tach)
	{
		// Uses the same layer 17 and 30-unit reach as RaycastFunctUpgrade, so the same point
		// yields the same name from both.
		int mask = (1<<17);
		RaycastHit hit;
		Ray ray = Camera.mainCamera.ScreenPointToRay(tach + Vector3.forward * -Mejn.transform.position.z);
		
		if (Physics.Raycast(ray, out hit,30f, mask))
		{
			return hit.transform.name ;
		}
		return string.Empty;
	}
	//funkcija za pracenje linije 
	private void AddToList()
	{
		// The first sample starts a loop: it stores the world point under the pointer, snaps
		// toMove there and sets the trail time to 0.3 s.
		if (list.Count == 0)
		{
			// Adding -Mejn.z as the screen z makes ScreenToWorldPoint return the point that
			// distance in front of the camera.
			list.Add (Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z));
			toMove.position=(Vector3)list[0];
			trail.time=0.3f;
		}
		else{
			// A sample is added only when the pointer has moved since the last one.
			if ((Vector3)list[list.Count -1] != Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z))
			{
				list.Add (Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z));
				toMove.position=(Vector3)list[list.Count-1];	
				// The loop counts as closed once more than 20 points exist and the newest is
				// within 1.5 units of the first. For example, a 22nd point 1.2 units from the
				// start closes it, while one 1.6 units away keeps it growing. On closing, the
				// first point is appended to shut the polygon, Test traps what is inside, the
				// trail drops to 0.1 s and a new empty list starts the next loop.
				if (list.Count > 20 && isNear2((Vector3) list[list.Count-1],(Vector3)list[0])){
					list.Add (Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z));
					toMove.position=(Vector3)list[list.Count-1];
					list.Add ((Vector3)list[0]);
					toMove.position=(Vector3)list[0];
					Test();
					trail.time=0.1f;
					// Test has to run before this line, because ContainsPoint reads list.
					list = new ArrayList();
				}
			}
		}
	}

	//kraj funkcije za koordinate dobijene mišem
	bool isNear(Vector3 a, Vector3 b){
		return true;
	}
	bool isNear2(Vector3 a, Vector3 b)
	{
		// Threshold of 1.5 world units; a distance of exactly 1.5 is not near.
		float nk = 1.5f;
		if(Vector3.Distance(a,b)<nk)
			return true;
		return false;
	}
	//postavljene promenljive na početne, Moguće pomeriti na funkciju initialize za početak igrice
	public void Reset()
	{

		// Starting values for a run; the same values are written to PlayerPrefs below, so the
		// stored keys match the fields.
		bubbledEnemys=2;

		Maxlife=50f;
		life=50f;

		// The bar's x scale is life as a fraction of Maxlife, clamped to 0..1; with life 50 and
		// Maxlife 50 it is 1.
		HealthBar.localScale = new Vector3(Mathf.Clamp01(life/Maxlife),1,1);
		FanTime=1.3f;
		FridgeTime=2;
		numberRitnutih=5;
		wave=1;

		points=0;
		regen=0.5f;
		bubbleNumber=1;
				
		PlayerPrefs.SetFloat("FanTime",FanTime);
		PlayerPrefs.SetFloat("FridgeTime",FridgeTime);
		PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
		PlayerPrefs.SetInt("bubbleNumber",bubbleNumber);
		PlayerPrefs.SetInt("bubbledEnemys",bubbledEnemys);
		PlayerPrefs.SetInt("points",points);
		PlayerPrefs.SetFloat("Maxlife", Maxlife);
		PlayerPrefs.SetFloat("life",life);
		// The wave key carries the difficulty as a prefix, so each difficulty stores its own wave
		// while the other keys are shared.
		PlayerPrefs.SetInt(difficulty+"wave",wave);
		PlayerPrefs.SetFloat("regen",regen);
		PlayerPrefs.Save();
		
		// startlife and startPoints keep the values this run began with.
		startlife=life;
		startPoints=points;


	}
	void Test()
	{
		// Trapping runs only when tutorialNumb is 0 or greater than 3; otherwise a closed loop
		// catches nothing.
		if(tutorialNumb>3||tutorialNumb==0)
		{
			// count is the bubble capacity used so far and is compared against bubbledEnemys.
			count=0;
			// Temporary empty object that collects the trapped enemies as children; it is
			// destroyed at the end whether or not anything was caught.
			GameObject Anchorium= new GameObject();
			// objects is scanned in order, so when more enemies are inside the loop than fit, the
			// earliest in the list are taken.
			foreach(GameObject ns in objects)
			{
				//nadjemo bi neprijatelja iz liste koji se nalazi u granicama i nije se uhvatio u loptu, i pokusavamo ga zarobiti.
				if(ns!=null&&false==ns.GetComponent<enemy>().caught&&ContainsPoint(ns.transform.position))
				{
					if(!ns.name.Contains("lubenica"))
					{
						if(!ns.name.Contains("Boss")){
							
							// Bools gets true as its first argument for trapped enemies and false
							// for released ones; its last argument is true whenever Ledd's alpha
							// is nonzero.
							ns.GetComponent<enemy>().Bools(true,false,false,Ledd.color.a==0?false:true);
							((Transform)ns.transform).gameObject.rigidbody.velocity=Vector3.zero;
							// Removing the constant force and the rigidbody stops physics from
							// moving the enemy, so it follows its parent.
							Destroy(ns.constantForce);
							Destroy(ns.rigidbody);
							
							// The anchor takes the enemy's y and sits at z -2.1, with x limited to
							// at most -0.5: an enemy at x 1.2 gives an anchor x of -0.5, while one
							// at x -3 keeps -3.
							if(ns.transform.position.x>-0.5f)
								Anchorium.transform.position=new Vector3(-0.5f,ns.transform.position.y,-2.1f);
							else Anchorium.transform.position=new Vector3(ns.transform.position.x,ns.transform.position.y,-2.1f);
							// When a later enemy moves the anchor, enemies already parented to it
							// move too, and the new bubble spawns at the anchor's final position.
							ns.transform.parent=Anchorium.transform;
							
							ns.GetComponent<enemy>().Bools(true,false,false,Ledd.color.a==0?false:true);
							
							// The enemy is set onto the anchor and then jittered by x in
							// -0.4..0.4, y in -0.5..0 and z in -1.5..1.5, which spreads several
							// captives inside one bubble.
							ns.transform.position=Anchorium.transform.position;
							

							// After the jitter, names containing aradajz also receive Stahp and
							// have z set to -1.9, names containing rah get z -2.0, and all others
							// keep the random z.
							if (ns.name.Contains ("aradajz")) {
								ns.SendMessage ("Stahp");
								ns.transform.Translate(new Vector3(UnityEngine.Random.Range (-0.4f, 0.4f), UnityEngine.Random.Range (0f, 0.5f)-0.5f, Mathf.Clamp(UnityEngine.Random.Range (-1.5f, 1.5f),-1.5f,1.5f)), Space.World);
								ns.transform.position=new Vector3(ns.transform.position.x,ns.transform.position.y,-1.9f);
							}else if(ns.name.Contains("rah"))
							{
								ns.transform.Translate(new Vector3(UnityEngine.Random.Range (-0.4f, 0.4f), UnityEngine.Random.Range (0f, 0.5f)-0.5f, Mathf.Clamp(UnityEngine.Random.Range (-1.5f, 1.5f),-1.5f,1.5f)), Space.World);
								ns.transform.position=new Vector3(ns.transform.position.x,ns.transform.position.y,-2.0f);
							}
							else
							ns.transform.Translate(new Vector3(UnityEngine.Random.Range (-0.4f, 0.4f), UnityEngine.Random.Range (0f, 0.5f)-0.5f, Mathf.Clamp(UnityEngine.Random.Range (-1.5f, 1.5f),-1.5f,1.5f)), Space.World);
							

							// Each ordinary enemy uses one unit, and the scan stops once count
							// reaches bubbledEnemys, so a capacity of 2 takes at most two.
							count++;
							if(count>=bubbledEnemys)
								break;
						}
						else
						if(numberTotal==1)
						{
							
							((Transform)ns.transform).gameObject.rigidbody.velocity=new Vector3(0,0,0);
							// A name containing Boss is taken only when numberTotal is 1. The
							// Stuned effect is moved onto it and played, and count is set to 1
							// instead of being increased, so the scan goes on.
							Destroy(ns.constantForce);
							Destroy(ns.rigidbody);

							
							if(ns.transform.position.x>-0.5f)
								Anchorium.transform.position=new Vector3(-0.5f,ns.transform.position.y,-2.1f);
							else Anchorium.transform.position=new Vector3(ns.transform.position.x,ns.transform.position.y,-2.1f);
							ns.transform.parent=Anchorium.transform;
							ns.transform.parent=Anchorium.transform;
							
							GameObject.Find("Stuned").transform.position=ns.transform.position;
							ns.transform.position=Anchorium.transform.position;
							
							GameObject.Find("Stuned").particleSystem.Play();
							// The boss is on the anchor at z -2.1, so moving the anchor to z 0
							// carries it along, and the shift below leaves it 0.8 lower at z 1.5.
							Anchorium.transform.position=new Vector3(ns.transform.position.x,ns.transform.position.y,0);
							
							
							ns.GetComponent<enemy>().Bools(true,false,false,false);
							
							
							ns.transform.Translate(new Vector3(0, -0.8f, 1.5f), Space.World);
							
							
							count=1;
						}
					}
					else
					{
						
						// Names containing lubenica take three units. With nothing caught yet they
						// need a capacity of at least 2; otherwise count + 3 must fit. With
						// capacity 2 and an empty bubble, one is taken and count becomes 3, which
						// ends the scan.
						if(count==0&&count+2<=bubbledEnemys||count+3<=bubbledEnemys)
						{
							Destroy(ns.constantForce);
							Destroy(ns.rigidbody);
							
							
							// Unlike the other cases, this anchor uses the enemy's own x with no
							// -0.5 limit.
							Anchorium.transform.position=new Vector3(ns.transform.position.x,ns.transform.position.y,-2.1f);
							ns.transform.parent=Anchorium.transform;
							
							ns.GetComponent<enemy>().Bools(true,false,false,Ledd.color.a==0?false:true);
							
							ns.transform.position=Anchorium.transform.position;
							
							ns.transform.Translate(new Vector3(UnityEngine.Random.Range (-0.4f, 0.4f), UnityEngine.Random.Range (0f, 0.5f)-0.5f, Mathf.Clamp(UnityEngine.Random.Range (-1.5f, 1.5f),-1.5f,1.5f)), Space.World);
							//slicno ko i za neprijatelja
							count+=3;
							if(count>=bubbledEnemys)
								break;
						}
					}
					// kraj nalaženja neprijatelja i dodeljivanja im parenta
				}
			}
			//kraj prolaska kroz neprijatelje u listi
			if(count!=0)
			{	firstSelected=true;
				// In wave 0, each successful catch moves Tutorial down 2 units.
				if(wave==0)
				{
					Tutorial.transform.position+=new Vector3 (0,-2,0);
				}
				//postavlja pocetnu poziciju lopte kao poziciju otkucaja.
				//vidimo dal ima dovoljno praznih mesta za bubbles
				if(existingBubbles==bubbleNumber&&bubbles[0]!=null)
				{
					
					// When all slots are full, the oldest bubble in slot 0 is popped. Its captives
					// sit under its first child and are walked from last to first, because
					// unparenting shrinks that child list. Each is released to physics with the
					// shared constraints, and names containing letac have gravity off.
					for(int i = bubbles[0].transform.GetChild(0).childCount;i>0;i--)
					{
						
						//dodelimo svim decama svesno uzete mete parenta loptu
						//i dodelimo im fizike
						Transform whatIsIt =bubbles[0].transform.GetChild(0).GetChild(i-1);
						whatIsIt.parent=null;
						whatIsIt.GetComponent<enemy>().Bools(false,false,false,Ledd.color.a==0?false:true);
						((Transform)whatIsIt).gameObject.AddComponent<Rigidbody>();
						if(((Transform)whatIsIt).name.Contains("letac"))
						{
							
							whatIsIt.GetComponent<enemy>().Bools(false,false,true,Ledd.color.a==0?false:true);
							((Transform)whatIsIt).gameObject.rigidbody.useGravity=false;
						}
						((Transform)whatIsIt).gameObject.rigidbody.constraints=constraints;
					}
					//kraj
					//pravi se eksplozija balona
					//brišemo prethodni balon.
					//pomeramo sve prethodne u nizu koji popravljaju poziciju

					BubbleParts.transform.position=bubbles[0].transform.position;
					// The burst effect copy removes itself after 2 seconds.
					Destroy(((GameObject)Instantiate(BubbleParts)), 2);
					Destroy(bubbles[0]);
					// Slots shift left by one; the last slot keeps its old reference until the new
					// bubble is written into it below.
					for(int i=1;i<bubbleNumber;i++)
					{
						
						bubbles[i-1] = bubbles[i];
					}
					existingBubbles--;
					
					
					
				}
				//kraj za slučaj da se napune lopte a da se nastavi igrica
				if(existingBubbles <0)
					existingBubbles=0;
				//kreiramo novi bubble
				if(existingBubbles>=bubbleNumber)
					existingBubbles=bubbleNumber-1;
				//kraj provere za kreiranje
				bubbles[existingBubbles++] = Instantiate (bubble) as GameObject;
				//dodajemo || setamo poziciju za last kreirani balon
				bubbles[existingBubbles-1].transform.position=Anchorium.transform.position;
				//kraj
				//uzima nove kod svetionika
				for(int i=Anchorium.transform.GetChildCount();i>0;i--)
				{
					// The clamps above keep existingBubbles within 0..bubbleNumber-1 before the
					// new bubble takes that slot and the count rises. All captives move from the
					// anchor to the bubble's first child, walking backwards because reparenting
					// shrinks the anchor's child list. The impulse then aims at forceTo, with
					// integer offsets of x in -3..2 and y in -5..-1.
					Anchorium.transform.GetChild(i-1).parent=bubbles[existingBubbles-1].transform.GetChild(0);
				}
				//kraj
				//dodata sila balonu
				bubbles[existingBubbles-1].rigidbody.AddForce(new Vector3(-bubbles[existingBubbles-1].rigidbody.position.x+forceTo.position.x+UnityEngine.Random.Range(-3,3),
				                                                          -bubbles[existingBubbles-1].rigidbody.position.y+forceTo.position.y+UnityEngine.Random.Range(-5,0),0),ForceMode.Impulse);
				//kraj dodavanja sile
			}
			//unistavamo pomocni balon koji nam sluzi kao svetionik
			Destroy(Anchorium);
			//kraj unistevanja
		}
	}
	//kraj testa I funkcija za ubacivanje bubbla
	//funkcija za traženje pružanja tačke u poligonu
	//nadjemo tačku horizontalnog pružanja 
	//nadjemo da li je presekla broj neparnih tačaka
	private bool ContainsPoint(Vector3 p) {
		
		// Even-odd test: j trails i by one and starts at the last point, so every edge is visited
		// once, including the edge that wraps around. Edges that straddle p's height and cross to
		// the right of p are counted, and an odd count means inside. Only x and y are used, and an
		// empty list returns false.
		int j = list.Count - 1;
		bool inside = false;
		for (int i = 0; i < list.Count; i++) {
			var q2 = (Vector3)list[i];
			var q1 = (Vector3)list[j];
			// The half-open <= / < test counts a vertex lying exactly at p's height once. A flat
			// edge never passes it, which keeps the division below nonzero and skips the repeated
			// points that AddToList appends.
			if (((q2.y <= p.y) && (p.y < q1.y)) || ((q1.y <= p.y) && (p.y < q2.y)))
			{
				// This is the edge's x at height p.y: an edge from (0,0) to (2,4) at p.y 2 gives x
				// 1, so a point at x 0.5 flips inside.
				if (p.x < (q1.x - q2.x) * (p.y - q2.y) / (q1.y - q2.y) + q2.x)
				{
					inside = !inside;
					
				}
			}
			j = i;
		}
		return inside;
		
	}
	/// <summary>
	/// Pops bubble t: it plays the sound if enabled, drops t if it was being dragged, releases its
	/// captives, clears its slot, shows the burst and compacts the array.
	/// </summary>
	void KillBubble(GameObject t)
	{
		
		// pustamo zvuk pucanje
		if(Loading.soundOn)
			GameObject.Find("pucanje").audio.Play();
		t.transform.localScale=new Vector3(1,1,0.3f);
		if(pickedUp && SelectedBubble==t)
		{
			pickedUp=false;
			SelectedBubble.rigidbody.useGravity=true;
			pickedPosition=-42;
			// Clearing list discards any loop that was being drawn during the drag.
			list = new ArrayList();
		}
		//ispustamo loptu ako je povlacimo, zaustavljamo loptu
		stopbubble=false;
		//eksplodjiramo loptu
		for(int i = t.transform.GetChild(0).childCount;i>0;i--)
		{
			// Walking from the last index keeps the remaining indices valid while each captive is
			// unparented.
			Transform whatIsIt = t.transform.GetChild(0).GetChild(i-1);
			((Transform)whatIsIt).gameObject.AddComponent<Rigidbody>();
			if(((Transform)whatIsIt).name.Contains("letac"))
			{
				whatIsIt.GetComponent<enemy>().Bools(false,false,true,Ledd.color.a==0?false:true);
				((Transform)whatIsIt).gameObject.rigidbody.useGravity=false;
			}
			else
				whatIsIt.GetComponent<enemy>().Bools(false,false,false,Ledd.color.a==0?false:true);
			whatIsIt.parent=null;
			((Transform)whatIsIt).gameObject.rigidbody.constraints=constraints;
			
		}//kraj for
		// Only the first existingBubbles slots are searched for t.
		for(int j =0;j<existingBubbles;j++)
			
		{
			if(t==bubbles[j])
				bubbles[j]=null;
		}
		BubbleParts.transform.position=t.transform.position;
		Destroy(((GameObject)Instantiate(BubbleParts)), 2);
		Destroy(t);
		
		existingBubbles--;
		//reekstenduje se niz loptica
		for(int i=0;i<bubbleNumber;i++)
		{
			// Each empty slot pulls every later slot one place left, and the last slot is not
			// cleared: slots [A, null, C] become [A, C, C].
			if(bubbles[i]==null){
				for(int j=i;j<bubbleNumber-1;j++)
				{
					///pomera se 
					bubbles[j] = bubbles[j+1];
					
				}
			}
		}
	}// kraj funkcije
	void KillBubbleBlender(GameObject t)
	{
		// Marks a bubble that was still being dragged when it reached the blender.
		bool powerful=false;
		Vector3 FlyPos=t.GetComponent<bubbleScript>().FlyPosition;
		
		// A drag in progress flings the bubble toward the pointer and forces FlyPos to (3, 8),
		// which lies inside the dunk zone tested below.
		if(pickedPosition>-1&&SelectedBubble==t)
			
		{
			Vector3 rb = SelectedBubble.rigidbody.position;
			Vector3 mousePos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z);
			
			// Speed is 20 times the x gap and 10 times the y gap, each capped at ±(12 + 2·|pointer
			// coordinate|): a bubble at x 0 with the pointer at x 2 gives 40, capped to 16.
			float xForce=20*(-rb.x + mousePos.x);
			float yForce=10*(-rb.y + mousePos.y);
			
			//cap on spd
			if(xForce > 12+(2*Mathf.Abs(mousePos.x)))
				xForce= 12+(2*Mathf.Abs(mousePos.x));
			if(yForce> 12+(2*Mathf.Abs(mousePos.y)))
				yForce= 12+(2*Mathf.Abs(mousePos.y));
			if(xForce < -(12+(2*Mathf.Abs(mousePos.x))))
				xForce=-(12+(2*Mathf.Abs(mousePos.x)));
			if(yForce < -(12+(2*Mathf.Abs(mousePos.y))))
				yForce=-(12+(2*Mathf.Abs(mousePos.y)));
			//logika odredjivanja sile kraj
			//send force
			SelectedBubble.rigidbody.velocity= new Vector3(xForce,yForce,0);
			SelectedBubble.GetComponent<bubbleScript>().FlyPosition=mousePos;
			
			FlyPos=new Vector3(3,8,0);
			powerful=true;
		}
		
		// Read after the drag case, so a flung bubble is judged by its new velocity.
		Vector3 speed =t.rigidbody.velocity;
		// A release point left of x -11 is a long shot, worth 20 points and one more tick on
		// achievement counter 7.
		if(FlyPos.x<-11)
		{
			
			
			
			points=points+20;
			Loading.achievements[7]++;
			
			// The test is for equality, so the reward fires only when the counter reaches exactly
			// 200: 3000 points, the panel and sound, and LongShot reported to the Android
			// activity.
			if(Loading.achievements[7]==200)
			{
				Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH12").GetComponent<MeshFilter>().mesh;
				Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Make 200 long shots";
				
				if(Loading.soundOn)
					GameObject.Find("AchivmentSound").audio.Play();
				Achivment.animation.Play();
				
				novac.transform.particleSystem.Play();
				novac.transform.particleSystem.Play();
				points=points+3000;
				
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ))
				using (AndroidJavaObject unityActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					unityActivity.Call("UnlockedAchievements","LongShot");
				}
			}
			
			LongShot.transform.GetChild(0).animation.Play();
			//adding little animation to long shots
		}
		// A dunk needs a release point with x in 2.5..4 and y in 7.8..10.5, both exclusive, plus
		// |vx| + |vy| above 7; a velocity of (5, -3) gives 8 and counts. Dragged bubbles score 15,
		// others 10.
		if(FlyPos.x<4 && FlyPos.x>2.5f && FlyPos.y>7.8f && FlyPos.y<10.5f && Mathf.Abs(speed.x) +Mathf.Abs(speed.y)>7)
		{
			
			if(powerful) {points=points+15; PowerDunk.transform.GetChild(0).animation.Play();}
			else {points=points+10;Dunk.transform.GetChild(0).animation.Play();}
			
			Loading.achievements[8]++;
			
			// Fires only at exactly 100 dunks: 2000 points, and Dunk is reported.
			if(Loading.achievements[8]==100)
			{
				Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH11").GetComponent<MeshFilter>().mesh;
				Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Make 100 dunks";
				
				if(Loading.soundOn)
					GameObject.Find("AchivmentSound").audio.Play();
				Achivment.animation.Play();
				
				novac.transform.particleSystem.Play();
				novac.transform.particleSystem.Play();
				points=points+2000;
				
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" ))
				using (AndroidJavaObject unityActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					unityActivity.Call("UnlockedAchievements","Dunk");
				}
			}
			
		}
		if(Loading.soundOn)
			GameObject.Find("pucanje").audio.Play();
		t.transform.localScale=new Vector3(1,1,0.3f);
		// Set on every blender pop.
		firstKilled=true;
		if(pickedUp && SelectedBubble==t)
		{
			pickedUp=false;
			SelectedBubble.rigidbody.useGravity=true;
			pickedPosition=-42;
			list = new ArrayList();
		}
		//ispustamo loptu ako je povlacimo, zaustavljamo loptu
		stopbubble=false;
		//eksplodjiramo loptu
		
		
		for(int i = t.transform.GetChild(0).childCount;i>0;i--)
		{
			//brisemo svim jedinicama za zivot roditelja, stavljamo im novu fiziku
			//stavljamo im fiziku i menjamo roditelja
			
			Transform whatIsIt =t.transform.GetChild(0).GetChild(i-1);
			// Unlike KillBubble, captives here get true as Bools' first argument and always have
			// gravity on, letac names included.
			whatIsIt.GetComponent<enemy>().Bools(true,false,false,Ledd.color.a==0?false:true);
			whatIsIt.parent=null;
			((Transform)whatIsIt).gameObject.AddComponent<Rigidbody>();
			((Transform)whatIsIt).gameObject.rigidbody.useGravity=true;
			((Transform)whatIsIt).gameObject.rigidbody.constraints=constraints;
			
		}//kraj for
		// Slot clearing and compaction work the same way as in KillBubble.
		for(int j =0;j<existingBubbles;j++)
			
		{
			if(t==bubbles[j])
				bubbles[j]=null;
		}
		BubbleParts.transform.position=t.transform.position;
		Destroy(((GameObject)Instantiate(BubbleParts)), 2);
		Destroy(t);
		
		existingBubbles--;
		//reekstenduje se niz loptica
		for(int i=0;i<bubbleNumber;i++)
		{
			if(bubbles[i]==null){
				for(int j=i;j<bubbleNumber-1;j++)
				{
					///pomera se 
					bubbles[j] = bubbles[j+1];
					
				}
			}
		}
	}// kraj funkcije
	/// <summary>
	/// Like stopBubble, except gravity stays off, tajm records the stop time and the impulse aims
	/// at forceTo with integer offsets of x in -3..2 and y in -5..-1.
	/// </summary>
	private void stopBubble2(GameObject bbl)
	{
		if(pickedUp && bbl==SelectedBubble)
		{
			SelectedBubble.GetComponent<bubbleScript>().tajm=Time.time;
			stopbubble=true;
			pickedPosition=-42;
			pickedUp=false;
			SelectedBubble.rigidbody.useGravity=false;
			SelectedBubble.rigidbody.velocity=Vector3.zero;
			SelectedBubble.rigidbody.AddForce(new Vector3(-SelectedBubble.rigidbody.position.x+forceTo.position.x+UnityEngine.Random.Range(-3,3),-SelectedBubble.rigidbody.position.y+forceTo.position.y+UnityEngine.Random.Range(-5,0),0), ForceMode.Impulse);
			SelectedBubble.GetComponent<bubbleScript>().FlyPosition=SelectedBubble.transform.position;
		}
		
	}//kraj funkcije
	/// <summary>
	/// Hitting the dragged bubble only stops it through stopBubble2 and leaves it alive; any other
	/// bubble is popped as in KillBubble.
	/// </summary>
	void KillBubblePod(GameObject t)
	{
		
		// pustamo zvuk pucanje
		if(Loading.soundOn)
			GameObject.Find("pucanje").audio.Play();
		t.transform.localScale=new Vector3(1,1,0.3f);
		if(pickedUp && SelectedBubble==t)
		{
			stopBubble2(t);
			
		}
		else{
			//ispustamo loptu ako je povlacimo, zaustavljamo loptu
			stopbubble=false;
			//eksplodjiramo loptu
			for(int i = t.transform.GetChild(0).childCount;i>0;i--)
			{
				Transform whatIsIt = t.transform.GetChild(0).GetChild(i-1);
				
				whatIsIt.parent=null;
				((Transform)whatIsIt).gameObject.AddComponent<Rigidbody>();
				
				//brisemo svim jedinicama za zivot roditelja, stavljamo im novu fiziku
				//stavljamo im fiziku i menjamo roditelja
				if(((Transform)whatIsIt).name.Contains("letac"))
				{
					whatIsIt.GetComponent<enemy>().Bools(false,false,true,Ledd.color.a==0?false:true);
					((Transform)whatIsIt).gameObject.rigidbody.useGravity=false;
				}
				else
					whatIsIt.GetComponent<enemy>().Bools(false,false,false,Ledd.color.a==0?false:true);
				((Transform)whatIsIt).gameObject.rigidbody.constraints=constraints;
			}//kraj for
			for(int j =0;j<existingBubbles;j++)
				
			{
				if(t==bubbles[j])
					bubbles[j]=null;
			}
			BubbleParts.transform.position=t.transform.position;
			Destroy(((GameObject)Instantiate(BubbleParts)), 2);
			Destroy(t);
			// This clears only the local parameter; the caller's reference is untouched.
			t=null;
			existingBubbles--;
			//reekstenduje se niz loptica
			for(int i=0;i<bubbleNumber;i++)
			{
				if(bubbles[i]==null){
					for(int j=i;j<bubbleNumber-1;j++)
					{
						///pomera se 
						bubbles[j] = bubbles[j+1];
						
					}
				}
			}
		}//kraj else
	}
}
