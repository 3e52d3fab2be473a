/*
 * Sets up one wave and spawns its enemies as a Unity coroutine, and separately turns purchase
 * result strings into point rewards. Spawn first resets the shared play state. For wave 0 it
 * places one of four hand-made tutorial layouts; for other waves it works out how many of each
 * enemy type to spawn from wave and difficulty, then releases them in groups. Inside a group each
 * enemy type is drawn at random, with odds in proportion to how many of that type are left, and
 * the coroutine yields after each spawn so enemies appear over successive frames. Each finished
 * group moves the spawn point toward negative x, and the spawning flag stays true until the whole
 * wave is placed.
 */
using UnityEngine;
using System.Collections;

public partial class script : MonoBehaviour {

	/// <summary>
	/// Must be started with StartCoroutine. The body up to the first yield runs inside that call,
	/// so wave 0, which never yields, finishes its setup and clears spawning straight away.
	/// </summary>
	IEnumerator Spawn () {
		varOnce=0;
		Sekac.position = sekacPosition;
		spawning = true;
		declined = false;
		// GameObject.Find only returns active objects with an exact name match. If any object
		// named here is missing or inactive, the chained calls throw, the coroutine stops before
		// spawning anything, and spawning is left true.
		GameObject.Find ("Meni dugme pauza").transform.GetChild (0).renderer.enabled = true;
		GameObject.Find ("Fleka").animation.Stop ();
		GameObject.Find ("Fleka").transform.FindChild ("Gameover fleka").renderer.enabled = false;
		BlenderOnce = FridgeOnce = FanOnce = true;
		LampaDuvaljka.enabled = false;
		LampaBlender.enabled = false;
		LampaFridz.enabled = false;
		ReduceHP (0);
		PowerTimeFridge = Time.time;
		PowerTimeBlender = Time.time;
		PowerTimeDuvaljka = Time.time;
		juice = juiceOnLevel = 0;
		existingBubbles = 0;
		// New lists replace the previous wave's. objects collects every enemy this coroutine
		// creates, including tutorial enemies, the optional Orah extras and the boss.
		selected = new ArrayList ();
		// The array is rebuilt with empty slots each wave, so bubbleNumber must not be negative.
		bubbles = new GameObject[bubbleNumber];
		list = new ArrayList ();
		objects = new ArrayList ();
		play = true;
		int groupspawnedLet = 0;
		int groupspawnedShoot, groupspawnedRush, groupspawnedReg, spawnedTotal, spawnedLet, spawnedShoot, spawnedRush, spawnedReg, groupspawnedLubern, spawnedLuben, groupspawnedParadajz, spawnedParadajz;
		// groupspawnedAll counts spawns in the current group and spawnedTotal counts those of
		// finished groups, so at the top of each inner pass their sum equals i.
		int groupspawnedAll = groupspawnedShoot = groupspawnedRush = groupspawnedReg = spawnedTotal = spawnedLet = spawnedShoot = spawnedRush = spawnedReg = groupspawnedLubern = spawnedLuben = groupspawnedParadajz = spawnedParadajz = 0;
		// The first group is anchored at x = -32, and every later group starts at or to the left
		// of the one before it.
		float startPos = -32;
		float prevPos = startPos;
		int numberReg = (int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1))))*5+(int)(0.5f*(wave-1));
		int groupReg = Random.Range (3+wave/3, 4+wave/3);
		int groupRush = 0;
		int numberRush = groupRush;
		int groupShoot = 0;
		int numberShoot = groupShoot;
		int groupLet = 0;
		int numberLet = groupLet;
		int groupLuben = 0;
		int numberLuben = groupLuben;
		int groupParadajz = 0;
		int numberParadajz = groupParadajz;

		// Started by name, so it runs alongside spawning on difficulty 1, including during wave 0.
		if (difficulty == 1)
			StartCoroutine ("ShowTutorial");

		// Wave 0 skips the formulas below. It lays out a tutorial scene chosen by tutorialNumb 0
		// to 3, and any other value spawns nothing. Every layout fixes numberTotal at 1, so
		// juiceStep is 1.
		if (wave == 0) {
			if(tutorialNumb == 0){
			numberTotal = 1;
			numberReg = 1;
			juiceStep = 1.0f / numberTotal;

			// The prefab itself is moved before cloning. Instantiate without a position copies the
			// source transform, so the clone appears at (-5, 4, 0).
			Regular.transform.position = new Vector3 (-5.0f, 4.0f, 0.0f);
			GameObject newEnemy = Instantiate (Regular) as GameObject;
			objects.Add (newEnemy);

			MeshRenderer[] rendererComponents = Tutorial.transform.GetComponentsInChildren<MeshRenderer>();
			foreach( MeshRenderer component in rendererComponents ){
				component.enabled = true;
			}

			// The hint sits 2.5 units up and to the right of the enemy and is parented to it. It
			// therefore follows the enemy and is destroyed along with it.
			Tutorial.transform.position = newEnemy.transform.position + new Vector3 (2.5f, 2.5f, 0.0f);
			Tutorial.transform.parent = newEnemy.transform;
			newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);
			}

			if(tutorialNumb == 1){
				numberTotal = 1;
				numberReg = 1;
				juiceStep = 1.0f / numberTotal;

				// Positions are written both to the prefab and to the clone, so each prefab keeps
				// the last position set here.
				Regular.transform.position = new Vector3 (-0.5f, 3.0f, 0.0f);
				GameObject newEnemy = Instantiate (Regular) as GameObject;
				newEnemy.transform.position = new Vector3 (-0.5f, 3.0f, 0.0f);
				objects.Add (newEnemy);
				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);

				Regular2.transform.position = new Vector3 (-1.2f, 3.0f, -0.3f);
				newEnemy = Instantiate (Regular2) as GameObject;
				newEnemy.transform.position = new Vector3 (-1.2f, 3.0f, -0.3f);
				objects.Add (newEnemy);

				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);

				Regular.transform.position = new Vector3 (-0.0f, 4.0f, 1.0f);
				newEnemy = Instantiate (Regular) as GameObject;
				newEnemy.transform.position = new Vector3 (-0.0f, 4.0f, 1.0f);
				objects.Add (newEnemy);
				
				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);

				Regular2.transform.position = new Vector3 (-5.0f, 4.0f, 0.0f);
				newEnemy = Instantiate (Regular2) as GameObject;
				newEnemy.transform.position = new Vector3 (-5.0f, 4.0f, 0.0f);
				objects.Add (newEnemy);

				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);

				// Plays the hint animations under the object named Tutorial4, which this layout
				// uses.
				GameObject.Find("Tutorial4").transform.GetChild(0).animation.Play();
				GameObject.Find("Tutorial4").transform.GetChild(1).GetChild(0).animation.Play();
			}

			if(tutorialNumb == 2){
				numberTotal = 1;
				numberReg = 1;
				juiceStep = 1.0f / numberTotal;
				
				// No position is set after Instantiate in this layout, so each clone takes the
				// position just written to its prefab.
				Regular.transform.position = new Vector3 (-7.0f, 3.0f, 0.0f);
				GameObject newEnemy = Instantiate (Regular) as GameObject;
				objects.Add (newEnemy);

				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);
			
				Regular2.transform.position = new Vector3 (-9.0f, 4.0f, 0.0f);
				newEnemy = Instantiate (Regular2) as GameObject;
				objects.Add (newEnemy);

				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);
				
				Regular2.transform.position = new Vector3 (-5.0f, 4.0f, 0.0f);
				newEnemy = Instantiate (Regular2) as GameObject;
				objects.Add (newEnemy);
				
				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);
				
				GameObject.Find("Tutorial2").transform.GetChild(0).animation.Play();
				GameObject.Find("Tutorial2").transform.GetChild(1).GetChild(0).animation.Play();
			}
			
			if(tutorialNumb == 3){
				numberTotal = 1;
				numberReg = 1;
				juiceStep = 1.0f / numberTotal;
				
				Regular.transform.position = new Vector3 (-7.0f, 3.0f, 0.0f);
				GameObject newEnemy = Instantiate (Regular) as GameObject;
				objects.Add (newEnemy);

				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);
				
				Regular.transform.position = new Vector3 (-1.0f, 3.0f, 0.0f);
				newEnemy = Instantiate (Regular) as GameObject;
				objects.Add (newEnemy);

				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);

				Regular2.transform.position = new Vector3 (-9.0f, 4.0f, 0.0f);
				newEnemy = Instantiate (Regular2) as GameObject;
				objects.Add (newEnemy);
				
				newEnemy.GetComponent<enemy> ().Bools (false, true, false, true);
				
				GameObject.Find("Tutorial3").transform.GetChild(0).animation.Play();
				GameObject.Find("Tutorial3").transform.GetChild(1).GetChild(0).animation.Play();
			}




		}
		else{

		startPos = -32;
		prevPos = startPos;
		// The leading factor casts difficulty - 0.5 * (difficulty - 1) to int. That gives 1, 1 and
		// 2 for difficulty 1, 2 and 3, and 1 (from 1.5) above 3. Random.Range with ints excludes
		// its maximum. For example, wave 5 at difficulty 3 gives k = 2, and 2 * (6 or 7) = 12 or
		// 14 regular enemies.
		numberReg = (int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1))))*Random.Range (4+(int)(0.5f*(wave-1)), 6+(int)(0.5f*(wave-1)));
		groupReg = Random.Range (3+wave/4, 4+wave/4);
		groupRush = 0;
		numberRush = groupRush;
		groupShoot = 0;
		numberShoot = groupShoot;
		groupLet = 0;
		numberLet = groupLet;
		groupLuben = 0;
		numberLuben = groupLuben;
		groupParadajz = 0;
		numberParadajz = groupParadajz;

		// Each type only appears past its wave threshold: rushers after wave 1, shooters after 3,
		// Lubenica after 5, Paradajz after 7 and Letac after 11. Below its threshold a type's
		// count stays 0, so its selection band has zero width.
		if (wave > 1) {
			// Example: wave 5 at difficulty 1 gives 1 * 2 + 4 / 4 = 3 rushers.
			numberRush =(int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1))))*2+(wave-1)/4;
			groupRush = Random.Range ((1 + wave / 4), 2 + wave / 4);
		}

		if (wave > 3) {
			numberShoot = (int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1)))) * 1 + (wave - 1) / 5;
			groupShoot = Random.Range ((1 + wave / 5), 2 + wave / 5);
		}

		if (wave > 11) {
			numberLet = (int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1)))) * 1 + (wave - 1) / 4;
			groupLet = Random.Range ((1 + wave / 4), 2 + wave / 4);
		}

		if (wave > 7) {
			// Example: wave 9 at difficulty 3 gives 2 * 2 + 8 / 4 = 6 Paradajz.
			numberParadajz = (int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1)))) * 2 + (wave - 1) / 4;
			groupParadajz = Random.Range ((2 + wave / 2), 4 + wave / 2);
		}

		if (wave > 5) {
			numberLuben = (int)(difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1)))) * 2 + (wave - 1) / 5;
			groupLuben = Random.Range ((1 + wave / 5), 2 + wave / 5);
		}

		numberTotal = numberReg + numberRush + numberShoot + numberLet + numberLuben + numberParadajz;
		int groupAll=groupReg+groupRush+groupShoot+groupLet+groupLuben+groupParadajz;
			// Group size uses integer math: D = numberTotal * (2 on difficulty 1, else 1) / (2 +
			// (difficulty if below 3, else 1) + wave / 25). Random.Range(D - 2, D) + 2 yields D or
			// D + 1, and the clamp only lifts it to at least 3, since the 5 + D ceiling is never
			// reached. Example: 10 enemies at difficulty 2, wave 5 gives D = 10 / 4 = 2, so 2 or
			// 3, clamped to 3. The floor of 3 also keeps the division after each group from
			// dividing by zero.
			groupAll = Mathf.Clamp (Random.Range(numberTotal * (difficulty == 1 ? 2 : 1) / (2 + (difficulty < 3 ? difficulty : 1) + wave/25)-2, numberTotal * (difficulty == 1 ? 2 : 1) / (2 + (difficulty < 3 ? difficulty : 1) + wave/25)) +2,3, 5+numberTotal * (difficulty == 1 ? 2 : 1) / (2 + (difficulty < 3 ? difficulty : 1) + wave/25));

		// The reciprocal of the enemy count, so numberTotal steps add up to 1.
		juiceStep = 1.0f / numberTotal;
		float groupPos = 0;

		// The outer loop builds one group per pass and the inner loop adds enemies to it. Every
		// branch below advances both i and j. The inner loop also stops when the wave total is
		// reached, so the last group can be short.
		for (int i=0; i<numberTotal;) {
			// groupPos anchors this group. prevPos does not change inside the inner loop, so the
			// two are equal while the group spawns.
			groupPos = prevPos;
			for (int j = 0; j < groupAll && i < numberTotal; ) {
			
				// Picks a slot in 1..remaining. The else-if chain below splits that range into
				// consecutive bands, one per enemy type, each as wide as what is left of that
				// type. So types with more left to spawn are more likely to be picked.
				int spawn = Random.Range (1, numberTotal - spawnedTotal - groupspawnedAll + 1);
					
					// Regular band. groupspawnedReg is never reset between groups, so its width is
					// numberReg minus the regulars already placed this wave.
					if (spawn <= numberReg - groupspawnedReg - spawnedReg){
					// Random.Range(0, 10) > 5 holds for 6 to 9, so 40% of regulars use Regular and
					// 60% use Regular2.
					if(Random.Range(0,10)>5){
						if(wave > 9 || difficulty > 1){
							// From wave 10, or above difficulty 1, an Orah may be added beside the
							// regular. The chance is (3 + wave / 5) in 10, capped at 8: for
							// example 50% at wave 10 and 80% from wave 25. This extra enemy is not
							// counted in i, j, spawnedNumber or numberTotal.
							if(Random.Range(0,10)<Mathf.Clamp(3+wave/5, 0, 8)){
						if(difficulty > 3 && wave > 20){
							// Above difficulty 3 after wave 20, one of four materials is picked
							// (Random.Range(1, 5) gives 1 to 4) and written to the prefab's
							// renderer before cloning. The clone carries that material, and the
							// prefab keeps it for later clones.
							switch(Random.Range(1,5)){
								case 1:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									break;
							}}
							Orah.transform.position = new Vector3 (prevPos - Random.Range(-1.4f, 1.7f), 4.0f, Random.Range (-2.0f, -2.0f));
							GameObject newEnemy = Instantiate (Orah) as GameObject;
							// x is prevPos moved between 2 right and 4 left, then clamped to
							// within 8 - difficulty of groupPos. At difficulty 3 the window is ±5
							// and never binds; from difficulty 5 it trims the left side.
							// Random.Range(-2, -2) always returns -2, so Orah sits at z = -2.
							newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2f, 4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-2.0f, -2.0f)); 
							objects.Add (newEnemy);
							}
						}

						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
								case 1:
									Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									break;
							}}
						GameObject newEnemy2 = Instantiate (Regular) as GameObject;
						// Regulars spread in depth between z = -1.7 and 1.7.
						newEnemy2.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2f, 4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.7f, 1.7f));
						objects.Add (newEnemy2);
					}
						else{
						// The same optional Orah as in the Regular case, followed by a Regular2
						// instead of a Regular.
						if(wave > 9 || difficulty > 1){
							if(Random.Range(0,10)<Mathf.Clamp(3+wave/5, 0, 8)){
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
								case 1:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									break;
							}}
							Orah.transform.position = new Vector3 (prevPos - Random.Range(-1.4f, 1.7f), 4.0f, Random.Range (-2.0f, -2.0f));
							GameObject newEnemy = Instantiate (Orah) as GameObject;
							newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2f, 4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-2.0f, -2.0f)); 
							objects.Add (newEnemy);
							}
						}
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
								case 1:
									Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									break;
							}}
						GameObject newEnemy2 = Instantiate (Regular2) as GameObject;
						newEnemy2.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2f, 4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.7f, 1.7f));
						objects.Add (newEnemy2);

					}
						// Advancing i and j together with the type counter keeps the band widths
						// summing to the remaining total.
						spawnedNumber++;
						j++;
						i++;
						groupspawnedReg++;
					}
					else if (spawn > numberReg - groupspawnedReg - spawnedReg && spawn <= numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush){
						float posit = Random.Range (10.4f, 7.7f);
					// Before wave 3, or 40% of the time after it, a Rusher is placed between 2
					// right and 4 left of the group.
					if(Random.Range(0,10)>5 || wave < 3){
						posit = Random.Range (-2.0f, 4.0f);
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
								case 1:
									Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									break;
							}}
						GameObject newEnemy = Instantiate (Rusher) as GameObject;
						newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos - posit, groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.7f, 1.7f));
						objects.Add (newEnemy);
					
					}else {
						// Otherwise a Rusher2 is aimed about 20.5 units left. The clamp always
						// pulls it to the group's left edge, groupPos - 8 + difficulty, for
						// example groupPos - 6 at difficulty 2.
						posit = Random.Range (20.4f, 20.7f);
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
								case 1:
									Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									;break;
							}}
						GameObject newEnemy2 = Instantiate (Rusher2) as GameObject;
						newEnemy2.transform.position = new Vector3 (Mathf.Clamp(prevPos - posit, groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.7f, 1.7f));
						objects.Add (newEnemy2);
					}
						spawnedNumber++;
						i++;
						j++;
						groupspawnedRush++;
					}
					else if (spawn > numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush && spawn <= numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush + (numberShoot- groupspawnedShoot) - spawnedShoot){
					
					if(difficulty > 3 && wave > 20){
						switch(Random.Range(1,5)){
						case 1:
							// In the Shooter prefab the recolored renderer is under child 1, not
							// child 0 as in the Regular, Orah, Rusher and Lubenica prefabs.
							Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke1;
							break;
						case 2:
							Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke2;
							break;
						case 3:
							Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke3;
							break;
						case 4:
							Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke4;
							break;
						}}
					GameObject newEnemy = Instantiate (Shooter) as GameObject;
					newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2.0f, 4.0f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.7f, 1.7f));
					objects.Add (newEnemy);
					spawnedNumber++;
					groupspawnedShoot++;
					i++;
					j++;
					}
					else if (spawn > numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush + (numberShoot- groupspawnedShoot) - spawnedShoot && spawn <= numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush + (numberShoot- groupspawnedShoot) - spawnedShoot + (numberLet- groupspawnedLet) - spawnedLet){
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
						case 1:
							Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = vocke1;
							break;
						case 2:
							Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = vocke2;
							break;
						case 3:
							Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = vocke3;
							break;
						case 4:
							Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = vocke4;
							break;
						}}
						GameObject newEnemy = Instantiate (Letac) as GameObject;
						// Letac spawns at y = 7, above the y = 4 used by the other types.
						newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2f, 4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 7.0f, Random.Range (-1.7f, 1.7f));
						objects.Add (newEnemy);
						spawnedNumber++;
						groupspawnedLet++;
						i++;
						j++;
					}
					else if (spawn > numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush + (numberShoot- groupspawnedShoot) - spawnedShoot + (numberLet- groupspawnedLet) - spawnedLet && spawn <= numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush + (numberShoot- groupspawnedShoot) - spawnedShoot + (numberLet- groupspawnedLet) - spawnedLet + (numberLuben- groupspawnedLubern) - spawnedLuben){
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
								case 1:
									Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke1;
									break;
								case 2:
									Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke2;
									break;
								case 3:
									Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke3;
									break;
								case 4:
									Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = vocke4;
									break;
							}}
						GameObject newEnemy = Instantiate (Lubenica) as GameObject;
						newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos - Random.Range(-2f, 4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.7f, 1.7f));
						objects.Add (newEnemy);
						spawnedNumber++;
						groupspawnedLubern++;
						i++;
						j++;
					}
					else if (spawn > numberReg - groupspawnedReg - spawnedReg + (numberRush- groupspawnedRush) - spawnedRush + (numberShoot- groupspawnedShoot) - spawnedShoot + (numberLet- groupspawnedLet) - spawnedLet){
						if(difficulty > 3 && wave > 20){
							switch(Random.Range(1,5)){
						case 1:
							
							Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke1;
							break;
						case 2:
						
							Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke2;
							break;
						case 3:
							
							Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke3;
							break;
						case 4:
							
							Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = vocke4;
							break;
						}}
					GameObject newEnemy = Instantiate (Paradajz) as GameObject;
					// Random.Range(-10, -5) is the int overload and gives -10 to -6. Subtracting a
					// float in ±4 makes the offset span -14 to -2, which is then clamped to the
					// group window; at difficulty 2, anything left of groupPos - 6 lands on that
					// edge. z is fixed at -1.9.
					newEnemy.transform.position = new Vector3 (Mathf.Clamp(prevPos + Random.Range(-10, -5) - Random.Range(-4f,4f), groupPos - 8.0f + difficulty, groupPos + 8.0f - difficulty), 4.0f, Random.Range (-1.9f, -1.9f));
					objects.Add (newEnemy);
					spawnedNumber++;
					groupspawnedParadajz++;
					i++;
					j++;
				}
				
				// Shrinks the next draw's range by one, matching the one counted enemy just
				// placed.
				groupspawnedAll++;
				
				// WaitForSeconds resumes no earlier than the next frame. These waits of a few
				// milliseconds (0.0031 s plus wave / 10000, e.g. 0.0051 s at wave 20) therefore
				// spread spawns across frames.
				yield return new WaitForSeconds(0.0031f+wave/10000.0f);
				}
		// Folds the finished group into the wave totals before the next group's draws.
		spawnedTotal+=groupspawnedAll;
		spawnedReg+=groupspawnedReg;
		spawnedRush+=groupspawnedRush;
		spawnedShoot+=groupspawnedShoot;
		spawnedLet+=groupspawnedLet;
		spawnedLuben+=groupspawnedLubern;
		spawnedParadajz+=groupspawnedParadajz;
		prevPos = groupPos;
		// The next group starts left of this one by the integer numberTotal / groupAll times a
		// random value from 1.2 to 2.1 - (m - 1) / 2. Here m is the uncast difficulty factor: 1,
		// 1.5, 2 or 1.5. Example: 12 enemies in groups of 3 at difficulty 1 shift 4 * (1.2 to 2.1)
		// = 4.8 to 8.4 units left. When groupAll exceeds numberTotal the shift is 0.
		prevPos -= (numberTotal / groupAll) * Random.Range (1.2f, 2.1f - ((difficulty > 3 ? 1.5f : ((difficulty - 0.5f * (difficulty - 1)))) - 1f) / 2f);
		// Starts the next group's count at zero now that it has been added to spawnedTotal.
		groupspawnedAll = 0;
		spawnedShoot = spawnedRush = spawnedParadajz = spawnedLet = spawnedReg = spawnedLuben = 0;
		}
		// At wave 100 a Boss is added after all groups at x = -35, and both numberTotal and
		// spawnedNumber include it.
		if (wave == 100) {
			GameObject newEnemy = Instantiate (Boss) as GameObject;
			newEnemy.transform.position = new Vector3(-35.0f, 5.0f, 1.9f);
			objects.Add (newEnemy);
			spawnedNumber++;
			numberTotal++;
		}

	}
		// Cleared only after every group and any boss have been placed, so spawning stays true for
		// as long as this coroutine runs.
		spawning = false;
		}

	/// <summary>
	/// Maps a purchase result string to a point reward. The comparison is exact and case-sensitive,
	/// and "Error" or any other text leaves points unchanged.
	/// </summary>
	void UnlockInAppInGame(string text){
		if (text == "Error") {
			
		} else if (text == "Novac5000") {
			points+=5000;
		}else if (text == "Novac10000") {
			points+=10000;
		}else if (text == "Novac20000") {
			points+=20000;
		}else return;
	}
	void OneLess(){}
}
