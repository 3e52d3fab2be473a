/*
 * Runs the whole per-frame flow of a wave-based level as a state machine spread over frames. It
 * branches on gameOver, on Time.timeScale (0 means paused), on showWin (the between-wave upgrade
 * screen) and on confirmPassedLevel (the level-passed panel). Buttons all follow one pattern: a
 * raycast helper returns the name of the object hit on press, the name is kept in ClickedOn, and
 * the action fires on release only when it names a button. During play the code regenerates life,
 * ends a wave when no enemies remain, drives bubble grab and throw, the circle gesture and the
 * fridge, fan and blender powers. Stats, coins, the wave per difficulty and the '|'-joined
 * achievement strings are written to PlayerPrefs before each load of FirstScene or quit.
 */
using UnityEngine;
using System.Collections;

public partial class script : MonoBehaviour
{
	/// <summary>
	/// Unity calls this once per frame, and the order of the branches matters. Touch and
	/// orientation are sampled first, then the level-passed panel. The gameOver == 1 branch returns
	/// early, so nothing else moves behind the game-over screen. The gameOver == 2 branch performs
	/// a one-shot reset. Only after that do pause, upgrade and play logic run. These branches read
	/// fields that earlier frames set, such as ClickedOn, SyncTime, showWin and hideWin.
	/// </summary>
	void Update()
	{ 
		// The first touch's delta is stored only while the finger is not Ended or Stationary.
		// deltaVAl therefore keeps the last movement after the finger stops or lifts, and the
		// throw on release uses that value as the bubble's velocity. Began and Canceled phases
		// also pass this test.
		if (Input.touchCount > 0 && Input.touches[0].phase != TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Stationary)
		{
			deltaVAl = Input.touches[0].deltaPosition;
		}

		// Follows whichever landscape side the device reports. Any other reading, such as portrait
		// or face-up, leaves the current screen orientation as it is.
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.Landscape;
		}
		else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}


		// Each blender sound's volume follows the camera rig's x as x / 8 + 2, so x = -8 gives 1
		// and x = -12 gives 0.5. While the upgrade screen is open the rig is panned toward
		// cameraDj, so this volume changes every frame during that pan.
		blen1sound.audio.volume = Mejn.transform.position.x / 8f + 2f;
		blen2sound.audio.volume = Mejn.transform.position.x / 8f + 2f;
		blen3sound.audio.volume = Mejn.transform.position.x / 8f + 2f;

		// The level-passed panel is set once wave 21 is reached on difficulty 1 to 3, in the
		// showWin branch below. It is checked before gameOver and does not return, so the rest of
		// the frame keeps running underneath it until Okay is released.
		if (confirmPassedLevel)
		{
			// Slides the panel toward local x 0 by at most 2 units per frame, keeping its y and z.
			PassedLevel.transform.localPosition = Vector3.MoveTowards(PassedLevel.transform.localPosition, new Vector3(0f, PassedLevel.transform.localPosition.y, PassedLevel.transform.localPosition.z), 2f);
			if (Input.GetMouseButtonDown(0))
			{
				// The press half of the button pattern. The hit name is stored in ClickedOn even
				// when it is not Okay, but only Okay gets the pressed animation.
				string pressed = this.RaycastFunctGameOver(Input.mousePosition);
				this.ClickedOn = pressed;
				if (pressed == "Okay")
				{
					this.AnimateButtonEnd(GameObject.Find(this.ClickedOn), 1);
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				// Every release restarts the spawn-check timer, so the once-per-second enemy count
				// during play waits a full second after a tap.
				SyncTime = Time.time;
				// Any remembered press gets the release animation. The level ends only if the
				// release raycast also lands on Okay.
				if (this.ClickedOn != string.Empty)
				{
					this.AnimateButtonEnd(GameObject.Find(this.ClickedOn), 2);
					string released = this.RaycastFunctGameOver(Input.mousePosition);
					if (released == "Okay")
					{

						if (Loading.soundOn)
						{
							GameObject.Find("klik").audio.Play();
						}

						// Finishing the level puts this difficulty's wave counter back to 1 and
						// clears both screen flags before everything is saved.
						wave = 1;
						showWin = false;
						confirmPassedLevel = false;
						// The key is the difficulty number followed by "wave", because int +
						// string concatenation builds it. Difficulty 2, for example, writes
						// "2wave".
						PlayerPrefs.SetInt(difficulty + "wave", wave);	
						// Each unlock flag for the next mode is set to 1 unless it already holds
						// 2, so a stored 2 is never lowered. Difficulty 1 sets "unlockedMedim", 2
						// sets "unlockedHard" and 3 sets "unlockedEndless".
						if (difficulty == 1 && PlayerPrefs.GetInt("unlockedMedim") != 2)
						{
							PlayerPrefs.SetInt("unlockedMedim", 1);
						}
						
						if (difficulty == 2 && PlayerPrefs.GetInt("unlockedHard") != 2)
						{
							PlayerPrefs.SetInt("unlockedHard", 1);
						}

						if (difficulty == 3 && PlayerPrefs.GetInt("unlockedEndless") != 2)
						{
							PlayerPrefs.SetInt("unlockedEndless", 1);
						}
						// Stores the next difficulty as the current one; finishing difficulty 3
						// stores 4.
						PlayerPrefs.SetInt("difficulty", difficulty + 1);

						
						// Serializes the achievement counters and their sync flags as
						// '|'-separated strings. The loop writes every entry except the last with
						// a trailing '|', then index 9 is appended without one. With a ten-entry
						// array this gives ten fields, such as "1|0|3|0|0|0|0|0|0|1", plus a
						// matching string of "1" and "0" sync flags. The same block appears before
						// every other scene change and quit below.
						string achievementsText = string.Empty;
						string syncText = string.Empty;
						for (int i = 0; i < Loading.achievements.Length - 1; i++)
						{
							achievementsText = achievementsText + Loading.achievements[i].ToString() + "|";
							syncText = syncText + (Loading.syncAchivements[i] ? "1" : "0") + "|";
						}
						achievementsText += Loading.achievements[9].ToString();
						syncText += (Loading.syncAchivements[9] ? "1" : "0");
						PlayerPrefs.SetString("achievements", achievementsText);
						PlayerPrefs.SetString("syncAchivements", syncText);


						// Upgrade stats, coins and life are written so they persist.
						// PlayerPrefs.Save flushes them to disk before the scene load.
						PlayerPrefs.SetFloat("FanTime", FanTime);
						PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
						PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
						PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
						PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
						PlayerPrefs.SetInt("points", points);
						PlayerPrefs.SetFloat("Maxlife", Maxlife);
						PlayerPrefs.SetFloat("life", life);
						PlayerPrefs.SetFloat("regen", regen);
						PlayerPrefs.Save();
						Application.LoadLevel("FirstScene");
						
					}
				}
			}
		}
		// The game-over state is entered when life reaches 0 during play. The block ends with a
		// return, so while it is shown there is no regeneration, spawn check, camera movement or
		// upgrade handling.
		if (gameOver == 1)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// Life is restored to the value snapshotted at the last wave start before saving,
				// so the stored life is not the 0 the player died with.
				life = startlife;
				if (Loading.soundOn)
				{
					GameObject.Find("klik").audio.Play();
				}

				string achievementsText = string.Empty;
				string syncText = string.Empty;
				for (int j = 0; j < Loading.achievements.Length - 1; j++)
				{
					achievementsText = achievementsText + Loading.achievements[j].ToString() + "|";
					syncText = syncText + (Loading.syncAchivements[j] ? "1" : "0") + "|";
				}
				achievementsText += Loading.achievements[9].ToString();
				syncText += (Loading.syncAchivements[9] ? "1" : "0");
				PlayerPrefs.SetString("achievements", achievementsText);
				PlayerPrefs.SetString("syncAchivements", syncText);

				PlayerPrefs.SetFloat("FanTime", FanTime);
				PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
				PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
				PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
				PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
				PlayerPrefs.SetInt("points", points);
				PlayerPrefs.SetFloat("Maxlife", Maxlife);
				PlayerPrefs.SetFloat("life", life);
				PlayerPrefs.SetInt(difficulty + "wave", wave);
				PlayerPrefs.SetFloat("regen", regen);
				PlayerPrefs.Save();

				Application.LoadLevel("FirstScene");
			}


			// Lowers the game-over menu toward y 7 by at most 1 unit per frame.
			menuGameOver.position = new Vector3(menuGameOver.position.x, Mathf.MoveTowards(menuGameOver.position.y, 7f, 1f), menuGameOver.position.z);
			if (Input.GetMouseButtonDown(0))
			{
				string pressed = this.RaycastFunctGameOver(Input.mousePosition);
				this.ClickedOn = pressed;
				// Only the two game-over buttons get the pressed animation, although any hit name
				// is kept in ClickedOn.
				if (pressed == "OverReplay")
				{
					this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
				}
				if (pressed == "OverMainMenu")
				{
					this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
				}
			}
			// Unlike the Okay handler above, the release animation here runs only when a press was
			// remembered.
			if (Input.GetMouseButtonUp(0) && this.ClickedOn != string.Empty)
			{
				this.AnimateButton(GameObject.Find(this.ClickedOn), 2);
				string released = this.RaycastFunctGameOver(Input.mousePosition);
				if (released == "OverReplay")
				{
					if (Loading.soundOn)
					{
						GameObject.Find("klik").audio.Play();
					}
					// Replay does no reset work itself. It sets state 2, and the next frame's
					// gameOver == 2 branch performs the reset once.
					gameOver = 2;
				}
				if (released == "OverMainMenu")
				{
					// Main menu from game over restores life to startlife. Coins were already cut
					// at death, so they are saved as they stand.
					life = startlife;
					if (Loading.soundOn)
					{
						GameObject.Find("klik").audio.Play();
					}

					string achievementsText = string.Empty;
					string syncText = string.Empty;
					for (int k = 0; k < Loading.achievements.Length - 1; k++)
					{
						achievementsText = achievementsText + Loading.achievements[k].ToString() + "|";
						syncText = syncText + (Loading.syncAchivements[k] ? "1" : "0") + "|";
					}
					achievementsText += Loading.achievements[9].ToString();
					syncText += (Loading.syncAchivements[9] ? "1" : "0");
					PlayerPrefs.SetString("achievements", achievementsText);
					PlayerPrefs.SetString("syncAchivements", syncText);

					PlayerPrefs.SetFloat("FanTime", FanTime);
					PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
					PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
					PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
					PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
					PlayerPrefs.SetInt("points", points);
					PlayerPrefs.SetFloat("Maxlife", Maxlife);
					PlayerPrefs.SetFloat("life", life);
					PlayerPrefs.SetInt(difficulty + "wave", wave);
					PlayerPrefs.SetFloat("regen", regen);
					PlayerPrefs.Save();
					Application.LoadLevel("FirstScene");
				}
			}
			// Ends the frame here, so play and menu code below stay frozen behind the game-over
			// screen.
			return;
		}
		else
		{
			// A one-shot reset after Replay. It parks the game-over menu at y 30, destroys every
			// enemy and bubble, rebuilds empty containers and restores life. It then sets gameOver
			// back to 0, so the reset never repeats.
			if (gameOver == 2)
			{
				menuGameOver.position = new Vector3(menuGameOver.position.x, 30f, menuGameOver.position.z);
				// A value of -1 keeps the camera-follow scan, which needs existingBubbles above 0,
				// away from the emptied bubble array.
				existingBubbles = -1;
				
				foreach (GameObject enemyObject in this.objects)
				{
					Destroy(enemyObject);
				}
				// The new bubble array is sized by the current bubbleNumber, so bubble slots
				// bought earlier carry over into the replay.
				this.objects = new ArrayList();
				foreach (GameObject bubbleObject in this.bubbles)
				{
					Destroy(bubbleObject);
				}
				this.bubbles = new GameObject[this.bubbleNumber];
				life = startlife;
				// The health bar's x scale is life / Maxlife clamped to 0..1, so 30 of 60 gives
				// 0.5.
				HealthBar.localScale = new Vector3(Mathf.Clamp01(life / Maxlife), 1, 1);
				gameOver = 0;
				// Stops the Fleka animation and hides the "Gameover fleka" child that the death
				// branch set going.
				GameObject.Find("Fleka").animation.Stop();


				GameObject.Find("Fleka").transform.FindChild("Gameover fleka").renderer.enabled=false;
				
				// showWin = true reopens the between-wave upgrade screen, so the replayed wave
				// starts only after Continue.
				showWin = true;
				ReduceHP(0f);
				// Shuts every power down: the fridge and fan coroutines stop, the fan flag clears,
				// the table LED hides, and the KlimaDuva animation, Ventilator, Fridge and their
				// sounds stop. The same shutdown sequence runs on pause Replay, on Continue and at
				// wave end.
				base.StopCoroutine("FireFridge");
				base.StopCoroutine("FireFan");
				FanOn = false;
				GameObject.Find("ledNaStolu").renderer.enabled = false;
				// Setting Ledd's alpha to 0 hides it and keeps its color. The death branch reads
				// this alpha when it notifies enemies.
				this.Ledd.color = new Color(this.Ledd.color.r, this.Ledd.color.g, this.Ledd.color.b, 0f);
				GameObject.Find("duvaljka").animation.Stop("KlimaDuva");
				this.Ventilator.Stop();
				GameObject.Find("blow").audio.Stop();
				this.Fridge.Stop();
				GameObject.Find("freeze").audio.Stop();
				this.FridgeOn = false;
				GameObject.Find("WaveTextJagoda").GetComponent<TextMesh>().text = wave.ToString();
				// Except on wave 1 of difficulty 1, "Zatamni" plays forward from time 0 and the
				// frame returns. On wave 1 of difficulty 1 the frame also ends here, because all
				// remaining code sits in the else branch.
				if (wave != 1 || difficulty != 1)
				{
					GameObject.Find("PravaPozadina2").animation["Zatamni"].time = 0f;
					GameObject.Find("PravaPozadina2").animation["Zatamni"].speed = 1f;
					GameObject.Find("PravaPozadina2").animation.Play("Zatamni");
					return;
				}
			}
			else
			{
				// A time scale of 0 is the pause state. Back or the pause button sets it during
				// play; Resume, Replay, Main menu and Back here set it to 1 again.
				if (Time.timeScale == 0f)
				{
					// Lowers the pause menu toward y 7 at 1 unit per frame. Outside pause it rises
					// toward y 30.
					menuPause.position = new Vector3(menuPause.position.x, Mathf.MoveTowards(menuPause.position.y, 7f, 1f), menuPause.position.z);

					if (Input.GetKeyUp(KeyCode.Escape))
					{
						// Back from pause rolls coins back to startPoints, the snapshot taken at
						// the last Continue, so coins earned in the unfinished wave are not saved.
						points = startPoints;

						string achievementsText = string.Empty;
						string syncText = string.Empty;
						for (int l = 0; l < Loading.achievements.Length - 1; l++)
						{
							achievementsText = achievementsText + Loading.achievements[l].ToString() + "|";
							syncText = syncText + (Loading.syncAchivements[l] ? "1" : "0") + "|";
						}
						achievementsText += Loading.achievements[9].ToString();
						syncText += (Loading.syncAchivements[9] ? "1" : "0");
						PlayerPrefs.SetString("achievements", achievementsText);
						PlayerPrefs.SetString("syncAchivements", syncText);

						
						// The pause menu goes to a fixed y, and the time scale is restored before
						// leaving. Time.timeScale is global, so the next scene would otherwise
						// start frozen.
						menuPause.position = new Vector3(menuPause.position.x, 22.02493f, menuPause.position.z);
						Time.timeScale = 1f;

						PlayerPrefs.SetFloat("FanTime", FanTime);
						PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
						PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
						PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
						PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
						PlayerPrefs.SetInt("points", points);
						PlayerPrefs.SetFloat("Maxlife", Maxlife);
						PlayerPrefs.SetFloat("life", life);
						PlayerPrefs.SetInt(difficulty + "wave", wave);
						PlayerPrefs.SetFloat("regen", regen);
						Application.LoadLevel("FirstScene");
						PlayerPrefs.Save();
					}
					// Pause input uses RaycastFunct. The music and sound toggles get no pressed
					// animation. The sound toggle's click plays on press only while sound is off,
					// which is the press that will turn sound back on.
					if (Input.GetMouseButtonDown(0))
					{

						string pressed = this.RaycastFunct(Input.mousePosition);
						if (pressed == "PauseResume")
						{
							this.ClickedOn = pressed;
							this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
						}
						if (pressed == "PauseQuit")
						{
							this.ClickedOn = pressed;
							this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
						}
						if (pressed == "PauseReplay")
						{
							this.ClickedOn = pressed;
							this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
						}
						if (pressed == "PauseMainMenu")
						{
							this.ClickedOn = pressed;
							this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
						}
						if (pressed == "buttonMusic")
						{
							this.ClickedOn = pressed;
							if (Loading.soundOn)
							{
								GameObject.Find("klik").audio.Play();
							}
						}

						if (pressed == "buttonSound")
						{
							this.ClickedOn = pressed;
							if (!Loading.soundOn)
							{
								GameObject.Find("klik").audio.Play();
							}
						}
					}
					else
					{
						// Because this is an else, a press and a release in the same frame are not
						// both handled; the release waits for a frame without a press.
						if (Input.GetMouseButtonUp(0) && this.ClickedOn != string.Empty)
						{
							// The toggles had no pressed animation, so they are also excluded from
							// the release animation.
							if (this.ClickedOn != "buttonSound" && this.ClickedOn != "buttonMusic")
							{
								this.AnimateButton(GameObject.Find(this.ClickedOn), 2);
							}
							string released = this.RaycastFunct(Input.mousePosition);
							if (released == "PauseResume")
							{
								if (Loading.soundOn)
								{
									GameObject.Find("klik").audio.Play();
								}
								Time.timeScale = 1f;
							}
							if (released == "buttonMusic")
							{
								// One release flips three things together: the "music no" overlay,
								// the static musicOn flag and its stored preference.
								GameObject.Find("Meni prvi music no").renderer.enabled = !GameObject.Find("Meni prvi music no").renderer.enabled;
								Loading.musicOn = !Loading.musicOn;
								PlayerPrefs.SetInt("musicOn", Loading.musicOn ? 1 : 0);

								// Turning music on restarts both clone tracks from the beginning,
								// the first at full volume and the second at volume 0. Turning it
								// off stops both.
								if (Loading.musicOn)
								{
									GameObject.Find("GameplayMusic(Clone)").audio.volume = 1;
									GameObject.Find("GameplayMusic2(Clone)").audio.volume = 0;
									GameObject.Find("GameplayMusic(Clone)").audio.Play();
									GameObject.Find("GameplayMusic2(Clone)").audio.Play();
								}
								else
								{
									GameObject.Find("GameplayMusic2(Clone)").audio.Stop();
									GameObject.Find("GameplayMusic(Clone)").audio.Stop();
								}
							}
							if (released == "buttonSound")
							{
								// Turning sound off also stops the three blender loops. Turning it
								// on does not restart them; blen1sound is played again on Continue
								// or when the upgrade screen is skipped.
								Loading.soundOn = !Loading.soundOn;
								
								if (!Loading.soundOn)
								{
									blen1sound.audio.Stop();
									blen2sound.audio.Stop();
									blen3sound.audio.Stop();
								}

								ReduceHP(0f);
								GameObject.Find("Meni prvi soundd no").renderer.enabled = !GameObject.Find("Meni prvi soundd no").renderer.enabled;
								PlayerPrefs.SetInt("soundOn", Loading.soundOn ? 1 : 0);
							}
							// Quit saves the same data as the main-menu path, with coins rolled
							// back to startPoints, then calls Application.Quit.
							if (released == "PauseQuit")
							{
								if (Loading.soundOn)
								{
									GameObject.Find("klik").audio.Play();
								}
								points = startPoints;

								PlayerPrefs.SetFloat("FanTime", FanTime);
								PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
								PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
								PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
								PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
								PlayerPrefs.SetInt("points", points);
								PlayerPrefs.SetFloat("Maxlife", Maxlife);
								PlayerPrefs.SetFloat("life", life);
								PlayerPrefs.SetInt(difficulty + "wave", wave);
								PlayerPrefs.SetFloat("regen", regen);

								string achievementsText = string.Empty;
								string syncText = string.Empty;
								for (int o = 0; o < Loading.achievements.Length - 1; o++)
								{
									achievementsText = achievementsText + Loading.achievements[o].ToString() + "|";
									syncText = syncText + (Loading.syncAchivements[o] ? "1" : "0") + "|";
								}
								achievementsText += Loading.achievements[9].ToString();
								syncText += (Loading.syncAchivements[9] ? "1" : "0");
								PlayerPrefs.SetString("achievements", achievementsText);
								PlayerPrefs.SetString("syncAchivements", syncText);

								PlayerPrefs.Save();
								Application.Quit();
							}
							// Replay from pause restarts the current wave. replay = true makes the
							// next wave end skip its wave++ once. The branch clears enemies and
							// bubbles and stops Spawn and both power coroutines. It then restores
							// life and coins to the wave-start snapshots, reopens the upgrade
							// screen and unpauses.
							if (released == "PauseReplay")
							{
								replay = true;
					
								if (Loading.soundOn)
								{
									GameObject.Find("klik").audio.Play();
								}

								points = startPoints;
								existingBubbles = -1;

								foreach (GameObject enemyObject in this.objects)
								{
									Destroy(enemyObject);
								}
								this.objects = new ArrayList();
								foreach (GameObject bubbleObject in this.bubbles)
								{
									Destroy(bubbleObject);
								}
								this.bubbles = new GameObject[this.bubbleNumber];
								GameObject.Find("Fleka").animation.Stop();
								GameObject.Find("Fleka").transform.FindChild("Gameover fleka").renderer.enabled=false;
								
								showWin = true;
								GameObject.Find("WaveTextJagoda").GetComponent<TextMesh>().text = wave.ToString();
								base.StopCoroutine("FireFridge");
								base.StopCoroutine("Spawn");
								base.StopCoroutine("FireFan");
								FanOn = false;
								GameObject.Find("ledNaStolu").renderer.enabled = false;
								this.Ledd.color = new Color(this.Ledd.color.r, this.Ledd.color.g, this.Ledd.color.b, 0f);
								GameObject.Find("duvaljka").animation.Stop("KlimaDuva");
								this.Ventilator.Stop();
								GameObject.Find("blow").audio.Stop();
								this.Fridge.Stop();
								GameObject.Find("freeze").audio.Stop();
								this.FridgeOn = false;
								// Plays "Zatamni" forward from 0, as a wave end does; Continue
								// later plays it backward.
								GameObject.Find("PravaPozadina2").animation["Zatamni"].time = 0f;
								GameObject.Find("PravaPozadina2").animation["Zatamni"].speed = 1f;
								GameObject.Find("PravaPozadina2").animation.Play("Zatamni");
								life = startlife;
								ReduceHP(0f);
								HealthBar.localScale = new Vector3(Mathf.Clamp01(life / Maxlife), 1, 1);
								points = startPoints;
								Time.timeScale = 1f;
							}
							// Main menu from pause unpauses, rolls coins back to startPoints, then
							// saves and loads FirstScene.
							if (released == "PauseMainMenu")
							{
								if (Loading.soundOn)
								{
									GameObject.Find("klik").audio.Play();
								}
								menuPause.position = new Vector3(menuPause.position.x, 22.02493f, menuPause.position.z);
								Time.timeScale = 1f;
								points = startPoints;


								string achievementsText = string.Empty;
								string syncText = string.Empty;
								for (int p = 0; p < Loading.achievements.Length - 1; p++)
								{
									achievementsText = achievementsText + Loading.achievements[p].ToString() + "|";
									syncText = syncText + (Loading.syncAchivements[p] ? "1" : "0") + "|";
								}
								achievementsText += Loading.achievements[9].ToString();
								syncText += (Loading.syncAchivements[9] ? "1" : "0");
								PlayerPrefs.SetString("achievements", achievementsText);
								PlayerPrefs.SetString("syncAchivements", syncText);


								PlayerPrefs.SetFloat("FanTime", FanTime);
								PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
								PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
								PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
								PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
								PlayerPrefs.SetInt("points", points);
								PlayerPrefs.SetFloat("Maxlife", Maxlife);
								PlayerPrefs.SetFloat("life", life);
								PlayerPrefs.SetInt(difficulty + "wave", wave);
								PlayerPrefs.SetFloat("regen", regen);
								PlayerPrefs.Save();
								Application.LoadLevel("FirstScene");
							}
						}
					}
				}
				else
				{
					// When not paused, the pause menu rises toward y 30 at 1 unit per frame and
					// the juice object spins 60 degrees per second about its local z.
					menuPause.position = new Vector3(menuPause.position.x, Mathf.MoveTowards(menuPause.position.y, 30, 1f), menuPause.position.z);
					GameJuice.transform.Rotate(0, 0, 60 * Time.deltaTime,Space.Self);
				}
				

				// The between-wave screen. showWin is set at wave end, on Replay and by the
				// gameOver reset. It is cleared by Continue, by finishing the level, or at once
				// when wave 1 of difficulty 1 has no upgrade screen.
				if (this.showWin)
				{

					// Wave 21 on difficulty 1 to 3 completes the level. A difficulty above 3 never
					// enters this branch, so its upgrade screens keep appearing.
					if (wave == 21 && difficulty<=3)
					{
						// The celebration and reward run only on the first frame.
						// confirmPassedLevel is set right after, and that flag gates both this
						// block and the panel input at the top of the method.
						if (!confirmPassedLevel)
						{
							if (Loading.soundOn)
							{
								GameObject.Find("Congratulations").audio.Play();
							}

							((PassedLevel.transform.FindChild("konfeti").particleSystem)).Play();

							// Achievement slots 3, 4 and 5 belong to difficulties 1, 2 and 3,
							// since the index is 2 + difficulty. The first pass sets the slot to 1
							// and marks it unsynced. It copies the mesh of the scene object "ACH"
							// + difficulty into the badge, sets the mode label and grants 500 ×
							// difficulty coins, for example 1500 on difficulty 3.
							if (Loading.achievements[2 + difficulty] == 0)
							{
								Loading.achievements[2 + difficulty] = 1;
								Loading.syncAchivements[2 + difficulty] = false;
								Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH" + (difficulty)).GetComponent<MeshFilter>().mesh;
								if (difficulty == 1)
								{
									Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Unlocked Honolulu mode";
								}
								if (difficulty == 2)
								{
									Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Unlocked Miami mode";
								}
								if (difficulty == 3)
								{
									Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Unlocked Survivor mode";
								}
								if (Loading.soundOn)
								{
									GameObject.Find("AchivmentSound").audio.Play();
								}
								Achivment.animation.Play();
								novac.transform.particleSystem.Play();
								novac.transform.particleSystem.Play();
								points = points + 500*difficulty;
							}
						}

						confirmPassedLevel = true;

					}
					else
					{

						// While upgrades are shown, the pause button's child is hidden and the
						// camera rig's x pans toward cameraDj at 5 units per second.
						GameObject.Find("Meni dugme pauza").transform.GetChild(0).renderer.enabled = false;
						Mejn.transform.position = new Vector3(Mathf.MoveTowards(Mejn.transform.position.x, cameraDj, Time.deltaTime * 5f), Mejn.transform.position.y, Mejn.transform.position.z);
						// Runs on every wave except wave 1 of difficulty 1; that case takes the
						// else at the end, which skips straight to the next wave.
						if (wave > 1 || difficulty>1)
						{
							// Slides the upgrade menu toward local x -0.5. The two prompts below
							// wait until x equals -0.5 exactly, and MoveTowards lands exactly on
							// its target.
							menuUpgrade.localPosition = Vector3.MoveTowards(menuUpgrade.localPosition, new Vector3(-0.5f, menuUpgrade.localPosition.y, menuUpgrade.localPosition.z), 1f);
						
							// The rating prompt opens on waves divisible by 5 that are above the
							// rate field, gated by varOnce. With rate 5 it opens at wave 10. After
							// Rate sets rate to 200, the next possible wave is 205.
							if (wave % 5 == 0 && wave > rate && varOnce<1)
							{
								if (menuUpgrade.localPosition.x == -0.5f)
								{
									varOnce = 1;
									GameObject.Find("BlackPozadina").animation["black"].time = 0f;
									GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
									GameObject.Find("BlackPozadina").animation.Play("black");
									confirmationNeeded = true;
									confirmationNeededRate = true;
									GameObject.Find("Rate dugmici").animation["Confirm2"].time = 0;
									GameObject.Find("Rate dugmici").animation["Confirm2"].speed = 1f;
									GameObject.Find("Rate dugmici").animation.Play();
								}
							}

							// The second prompt uses the same dialog flow on waves where wave - 1
							// is a multiple of 5 (6, 11, 16 and so on) above defender3. Its Rate
							// button sets defender3 to 200.
							if ((wave-1) % 5 == 0 && wave > defender3 && varOnce < 1)
							{
								if (menuUpgrade.localPosition.x == -0.5f)
								{
									varOnce = 1;
									GameObject.Find("BlackPozadina").animation["black"].time = 0f;
									GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
									GameObject.Find("BlackPozadina").animation.Play("black");
									confirmationNeeded = true;
									confirmationNeededRate = true;
									GameObject.Find("defender3 dugmici").animation["Confirm2"].time = 0;
									GameObject.Find("defender3 dugmici").animation["Confirm2"].speed = 1f;
									GameObject.Find("defender3 dugmici").animation.Play();
								}
							}

							// On waves 8, 11, 14 and so on (wave - 8 divisible by 3 and wave above
							// 7) this calls a named method on the current Android activity through
							// UnityPlayer. It shares the varOnce gate with the two prompts, so
							// once any of the three fires, the others wait until varOnce falls
							// below 1 again.
							if ((wave - 8) % 3 == 0 && varOnce < 1 && wave>7)
							{
								varOnce = 1;
								using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
								using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
								{
									jo.Call("chartboostOpali");
									Debug.Log("chartboostOpali...");
								}
							}

							// Costs are recomputed every frame from the current stats. Bubble is
							// 100 for the first, then 500 + (bubbleNumber - 2) × 1000. Fruit is
							// 500 + (bubbledEnemys - 2) × 1500, and max HP is 250 + (Maxlife - 50)
							// / 5 × 250. Repair is 20, and only while life is below max. Fan is
							// 500 + (FanTime - 1.3) / 0.3 × 1000, fridge 250 + (FridgeTime - 2) /
							// 0.4 × 500, blender 250 + (numberRitnutih - 5) × 500, regen 250 + 250
							// × (regen - 0.5) / 0.2. An affordable button animates and its
							// collider is switched on; this block never switches a collider off.
							if (this.points < ((bubbleNumber==1) ? 100 :  (500 + (bubbleNumber-2)*1000)))
							{
								GameObject.Find("UpgradeBubble").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeBubble").animation.Play();
								// Only the bubble upgrade also has its renderer enabled; the
								// chained assignment sets both the renderer and the collider to
								// true.
								GameObject.Find("UpgradeBubble").renderer.enabled = GameObject.Find("UpgradeBubble").gameObject.collider.enabled = true;
							}
							if (this.points < 500 + (this.bubbledEnemys - 2) * 1500)
							{
								GameObject.Find("UpgradeFruit").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeFruit").animation.Play();
								GameObject.Find("UpgradeFruit").gameObject.collider.enabled = true;
							}
							// Max HP example: Maxlife 60 gives 250 + 2 × 250 = 750.
							if (this.points < 250f + (Maxlife - 50f) / 5f * 250f)
							{
								GameObject.Find("UpgradeMaxHP").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeMaxHP").animation.Play();
								GameObject.Find("UpgradeMaxHP").gameObject.collider.enabled = true;
							}
							if (this.points < 20 || this.life >= Maxlife)
							{
								GameObject.Find("UpgradeRepair").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeRepair").animation.Play();
								GameObject.Find("UpgradeRepair").gameObject.collider.enabled = true;
							}
							if (this.points < 500f + (this.FanTime - 1.3f) / 0.3f * 1000f)
							{
								GameObject.Find("UpgradeKlima").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeKlima").animation.Play();
								GameObject.Find("UpgradeKlima").gameObject.collider.enabled = true;
							}
							if (this.points < 250f + (this.FridgeTime - 2f) / 0.4f * 500f)
							{
								GameObject.Find("UpgradeFridge").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeFridge").animation.Play();
								GameObject.Find("UpgradeFridge").gameObject.collider.enabled = true;
							}
							if (this.points < 250 + (this.numberRitnutih - 5) * 500)
							{
								GameObject.Find("UpgradeBlender").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeBlender").animation.Play();
								GameObject.Find("UpgradeBlender").gameObject.collider.enabled = true;
							}

							if (this.points < 250f + 250f * ((this.regen - 0.5f) / 0.2f))
							{
								GameObject.Find("UpgradeRegen").animation.Stop();
							}
							else
							{
								GameObject.Find("UpgradeRegen").animation.Play();
								GameObject.Find("UpgradeRegen").gameObject.collider.enabled = true;
							}
							// Label colors use the same comparisons as the button animations
							// above. A change to any cost formula therefore has to be made in both
							// blocks and in the purchase handler.
							if (points >= ((bubbleNumber == 1) ? 100 : (500 + (bubbleNumber - 2) * 1000)))
							{
								GameObject.Find("UpgradeBubbleText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeBubbleText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 250f + 250f * ((this.regen - 0.5f) / 0.2f))
							{
								GameObject.Find("UpgradeRegenText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeRegenText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 250f + (this.FridgeTime - 2f) / 0.4f * 500f)
							{
								GameObject.Find("UpgradeFridgeText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeFridgeText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 500f + (this.FanTime - 1.3f) / 0.3f * 1000f)
							{
								GameObject.Find("UpgradeKlimaText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeKlimaText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 20 && this.life < Maxlife)
							{
								GameObject.Find("UpgradeRepairText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeRepairText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 250f + (Maxlife - 50f) / 5f * 250f)
							{
								GameObject.Find("UpgradeMaxHPText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeMaxHPText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 500 + (this.bubbledEnemys - 2) * 1500)
							{
								GameObject.Find("UpgradeFruitText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeFruitText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							if (this.points >= 250 + (this.numberRitnutih - 5) * 500)
							{
								GameObject.Find("UpgradeBlenderText").transform.GetComponent<TextMesh>().color = buyOn;
							}
							else
							{
								GameObject.Find("UpgradeBlenderText").transform.GetComponent<TextMesh>().color = buyOff;
							}
							// Each price label shows the formula result with F0. Each second label
							// shows the current value plus its step, so regen 0.7 shows "0.7/s
							// +0.2" and Maxlife 60 shows "60 +5".
							GameObject.Find("UpgradeBubbleText").GetComponent<TextMesh>().text = ((bubbleNumber == 1) ? 100 : (500 + (bubbleNumber - 2) * 1000)).ToString("F0");
							GameObject.Find("UpgradeRegenText").GetComponent<TextMesh>().text = (250f + 250f * ((this.regen - 0.5f) / 0.2f)).ToString("F0");
							GameObject.Find("UpgradeFridgeText").GetComponent<TextMesh>().text = (250f + (this.FridgeTime - 2f) / 0.4f * 500f).ToString("F0");
							GameObject.Find("UpgradeKlimaText").GetComponent<TextMesh>().text = (500f + (this.FanTime - 1.3f) / 0.3f * 1000f).ToString("F0");
							GameObject.Find("UpgradeMaxHPText").GetComponent<TextMesh>().text = (250f + (Maxlife - 50f) / 5f * 250f).ToString("F0");
							GameObject.Find("UpgradeFruitText").GetComponent<TextMesh>().text = (500 + (this.bubbledEnemys - 2) * 1500).ToString("F0");
							GameObject.Find("UpgradeBlenderText").GetComponent<TextMesh>().text = (250 + (this.numberRitnutih - 5) * 500).ToString("F0");
							GameObject.Find("UpgradeBubbleText2").GetComponent<TextMesh>().text = bubbleNumber.ToString("F0") + " +1";
							GameObject.Find("UpgradeRegenText2").GetComponent<TextMesh>().text = regen.ToString("F1") + "/s +0.2";
							GameObject.Find("UpgradeFridgeText2").GetComponent<TextMesh>().text = FridgeTime.ToString("F1") + "s +0.4s";
							GameObject.Find("UpgradeKlimaText2").GetComponent<TextMesh>().text = FanTime.ToString("F1") + "s +0.3s";
							GameObject.Find("UpgradeMaxHPText2").GetComponent<TextMesh>().text = Maxlife.ToString("F0") + " +5";
							GameObject.Find("UpgradeFruitText2").GetComponent<TextMesh>().text = bubbledEnemys.ToString("F0") + " +1";
							GameObject.Find("UpgradeBlenderText2").GetComponent<TextMesh>().text = numberRitnutih.ToString("F0") + " +1";
							// While the full-HP repair dialog (YES3 and No3) is open, it takes all
							// input. YES3 charges 10 coins per missing life point, truncated, so
							// Maxlife 60 with life 45.5 costs 145, and then fills life to max.
							if (this.confirmationFullHP)
							{
								if (Input.GetMouseButtonDown(0))
								{
									string pressed = this.RaycastFunct(Input.mousePosition);
									if (pressed == "YES3" || pressed == "No3")
									{
										this.ClickedOn = pressed;
										if (Loading.soundOn)
										{
											GameObject.Find("klik").audio.Play();
										}
										this.AnimateButton1(GameObject.Find(pressed), 1);
									}
								}
								if (Input.GetMouseButtonUp(0))
								{
									string released = this.RaycastFunct(Input.mousePosition);
									// A button acts only when the press and the release land on
									// the same object; any other release clears the press.
									if (released != this.ClickedOn) this.ClickedOn = string.Empty;
									if (released != string.Empty && released == this.ClickedOn)
									{
										this.AnimateButton1(GameObject.Find(released), 2);
										if (released == "YES3")
										{
											this.ClickedOn = string.Empty;
											this.confirmationFullHP = false;
											this.novac.transform.particleSystem.Play();
											this.points -= (int)((Maxlife - this.life) * 10f);
											this.life = Maxlife;
											this.ReduceHP(0f);
											// A dialog closes by playing "Confirm2" backwards:
											// time goes to the clip length and speed to -1.
											// Dialogs open with time 0 and speed 1.
											GameObject.Find("RESET YES NO3").animation["Confirm2"].time = GameObject.Find("RESET YES NO3").animation["Confirm2"].length;
											GameObject.Find("RESET YES NO3").animation["Confirm2"].speed = -1f;
											GameObject.Find("RESET YES NO3").animation.Play();
										}
										else if (released == "No3")
										{
											this.ClickedOn = string.Empty;
											// declined records the No answer. It is cleared again
											// at the next wave end.
											this.declined = true;
											this.confirmationFullHP = false;
											GameObject.Find("RESET YES NO3").animation["Confirm2"].time = GameObject.Find("RESET YES NO3").animation["Confirm2"].length;
											GameObject.Find("RESET YES NO3").animation["Confirm2"].speed = -1f;
											GameObject.Find("RESET YES NO3").animation.Play();
										}
									}
								}
							}
							else
							{
								// The shared dialog state covers the two prompts, the in-app coin
								// dialog and the "RESET YES NO" messages. Listed buttons click and
								// animate on press, and the release decides what happens.
								if (this.confirmationNeeded)
								{
									if (Input.GetMouseButtonDown(0))
									{
										string pressed = this.RaycastFunct(Input.mousePosition);
										if (pressed == "Meni buy1")
										{
											this.ClickedOn = "Meni buy1";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("Meni buy1"), 1);
										}
										if (pressed == "Meni buy2")
										{
											this.ClickedOn = "Meni buy2";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("Meni buy2"), 1);
										}

										if (pressed == "Meni buy3")
										{
											this.ClickedOn = "Meni buy3";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("Meni buy3"), 1);
										}
										if (pressed == "YES")
										{
											this.ClickedOn = "YES";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("YES"), 1);
										}
										if (pressed == "YES2")
										{
											this.ClickedOn = "YES2";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("YES2"), 1);
										}
										if (pressed == "No")
										{
											this.ClickedOn = "No";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("No"), 1);
										}
										if (pressed == "CloseRate")
										{
											this.ClickedOn = "CloseRate";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("CloseRate"), 1);
										}
										if (pressed == "Rate")
										{
											this.ClickedOn = "Rate";
											if (Loading.soundOn)
											{
												GameObject.Find("klik").audio.Play();
											}
											this.AnimateButton1(GameObject.Find("Rate"), 1);
										}
									}

									// Back closes whichever dialog is open. The rating prompt
									// writes the current wave to the "rate" preference. The
									// defender3 prompt opens on a wave not divisible by 5, so Back
									// leaves it open unless the in-app flag is also set.
									if (Input.GetKeyUp(KeyCode.Escape))
									{
										if (confirmationNeededRate && wave%5==0)
										{
											PlayerPrefs.SetInt("rate", wave);
										
											this.ClickedOn = string.Empty;
											this.confirmationNeededRate = false;
											this.confirmationNeeded = false;
											this.ClickedOn = string.Empty;
											GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
											GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
											GameObject.Find("BlackPozadina").animation.Play("black");
											GameObject.Find("Rate dugmici").animation["Confirm2"].time = GameObject.Find("Rate dugmici").animation["Confirm2"].length;
											GameObject.Find("Rate dugmici").animation["Confirm2"].speed = -1f;
											GameObject.Find("Rate dugmici").animation.Play();
										}
										if (confirmationNeededInApp)
										{
											this.confirmationNeededInApp = false;
											this.confirmationNeeded = false;
											this.ClickedOn = string.Empty;
											GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
											GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
											GameObject.Find("BlackPozadina").animation.Play("black");
											GameObject.Find("RESET YES NO").animation["Confirm2"].time = GameObject.Find("RESET YES NO").animation["Confirm2"].length;
											GameObject.Find("RESET YES NO").animation["Confirm2"].speed = -1f;
											GameObject.Find("RESET YES NO").animation.Play();
										}
									}
									if (Input.GetMouseButtonUp(0))
									{
										// Only the buttons that got a pressed animation above get
										// the release animation here.
										if (this.ClickedOn == "Rate" || this.ClickedOn == "CloseRate" || this.ClickedOn == "Meni buy1" || this.ClickedOn == "Meni buy2" || this.ClickedOn == "Meni buy3" || this.ClickedOn == "YES2" || this.ClickedOn == "YES" || this.ClickedOn == "No")
										{
											this.AnimateButton1(GameObject.Find(this.ClickedOn), 2);
										}
										string response = this.RaycastFunct(Input.mousePosition);
										// Rate serves both prompts, and wave % 5 == 0 tells them
										// apart. For the rating prompt it sets the field and the
										// preference to 200, awards 2000 coins, closes the dialog
										// and opens an external page with Application.OpenURL.
										// Otherwise it sets defender3 to 200, closes that dialog
										// and opens its own page.
										if (response == "Rate")
										{
											if (wave % 5 == 0)
											{
												rate = 200;

												// Saved at once, so the 200 persists even if the app
												// is left through the opened page.
												PlayerPrefs.SetInt("rate", 200);
												PlayerPrefs.Save();
												points += 2000;
												this.confirmationNeededRate = false;
												this.confirmationNeeded = false;
												this.ClickedOn = string.Empty;
												GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
												GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
												GameObject.Find("BlackPozadina").animation.Play("black");
												GameObject.Find("Rate dugmici").animation["Confirm2"].time = GameObject.Find("Rate dugmici").animation["Confirm2"].length;
												GameObject.Find("Rate dugmici").animation["Confirm2"].speed = -1f;
												GameObject.Find("Rate dugmici").animation.Play();

												Application.OpenURL("https://play.google.com/store/apps/details?id=com.BlenderDefender");

												this.ClickedOn = string.Empty;
											}
											else
											{
												defender3 = 200;

												PlayerPrefs.SetInt("defender3", 200);
												PlayerPrefs.Save();

												this.confirmationNeededRate = false;
												this.confirmationNeeded = false;
												this.ClickedOn = string.Empty;
												GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
												GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
												GameObject.Find("BlackPozadina").animation.Play("black");
												GameObject.Find("defender3 dugmici").animation["Confirm2"].time = GameObject.Find("defender3 dugmici").animation["Confirm2"].length;
												GameObject.Find("defender3 dugmici").animation["Confirm2"].speed = -1f;
												GameObject.Find("defender3 dugmici").animation.Play();

												Application.OpenURL("https://play.google.com/store/apps/details?id=com.Defender3");
												this.ClickedOn = string.Empty;
											}

										}
										else if (response == "CloseRate")
										{
											// CloseRate stores the current wave in the matching
											// preference instead of 200. The field itself is left
											// unchanged.
											if (wave % 5 == 0)
											{
												PlayerPrefs.SetInt("rate", wave);
												this.ClickedOn = string.Empty;
												this.confirmationNeededRate = false;
												this.confirmationNeeded = false;
												this.ClickedOn = string.Empty;
												GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
												GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
												GameObject.Find("BlackPozadina").animation.Play("black");
												GameObject.Find("Rate dugmici").animation["Confirm2"].time = GameObject.Find("Rate dugmici").animation["Confirm2"].length;
												GameObject.Find("Rate dugmici").animation["Confirm2"].speed = -1f;
												GameObject.Find("Rate dugmici").animation.Play();
											}
											else
											{
												PlayerPrefs.SetInt("defender3", wave);
												this.ClickedOn = string.Empty;
												this.confirmationNeededRate = false;
												this.confirmationNeeded = false;
												this.ClickedOn = string.Empty;
												GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
												GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
												GameObject.Find("BlackPozadina").animation.Play("black");
												GameObject.Find("defender3 dugmici").animation["Confirm2"].time = GameObject.Find("defender3 dugmici").animation["Confirm2"].length;
												GameObject.Find("defender3 dugmici").animation["Confirm2"].speed = -1f;
												GameObject.Find("defender3 dugmici").animation.Play();

											}
										}
										else
										{
											// Each coin-pack button passes its amount string both
											// to the Android activity and, by SendMessage "Buy",
											// to "StartUpGameObject(Clone)". The dialog stays
											// open, because confirmationNeeded is not cleared.
											if (response == "Meni buy1")
											{
												using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													jo.Call("ClickedToBuyInApp", "50000");
												}
												GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "50000");
												this.ClickedOn = string.Empty;
											}
											else if( response == "Meni buy2")
											{
												using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													jo.Call("ClickedToBuyInApp", "12000");
												}
												GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "12000");
												this.ClickedOn = string.Empty;
											}
											else if( response == "Meni buy3")
											{
												using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													jo.Call("ClickedToBuyInApp", "5000");
												}
												GameObject.Find("StartUpGameObject(Clone)").SendMessage("Buy", "5000");
												this.ClickedOn = string.Empty;
											}
											else if (response == "YES" && response == this.ClickedOn)
											{
												this.ClickedOn = string.Empty;
												this.confirmationNeeded = false;
												GameObject.Find("RESET YES NO").animation["Confirm2"].time = GameObject.Find("RESET YES NO").animation["Confirm2"].length;
												GameObject.Find("RESET YES NO").animation["Confirm2"].speed = -1f;
												GameObject.Find("RESET YES NO").animation.Play();
											}
											else if (response == "YES2" && response == this.ClickedOn)
											{
												this.ClickedOn = string.Empty;
												this.confirmationNeeded = false;
												GameObject.Find("RESET YES NO2").animation["Confirm2"].time = GameObject.Find("RESET YES NO2").animation["Confirm2"].length;
												GameObject.Find("RESET YES NO2").animation["Confirm2"].speed = -1f;
												GameObject.Find("RESET YES NO2").animation.Play();
											}
											else if (response == "No" && response == this.ClickedOn)
											{
												this.ClickedOn = string.Empty;
												this.confirmationNeeded = false;
												GameObject.Find("RESET YES NO").animation["Confirm2"].time = GameObject.Find("RESET YES NO").animation["Confirm2"].length;
												GameObject.Find("RESET YES NO").animation["Confirm2"].speed = -1f;
												GameObject.Find("RESET YES NO").animation.Play();
											}
											else if (confirmationNeededInApp)
											{
												confirmationNeededInApp = false;
												this.confirmationNeeded = false;
												this.ClickedOn = string.Empty;
												GameObject.Find("BlackPozadina").animation["black"].time = GameObject.Find("BlackPozadina").animation["black"].length;
												GameObject.Find("BlackPozadina").animation["black"].speed = -1f;
												GameObject.Find("BlackPozadina").animation.Play("black");
												GameObject.Find("RESET YES NO").animation["Confirm2"].time = GameObject.Find("RESET YES NO").animation["Confirm2"].length;
												GameObject.Find("RESET YES NO").animation["Confirm2"].speed = -1f;
												GameObject.Find("RESET YES NO").animation.Play();
											}
										}
									}
								}
								else
								{
									// Normal upgrade input uses RaycastFunctUpgrade and gates
									// presses by tutorial state. Until the first purchase, only
									// UpgradeBubble can be pressed. Next, while life is more than
									// 1 below max and no repair has been made, only UpgradeRepair
									// can be pressed. After that any hit button can be pressed.
									if (Input.GetMouseButtonDown(0))
									{
										string pressed = this.RaycastFunctUpgrade(Input.mousePosition);
										if (!firstBought)
										{
											if (pressed == "UpgradeBubble")
											{
												this.ClickedOn = pressed;
												this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
											}
										}
										else if(life<Maxlife-1f && !firstRepaired)
										{
											UnityEngine.Debug.Log(111);
											if (pressed == "UpgradeRepair")
											{
												this.ClickedOn = pressed;
												this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
											}
										}
										else
										{
											if (pressed != string.Empty)
											{
												this.ClickedOn = pressed;
												this.AnimateButton(GameObject.Find(this.ClickedOn), 1);
											}
										}
									}
									// Back from the upgrade screen unpauses and saves without
									// rolling coins back, so the coins held at this screen are
									// kept.
									if (Input.GetKeyUp(KeyCode.Escape))
									{
										if (Loading.soundOn)
										{
											GameObject.Find("klik").audio.Play();
										}
										menuPause.position = new Vector3(menuPause.position.x, 22.02493f, menuPause.position.z);
										Time.timeScale = 1f;


										string achievementsText = string.Empty;
										string syncText = string.Empty;
										for (int q = 0; q < Loading.achievements.Length - 1; q++)
										{
											achievementsText = achievementsText + Loading.achievements[q].ToString() + "|";
											syncText = syncText + (Loading.syncAchivements[q] ? "1" : "0") + "|";
										}
										achievementsText += Loading.achievements[9].ToString();
										syncText += (Loading.syncAchivements[9] ? "1" : "0");
										PlayerPrefs.SetString("achievements", achievementsText);
										PlayerPrefs.SetString("syncAchivements", syncText);
										PlayerPrefs.SetFloat("FanTime", FanTime);
										PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
										PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
										PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
										PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
										PlayerPrefs.SetInt("points", points);
										PlayerPrefs.SetFloat("Maxlife", Maxlife);
										PlayerPrefs.SetFloat("life", life);
										PlayerPrefs.SetInt(difficulty + "wave", wave);
										PlayerPrefs.SetFloat("regen", regen);
										PlayerPrefs.Save();

										Application.LoadLevel("FirstScene");

									}
									// The remembered press gets its release animation before it is
									// compared with the release target.
									if (Input.GetMouseButtonUp(0))
									{
										if (this.ClickedOn != string.Empty)
										{
											this.AnimateButton(GameObject.Find(this.ClickedOn), 2);
										}
										string released = this.RaycastFunctUpgrade(Input.mousePosition);
										// Clears ClickedOn on every release, so a later release
										// without a press cannot trigger a button.
										if (released != this.ClickedOn) this.ClickedOn = string.Empty;
										if (released == this.ClickedOn)
										{
											// ClickedOn is cleared before handling, so each press
											// fires a button at most once. When the two names are
											// equal without naming a button, no branch below
											// matches and only the Continue reset at the end runs.
											this.ClickedOn = string.Empty;
											if (released == "JustMainMenu")
											{
												if (Loading.soundOn)
												{
													GameObject.Find("klik").audio.Play();
												}
												menuPause.position = new Vector3(menuPause.position.x, 22.02493f, menuPause.position.z);
												Time.timeScale = 1f;


												string achievementsText = string.Empty;
												string syncText = string.Empty;
												for (int r = 0; r < Loading.achievements.Length - 1; r++)
												{
													achievementsText = achievementsText + Loading.achievements[r].ToString() + "|";
													syncText = syncText + (Loading.syncAchivements[r] ? "1" : "0") + "|";
												}
												achievementsText += Loading.achievements[9].ToString();
												syncText += (Loading.syncAchivements[9] ? "1" : "0");
												PlayerPrefs.SetString("achievements", achievementsText);
												PlayerPrefs.SetString("syncAchivements", syncText);
												PlayerPrefs.SetFloat("FanTime", FanTime);
												PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
												PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
												PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
												PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
												PlayerPrefs.SetInt("points", points);
												PlayerPrefs.SetFloat("Maxlife", Maxlife);
												PlayerPrefs.SetFloat("life", life);
												PlayerPrefs.SetInt(difficulty + "wave", wave);
												PlayerPrefs.SetFloat("regen", regen);
												PlayerPrefs.Save();
												Application.LoadLevel("FirstScene");
											}
											// InApp opens the coin dialog. It also notifies the
											// Android activity, fades the black background in and
											// opens "RESET YES NO". confirmationNeededInApp lets
											// Back, or any release off the buttons, close it.
											if (released == "InApp")
											{
												if (Loading.soundOn)
												{
													GameObject.Find("klik").audio.Play();
												}
												confirmationNeededInApp = true;
												using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
												using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
												{
													jo.Call("GetMoreCoins");
												}

												GameObject.Find("BlackPozadina").animation["black"].time = 0f;
												GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
												GameObject.Find("BlackPozadina").animation.Play("black");
												this.confirmationNeeded = true;
												GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
												GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
												GameObject.Find("RESET YES NO").animation.Play();
											}
											// Continue saves the stats and closes the screen.
											// hideWin makes the next frame start Spawn once.
											// startlife and startPoints snapshot the values that
											// pause Back, Quit, Main menu and Replay roll back to.
											// "Zatamni" then plays backwards from its end, undoing
											// the forward run that the wave end started.
											if (released == "UpgradeContinue")
											{
												PlayerPrefs.SetInt("bubbleNumber", bubbleNumber);
												PlayerPrefs.SetFloat("FanTime", FanTime);
												PlayerPrefs.SetFloat("FridgeTime", FridgeTime);
												PlayerPrefs.SetInt("numberRitnutih", numberRitnutih);
												PlayerPrefs.SetInt("bubbledEnemys", bubbledEnemys);
												PlayerPrefs.SetInt("points", points);
												PlayerPrefs.SetFloat("Maxlife", Maxlife);
												PlayerPrefs.SetFloat("life", life);
												PlayerPrefs.SetInt(difficulty + "wave", wave);
												PlayerPrefs.SetFloat("regen", regen);
												PlayerPrefs.Save();

											
												this.hideWin = true;
												this.showWin = false;
												this.startlife = life;
												this.startPoints = points;
												base.StopCoroutine("FireFridge");
												base.StopCoroutine("FireFan");
												FanOn = false;
												GameObject.Find("ledNaStolu").renderer.enabled = false;
												this.Ledd.color = new Color(this.Ledd.color.r, this.Ledd.color.g, this.Ledd.color.b, 0f);
												GameObject.Find("duvaljka").animation.Stop("KlimaDuva");
												this.Ventilator.Stop();
												GameObject.Find("blow").audio.Stop();
												this.Fridge.Stop();
												GameObject.Find("freeze").audio.Stop();
												this.FridgeOn = false;
												GameObject.Find("PravaPozadina2").animation["Zatamni"].time = GameObject.Find("PravaPozadina2").animation["Zatamni"].length;
												GameObject.Find("PravaPozadina2").animation["Zatamni"].speed = -1f;
												GameObject.Find("PravaPozadina2").animation.Play("Zatamni");
												if (Loading.soundOn)
												{
													blen1sound.audio.Play();
												}
											}
											// Every purchase follows the same steps. It checks the
											// cost and deducts it, and reports the stat name to
											// the Android activity via BuyPower. It updates the
											// stat's indicator meshes, raises the stat, plays
											// coins and the flash, and bumps the shared purchase
											// counter in achievements[2]. If the check fails, the
											// "RESET YES NO" dialog opens showing the required
											// amount.
											if (released == "UpgradeBlender")
											{
												if (this.points >= 250 + (this.numberRitnutih - 5) * 500)
												{
													// Blender example: numberRitnutih 6 costs 250 + 1 ×
													// 500 = 750.
													this.points -= 250 + (this.numberRitnutih - 5) * 500;
													using (AndroidJavaClass jc6 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
													using (AndroidJavaObject jo10 = jc6.GetStatic<AndroidJavaObject>("currentActivity"))
													{
														jo10.Call("BuyPower", "BlenderKick");
													}


													// The indicator mesh is chosen from the value before
													// the +1 below. 6 shows kick1, 7 and 8 show kick2, 9
													// and 10 show kick3, and 11 or more shows kick4; 5
													// or less hides it.
													if (this.numberRitnutih > 5)
													{
														if (this.numberRitnutih > 10)
														{
															this.upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick4").GetComponent<MeshFilter>().mesh;
														}
														else
														{
															if (this.numberRitnutih > 8)
															{
																this.upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick3").GetComponent<MeshFilter>().mesh;
															}
															else
															{
																if (this.numberRitnutih > 6)
																{
																	this.upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick2").GetComponent<MeshFilter>().mesh;
																}
																else
																{
																	this.upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick1").GetComponent<MeshFilter>().mesh;
																}
															}
														}
														this.upgradeKickNesto.renderer.enabled = true;
													}
													else
													{
														this.upgradeKickNesto.renderer.enabled = false;
													}
													if (Loading.soundOn)
													{
														GameObject.Find("buysounds").audio.Play();
													}
                                                
													// achievements[2] counts purchases across all
													// upgrade types except repair. Reaching exactly 3,
													// 10 or 35 awards "Newbie", "Pro" or "Master" with
													// 50, 500 or 3000 coins. The counter rises by one
													// per purchase, so each award fires once as it
													// passes.
													Loading.achievements[2]++;
													Loading.syncAchivements[2] = false;
                                               
													if (Loading.achievements[2] == 3)
													{
														Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
														Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
														if (Loading.soundOn)
														{
															GameObject.Find("AchivmentSound").audio.Play();
														}
														Achivment.animation.Play();
														novac.transform.particleSystem.Play();
														points = points + 50;
													}
													if (Loading.achievements[2] == 10)
													{
														Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
														Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
														if (Loading.soundOn)
														{
															GameObject.Find("AchivmentSound").audio.Play();
														}
														Achivment.animation.Play();
														novac.transform.particleSystem.Play();
														points = points + 500;
													}
													if (Loading.achievements[2] == 35)
													{
														Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
														Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
														if (Loading.soundOn)
														{
															GameObject.Find("AchivmentSound").audio.Play();
														}
														Achivment.animation.Play();
														novac.transform.particleSystem.Play();
														novac.transform.particleSystem.Play();
														points = points + 3000;
													}


                                                
													this.numberRitnutih = this.numberRitnutih + 1;
													this.novac.transform.particleSystem.Play();
													// The flash effect is moved 1.2 units above the
													// stat's label, and its "Bljesak" animation
													// restarts.
													Upgradebljesak.transform.position = GameObject.Find("UpgradeBlenderText2").transform.position + Vector3.up * 1.2f;
													this.Upgradebljesak.transform.GetChild(0).animation.Stop();
													this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");
												}
												else
												{
													// With too few coins, the coin dialog opens with the
													// required amount. Setting confirmationNeededInApp
													// makes it closable by Back or by any release that
													// is not on its buttons.
													this.confirmationNeeded = true;
													this.confirmationNeededInApp = true;
													GameObject.Find("BlackPozadina").animation["black"].time = 0f;
													GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
													GameObject.Find("BlackPozadina").animation.Play("black");
													GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + (250 + (this.numberRitnutih - 5) * 500).ToString() + " coins\nto upgrade your Blender. ";
													GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
													GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
													GameObject.Find("RESET YES NO").animation.Play();
												}
											}
											else
											{
												if (released == "UpgradeBubble")
												{
													// Bubble cost is 100 when bubbleNumber is 1 and 500
													// + (bubbleNumber - 2) × 1000 otherwise, so 2 costs
													// 500 and 4 costs 2500.
													if (this.points >= ((bubbleNumber == 1) ? 100 : (500 + (this.bubbleNumber - 2) * 1000)))
													{
                                                    
														// The first purchase ends the first tutorial step.
														// firstBought unlocks the other upgrade buttons, and
														// "PassedTutorail" is stored as 1.
														this.firstBought = true;
														PlayerPrefs.SetInt("PassedTutorail", 1);
														GameObject.Find("Tutorial5").transform.GetChild(0).animation.Stop();
														GameObject.Find("Tutorial5").transform.GetChild(0).renderer.enabled = false;
														if (Loading.soundOn)
														{
															GameObject.Find("buysounds").audio.Play();
														}
														using (AndroidJavaClass jc7 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
														using (AndroidJavaObject jo11 = jc7.GetStatic<AndroidJavaObject>("currentActivity"))
														{
															jo11.Call("BuyPower", "BubbleNumber");
														}
														this.points -= (bubbleNumber == 1) ? 100 : (500 + (bubbleNumber - 2) * 1000);
													
														// This Save flushes the earlier Set calls. The
														// incremented bubbleNumber reaches PlayerPrefs only
														// through a later save path such as Continue.
														PlayerPrefs.Save();
														this.bubbleNumber += 1;
														this.novac.transform.particleSystem.Play();
														Upgradebljesak.transform.position = GameObject.Find("UpgradeBubbleText2").transform.position + Vector3.up * 1.2f;
														this.Upgradebljesak.transform.GetChild(0).animation.Stop();
														this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");



														Loading.achievements[2] += 1;
														Loading.syncAchivements[2] = false;

														if (Loading.achievements[2] == 3)
														{
															Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
															Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
															if (Loading.soundOn)
															{
																GameObject.Find("AchivmentSound").audio.Play();
															}
															Achivment.animation.Play();
															novac.transform.particleSystem.Play();
															points = points + 50;
														}
														if (Loading.achievements[2] == 10)
														{
															Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
															Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
															if (Loading.soundOn)
															{
																GameObject.Find("AchivmentSound").audio.Play();
															}
															Achivment.animation.Play();
															novac.transform.particleSystem.Play();
															points = points + 500;
														}
														if (Loading.achievements[2] == 35)
														{
															Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
															Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
															if (Loading.soundOn)
															{
																GameObject.Find("AchivmentSound").audio.Play();
															}
															Achivment.animation.Play();
															novac.transform.particleSystem.Play();
															novac.transform.particleSystem.Play();
															points = points + 3000;
														}
													}
													else
													{
														this.confirmationNeeded = true;
														this.confirmationNeededInApp = true;
														GameObject.Find("BlackPozadina").animation["black"].time = 0f;
														GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
														GameObject.Find("BlackPozadina").animation.Play("black");
														GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + ((bubbleNumber == 1) ? 100 : (500 + (bubbleNumber - 2) * 1000)).ToString() + " coins\nto upgrade your Bubble. ";
														GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
														GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
														GameObject.Find("RESET YES NO").animation.Play();
													}
												}
												else
												{
													if (released == "UpgradeFruit")
													{
														// Fruit cost is 500 + (bubbledEnemys - 2) × 1500, so
														// 3 costs 2000.
														if (this.points >= 500 + (this.bubbledEnemys - 2) * 1500)
														{
															this.points -= 500 + (this.bubbledEnemys - 2) * 1500;
															using (AndroidJavaClass jc8 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
															using (AndroidJavaObject jo12 = jc8.GetStatic<AndroidJavaObject>("currentActivity"))
															{
																jo12.Call("BuyPower", "BubbleSize");
															}
															if (Loading.soundOn)
															{
																GameObject.Find("buysounds").audio.Play();
															}
															this.bubbledEnemys = this.bubbledEnemys + 1;
															this.novac.transform.particleSystem.Play();
															this.Upgradebljesak.transform.GetChild(0).animation.Stop();
															Upgradebljesak.transform.position = GameObject.Find("UpgradeFruitText2").transform.position + Vector3.up * 1.2f;
															this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");


															Loading.achievements[2] += 1;
															Loading.syncAchivements[2] = false;

															if (Loading.achievements[2] == 3)
															{
																Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
																Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
																if (Loading.soundOn)
																{
																	GameObject.Find("AchivmentSound").audio.Play();
																}
																Achivment.animation.Play();
																novac.transform.particleSystem.Play();
																points = points + 50;
															}
															if (Loading.achievements[2] == 10)
															{
																Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
																Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
																if (Loading.soundOn)
																{
																	GameObject.Find("AchivmentSound").audio.Play();
																}
																Achivment.animation.Play();
																novac.transform.particleSystem.Play();
																points = points + 500;
															}
															if (Loading.achievements[2] == 35)
															{
																Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
																Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
																if (Loading.soundOn)
																{
																	GameObject.Find("AchivmentSound").audio.Play();
																}
																Achivment.animation.Play();
																novac.transform.particleSystem.Play();
																novac.transform.particleSystem.Play();
																points = points + 3000;
															}
														}
														else
														{
															this.confirmationNeeded = true;
															this.confirmationNeededInApp = true;
															GameObject.Find("BlackPozadina").animation["black"].time = 0f;
															GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
															GameObject.Find("BlackPozadina").animation.Play("black");
															GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + (500 + (this.bubbledEnemys - 2) * 1500).ToString() + " coins\nto upgrade your Bubble size. ";
															GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
															GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
															GameObject.Find("RESET YES NO").animation.Play();
														}
													}
													else
													{
														if (released == "UpgradeKlima")
														{
															// The fan cost is cast to int for both the check and
															// the charge. FanTime 1.6 gives about 1500; the cast
															// drops any float remainder.
															if (this.points >= (int)(500f + (this.FanTime - 1.3f) / 0.3f * 1000f))
															{
																this.points -= (int)(500f + (this.FanTime - 1.3f) / 0.3f * 1000f);
																using (AndroidJavaClass jc9 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
																using (AndroidJavaObject jo13 = jc9.GetStatic<AndroidJavaObject>("currentActivity"))
																{
																	jo13.Call("BuyPower", "BlowTime");
																}
																if (Loading.soundOn)
																{
																	GameObject.Find("buysounds").audio.Play();
																}
																// Fan indicators use FanTime before its +0.3. The
																// bar shows klima3 above 2, klima5 above 2.9 and
																// klima6 above 3.5, and is hidden at 2 or less. The
																// second piece shows klima1, then klima2 above 1.7
																// and klima4 above 2.3. At 1.4 or less both are
																// hidden.
																if (this.FanTime > 1.4f)
																{
																	if (this.FanTime > 3.5f)
																	{
																		this.upgradeKlimaBar.GetComponent<MeshFilter>().mesh = GameObject.Find("klima6").GetComponent<MeshFilter>().mesh;
																		this.upgradeKlimaBar.renderer.enabled = true;
																	}
																	else
																	{
																		if (this.FanTime > 2.9f)
																		{
																			this.upgradeKlimaBar.GetComponent<MeshFilter>().mesh = GameObject.Find("klima5").GetComponent<MeshFilter>().mesh;
																			this.upgradeKlimaBar.renderer.enabled = true;
																		}
																		else
																		{
																			if (this.FanTime > 2f)
																			{
																				this.upgradeKlimaBar.GetComponent<MeshFilter>().mesh = GameObject.Find("klima3").GetComponent<MeshFilter>().mesh;
																				this.upgradeKlimaBar.renderer.enabled = true;
																			}
																			else
																			{
																				this.upgradeKlimaBar.renderer.enabled = false;
																			}
																		}
																	}
																	if (this.FanTime > 2.3f)
																	{
																		this.upgradeKlimaNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("klima4").GetComponent<MeshFilter>().mesh;
																		this.upgradeKlimaNesto.renderer.enabled = true;
																	}
																	else
																	{
																		if (this.FanTime > 1.7f)
																		{
																			this.upgradeKlimaNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("klima2").GetComponent<MeshFilter>().mesh;
																			this.upgradeKlimaNesto.renderer.enabled = true;
																		}
																		else
																		{
																			this.upgradeKlimaNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("klima1").GetComponent<MeshFilter>().mesh;
																			this.upgradeKlimaNesto.renderer.enabled = true;
																		}
																	}
																}
																else
																{
																	this.upgradeKlimaNesto.renderer.enabled = false;
																	this.upgradeKlimaBar.renderer.enabled = false;
																}
																this.FanTime = this.FanTime + 0.3f;
																this.novac.transform.particleSystem.Play();
																this.Upgradebljesak.transform.GetChild(0).animation.Stop();
																Upgradebljesak.transform.position = GameObject.Find("UpgradeKlimaText2").transform.position + Vector3.up * 1.2f;
																this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");


																Loading.achievements[2] += 1;
																Loading.syncAchivements[2] = false;

																if (Loading.achievements[2] == 3)
																{
																	Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
																	Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
																	if (Loading.soundOn)
																	{
																		GameObject.Find("AchivmentSound").audio.Play();
																	}
																	Achivment.animation.Play();
																	novac.transform.particleSystem.Play();
																	points = points + 50;
																}
																if (Loading.achievements[2] == 10)
																{
																	Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
																	Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
																	if (Loading.soundOn)
																	{
																		GameObject.Find("AchivmentSound").audio.Play();
																	}
																	Achivment.animation.Play();
																	novac.transform.particleSystem.Play();
																	points = points + 500;
																}
																if (Loading.achievements[2] == 35)
																{
																	Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
																	Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
																	if (Loading.soundOn)
																	{
																		GameObject.Find("AchivmentSound").audio.Play();
																	}
																	Achivment.animation.Play();
																	novac.transform.particleSystem.Play();
																	novac.transform.particleSystem.Play();
																	points = points + 3000;
																}
															}
															else
															{
																this.confirmationNeeded = true;
																this.confirmationNeededInApp = true;
																GameObject.Find("BlackPozadina").animation["black"].time = 0f;
																GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
																GameObject.Find("BlackPozadina").animation.Play("black");
																GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + ((int)(500f + (this.FanTime - 1.3f) / 0.3f * 1000f)).ToString() + " coins\nto upgrade your Fan. ";
																GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
																GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
																GameObject.Find("RESET YES NO").animation.Play();
															}
														}
														else
														{
															if (released == "UpgradeFridge")
															{
																// Fridge cost is 250 + (FridgeTime - 2) / 0.4 × 500,
																// cast to int, so FridgeTime 2.4 gives about 750.
																if (this.points >= (int)(250f + (this.FridgeTime - 2f) / 0.4f * 500f))
																{
																	this.points -= (int)(250f + (this.FridgeTime - 2f) / 0.4f * 500f);
																	using (AndroidJavaClass jc10 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
																	using (AndroidJavaObject jo14 = jc10.GetStatic<AndroidJavaObject>("currentActivity"))
																	{
																		jo14.Call("BuyPower", "FridgeTime");
																	}
																	if (Loading.soundOn)
																	{
																		GameObject.Find("buysounds").audio.Play();
																	}
																	// Fridge indicators use FridgeTime before its +0.4.
																	// The bar is friz1 from 2.2, friz3 from 3 and friz5
																	// from 3.8. The freeze piece shows from 4.8. The
																	// third piece is friz2 from 2.6, friz4 from 3.4 and
																	// friz7 from 5.8. Below 2.2 all three are hidden.
																	if (this.FridgeTime >= 2.2f)
																	{
																		if (this.FridgeTime >= 3.8f)
																		{
																			this.upgradeFridgeBar.GetComponent<MeshFilter>().mesh = GameObject.Find("friz5").GetComponent<MeshFilter>().mesh;
																		}
																		else
																		{
																			if (this.FridgeTime >= 3f)
																			{
																				this.upgradeFridgeBar.GetComponent<MeshFilter>().mesh = GameObject.Find("friz3").GetComponent<MeshFilter>().mesh;
																			}
																			else
																			{
																				this.upgradeFridgeBar.GetComponent<MeshFilter>().mesh = GameObject.Find("friz1").GetComponent<MeshFilter>().mesh;
																			}
																		}
																		this.upgradeFridgeBar.renderer.enabled = true;
																		if (this.FridgeTime >= 4.8f)
																		{
																			this.upgradeFridgeFreeze.renderer.enabled = true;
																		}
																		else
																		{
																			this.upgradeFridgeFreeze.renderer.enabled = false;
																		}
																		if (this.FridgeTime >= 5.8f)
																		{
																			this.upgradeFridgeNitro.GetComponent<MeshFilter>().mesh = GameObject.Find("friz7").GetComponent<MeshFilter>().mesh;
																			this.upgradeFridgeNitro.renderer.enabled = true;
																		}
																		else
																		{
																			if (this.FridgeTime >= 3.4f)
																			{
																				this.upgradeFridgeNitro.GetComponent<MeshFilter>().mesh = GameObject.Find("friz4").GetComponent<MeshFilter>().mesh;
																				this.upgradeFridgeNitro.renderer.enabled = true;
																			}
																			else
																			{
																				if (this.FridgeTime >= 2.6f)
																				{
																					this.upgradeFridgeNitro.GetComponent<MeshFilter>().mesh = GameObject.Find("friz2").GetComponent<MeshFilter>().mesh;
																					this.upgradeFridgeNitro.renderer.enabled = true;
																				}
																				else
																				{
																					this.upgradeFridgeNitro.renderer.enabled = false;
																				}
																			}
																		}
																	}
																	else
																	{
																		this.upgradeFridgeBar.renderer.enabled = false;
																		this.upgradeFridgeNitro.renderer.enabled = false;
																		this.upgradeFridgeFreeze.renderer.enabled = false;
																	}
																	this.FridgeTime = this.FridgeTime + 0.4f;
																	this.novac.transform.particleSystem.Play();
																	Upgradebljesak.transform.position = GameObject.Find("UpgradeFridgeText2").transform.position + Vector3.up * 1.2f;
																	this.Upgradebljesak.transform.GetChild(0).animation.Stop();
																	this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");



																	Loading.achievements[2] += 1;
																	Loading.syncAchivements[2] = false;

																	if (Loading.achievements[2] == 3)
																	{
																		Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
																		Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
																		if (Loading.soundOn)
																		{
																			GameObject.Find("AchivmentSound").audio.Play();
																		}
																		Achivment.animation.Play();
																		novac.transform.particleSystem.Play();
																		points = points + 50;
																	}
																	if (Loading.achievements[2] == 10)
																	{
																		Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
																		Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
																		if (Loading.soundOn)
																		{
																			GameObject.Find("AchivmentSound").audio.Play();
																		}
																		Achivment.animation.Play();
																		novac.transform.particleSystem.Play();
																		points = points + 500;
																	}
																	if (Loading.achievements[2] == 35)
																	{
																		Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
																		Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
																		if (Loading.soundOn)
																		{
																			GameObject.Find("AchivmentSound").audio.Play();
																		}
																		Achivment.animation.Play();
																		novac.transform.particleSystem.Play();
																		novac.transform.particleSystem.Play();
																		points = points + 3000;
																	}
																}
																else
																{
																	this.confirmationNeeded = true;
																	this.confirmationNeededInApp = true;
																	GameObject.Find("BlackPozadina").animation["black"].time = 0f;
																	GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
																	GameObject.Find("BlackPozadina").animation.Play("black");
																	GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + ((int)(250f + (this.FridgeTime - 2f) / 0.4f * 500f)).ToString() + " coins\nto upgrade your Fridge. ";
																	GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
																	GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
																	GameObject.Find("RESET YES NO").animation.Play();
																}
															}
															else
															{
																if (released == "UpgradeMaxHP")
																{
																	// Max HP cost is 250 + (Maxlife - 50) / 5 × 250,
																	// cast to int, so Maxlife 55 gives 500. The purchase
																	// adds 5 to current life as well as to Maxlife, so
																	// the missing amount stays the same.
																	if (this.points >= (int)(250f + (Maxlife - 50f) / 5f * 250f))
																	{
																		this.points -= (int)(250f + (Maxlife - 50f) / 5f * 250f);
																		using (AndroidJavaClass jc11 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
																		using (AndroidJavaObject jo15 = jc11.GetStatic<AndroidJavaObject>("currentActivity"))
																		{
																			jo15.Call("BuyPower", "MaxHP");
																		}
																		this.life += 5f;
																		this.novac.transform.particleSystem.Play();
																		// Health indicators use Maxlife before its +5. The
																		// first piece shows health2 above 57, health3 above
																		// 62 and health6 above 87. The bar shows health1,
																		// then health4 above 67 and health5 above 77. At 52
																		// or less both are hidden.
																		if (Maxlife > 52f)
																		{
																			if (Maxlife > 87f)
																			{
																				this.upgradeHealthNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("health6").GetComponent<MeshFilter>().mesh;
																				this.upgradeHealthNesto.renderer.enabled = true;
																			}
																			else
																			{
																				if (Maxlife > 62f)
																				{
																					this.upgradeHealthNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("health3").GetComponent<MeshFilter>().mesh;
																					this.upgradeHealthNesto.renderer.enabled = true;
																				}
																				else
																				{
																					if (Maxlife > 57f)
																					{
																						this.upgradeHealthNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("health2").GetComponent<MeshFilter>().mesh;
																						this.upgradeHealthNesto.renderer.enabled = true;
																					}
																					else
																					{
																						this.upgradeHealthNesto.renderer.enabled = false;
																					}
																				}
																			}
																			if (Maxlife > 77f)
																			{
																				this.upgradeHealthBar.GetComponent<MeshFilter>().mesh = GameObject.Find("health5").GetComponent<MeshFilter>().mesh;
																			}
																			else
																			{
																				if (Maxlife > 67f)
																				{
																					this.upgradeHealthBar.GetComponent<MeshFilter>().mesh = GameObject.Find("health4").GetComponent<MeshFilter>().mesh;
																				}
																				else
																				{
																					this.upgradeHealthBar.GetComponent<MeshFilter>().mesh = GameObject.Find("health1").GetComponent<MeshFilter>().mesh;
																				}
																			}
																			this.upgradeHealthBar.renderer.enabled = true;
																		}
																		else
																		{
																			this.upgradeHealthNesto.renderer.enabled = false;
																			this.upgradeHealthBar.renderer.enabled = false;
																		}
																		if (Loading.soundOn)
																		{
																			GameObject.Find("buysounds").audio.Play();
																		}
																		Upgradebljesak.transform.position = GameObject.Find("UpgradeMaxHPText2").transform.position + Vector3.up * 1.2f;
																		this.Upgradebljesak.transform.GetChild(0).animation.Stop();
																		this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");
																		this.Maxlife = Maxlife + 5f;
																		// The bar is rescaled after both life and Maxlife
																		// have risen by 5.
																		this.HealthBar.localScale = new Vector3(Mathf.Clamp01(this.life / Maxlife), 1, 1);


																		Loading.achievements[2] += 1;
																		Loading.syncAchivements[2] = false;

																		if (Loading.achievements[2] == 3)
																		{
																			Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
																			Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
																			if (Loading.soundOn)
																			{
																				GameObject.Find("AchivmentSound").audio.Play();
																			}
																			Achivment.animation.Play();
																			novac.transform.particleSystem.Play();
																			points = points + 50;
																		}
																		if (Loading.achievements[2] == 10)
																		{
																			Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
																			Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
																			if (Loading.soundOn)
																			{
																				GameObject.Find("AchivmentSound").audio.Play();
																			}
																			Achivment.animation.Play();
																			novac.transform.particleSystem.Play();
																			points = points + 500;
																		}
																		if (Loading.achievements[2] == 35)
																		{
																			Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
																			Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
																			if (Loading.soundOn)
																			{
																				GameObject.Find("AchivmentSound").audio.Play();
																			}
																			Achivment.animation.Play();
																			novac.transform.particleSystem.Play();
																			novac.transform.particleSystem.Play();
																			points = points + 3000;
																		}
																	}
																	else
																	{
																		this.confirmationNeeded = true;
																		this.confirmationNeededInApp = true;
																		GameObject.Find("BlackPozadina").animation["black"].time = 0f;
																		GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
																		GameObject.Find("BlackPozadina").animation.Play("black");
																		GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + ((int)(250f + (Maxlife - 50f) / 5f * 250f)).ToString() + " coins\nto upgrade your maximum life points. ";
																		GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
																		GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
																		GameObject.Find("RESET YES NO").animation.Play();
																	}
																}
																else
																{
																	if (released == "UpgradeRegen")
																	{
																		// Regen cost is 250 + 250 × (regen - 0.5) / 0.2,
																		// cast to int, so regen 0.7 gives about 500. Unlike
																		// the other upgrades, regen is raised before its
																		// indicator is chosen.
																		if (this.points >= (int)(250f + 250f * ((this.regen - 0.5f) / 0.2f)))
																		{
																			this.points -= (int)(250f + 250f * ((this.regen - 0.5f) / 0.2f));
																			this.regen = this.regen + 0.2f;
																			using (AndroidJavaClass jc3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
																			using (AndroidJavaObject jo10 = jc3.GetStatic<AndroidJavaObject>("currentActivity"))
																			{
																				jo10.Call("BuyPower", "Regeneration");
																			}
																			Upgradebljesak.transform.position = GameObject.Find("UpgradeRegenText2").transform.position + Vector3.up * 1.2f;
																			// The battery mesh follows the new regen. It shows
																			// regen1 up to 0.6, regen2 above 0.6, regen3 above
																			// 0.8, regen4 above 1, regen5 above 1.5 and regen6
																			// above 2; at 0.5 or less it is hidden.
																			if (this.regen > 0.5f)
																			{
																				if (this.regen > 2f)
																				{
																					this.upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen6").GetComponent<MeshFilter>().mesh;
																				}
																				else
																				{
																					if (this.regen > 1.5f)
																					{
																						this.upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen5").GetComponent<MeshFilter>().mesh;
																					}
																					else
																					{
																						if (this.regen > 1f)
																						{
																							this.upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen4").GetComponent<MeshFilter>().mesh;
																						}
																						else
																						{
																							if (this.regen > 0.8f)
																							{
																								this.upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen3").GetComponent<MeshFilter>().mesh;
																							}
																							else
																							{
																								if (this.regen > 0.6f)
																								{
																									this.upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen2").GetComponent<MeshFilter>().mesh;
																								}
																								else
																								{
																									this.upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen1").GetComponent<MeshFilter>().mesh;
																								}
																							}
																						}
																					}
																				}
																				this.upgradeRegenBaterije.renderer.enabled = true;
																			}
																			else
																			{
																				this.upgradeRegenBaterije.renderer.enabled = false;
																			}
																			if (Loading.soundOn)
																			{
																				GameObject.Find("buysounds").audio.Play();
																			}
																			this.Upgradebljesak.transform.GetChild(0).animation.Play("Bljesak");
																			this.novac.transform.particleSystem.Play();


																			Loading.achievements[2] += 1;
																			Loading.syncAchivements[2] = false;

																			if (Loading.achievements[2] == 3)
																			{
																				Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH4").GetComponent<MeshFilter>().mesh;
																				Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Newbie upgrade";
																				if (Loading.soundOn)
																				{
																					GameObject.Find("AchivmentSound").audio.Play();
																				}
																				Achivment.animation.Play();
																				novac.transform.particleSystem.Play();
																				points = points + 50;
																			}
																			if (Loading.achievements[2] == 10)
																			{
																				Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH5").GetComponent<MeshFilter>().mesh;
																				Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Pro upgrade";
																				if (Loading.soundOn)
																				{
																					GameObject.Find("AchivmentSound").audio.Play();
																				}
																				Achivment.animation.Play();
																				novac.transform.particleSystem.Play();
																				points = points + 500;
																			}
																			if (Loading.achievements[2] == 35)
																			{
																				Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH6").GetComponent<MeshFilter>().mesh;
																				Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Master upgrade";
																				if (Loading.soundOn)
																				{
																					GameObject.Find("AchivmentSound").audio.Play();
																				}
																				Achivment.animation.Play();
																				novac.transform.particleSystem.Play();
																				novac.transform.particleSystem.Play();
																				points = points + 3000;
																			}
																		}
																		else
																		{
																			this.confirmationNeeded = true;
																			this.confirmationNeededInApp = true;
																			GameObject.Find("BlackPozadina").animation["black"].time = 0f;
																			GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
																			GameObject.Find("BlackPozadina").animation.Play("black");
																			GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least " + ((int)(250f + 250f * ((this.regen - 0.5f) / 0.2f))).ToString() + " coins\nto upgrade your regeneration.";
																			GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
																			GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
																			GameObject.Find("RESET YES NO").animation.Play();
																		}
																	}
																	else
																	{
																		// Repair costs 20 coins for 5 life, clamped to
																		// Maxlife and snapped to full within 1 point, so
																		// life 56.3 of 60 becomes 60. It does not count
																		// toward the purchase achievements. The first repair
																		// clears the Tutorial6 hint and sets firstRepaired,
																		// which lifts the repair-only restriction on
																		// presses.
																		if (released == "UpgradeRepair")
																		{
																			if (this.points >= 20 && this.life < Maxlife)
																			{
																				firstRepaired = true;
																				GameObject.Find("Tutorial6").transform.GetChild(0).animation.Stop();
																				GameObject.Find("Tutorial6").transform.GetChild(0).renderer.enabled = false;
																				this.novac.transform.particleSystem.Play();
																				if (Loading.soundOn)
																				{
																					GameObject.Find("buysounds").audio.Play();
																				}
																				this.points -= 20;
																				this.life = UnityEngine.Mathf.Clamp(this.life + 5f, 0f, this.Maxlife);

																				if (this.life > this.Maxlife - 1f)
																				{
																					this.life = this.Maxlife;
																				}
																				this.ReduceHP(0f);
																			}
																			else
																			{
																				// With fewer than 20 coins the coin dialog opens.
																				// With life already full, the "RESET YES NO2"
																				// message opens instead, and YES2 closes it.
																				if (this.points < 20)
																				{
																					this.confirmationNeeded = true;
																					this.confirmationNeededInApp = true;
																					GameObject.Find("BlackPozadina").animation["black"].time = 0f;
																					GameObject.Find("BlackPozadina").animation["black"].speed = 1f;
																					GameObject.Find("BlackPozadina").animation.Play("black");
																					GameObject.Find("SomeText1").transform.GetComponent<TextMesh>().text = "You need at least 20 coins\nto repair your Blender.";
																					GameObject.Find("RESET YES NO").animation["Confirm2"].time = 0f;
																					GameObject.Find("RESET YES NO").animation["Confirm2"].speed = 1f;
																					GameObject.Find("RESET YES NO").animation.Play();
																				}
																				else
																				{
																					if (this.life >= this.Maxlife)
																					{
																						this.confirmationNeeded = true;
																						GameObject.Find("RESET YES NO2").transform.FindChild("Meni Reset2?").transform.localScale = new Vector3(1.4f, 1.4f, 1.3f);
																						GameObject.Find("SomeText2").transform.GetComponent<TextMesh>().text = "Your blender is completely fixed.\n You do not need to fix it any more.";
																						GameObject.Find("RESET YES NO2").animation["Confirm2"].time = 0f;
																						GameObject.Find("RESET YES NO2").animation["Confirm2"].speed = 1f;
																						GameObject.Find("RESET YES NO2").animation.Play();
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
											// Runs after every matched release and restores the
											// Continue button's scale and material.
											GameObject.Find("UpgradeContinue").transform.localScale = new Vector3(1f, 1f, 1f);
											GameObject.Find("UpgradeContinue").renderer.sharedMaterial = this.ContinueMaterial;
										}
									}
								}
							}
						}
						else
						{
							// Wave 1 of difficulty 1 has no upgrade screen. The next wave is
							// released at once, and startlife and startPoints are snapshotted just
							// as Continue does.
							hideWin = true;
							showWin = false;
							startlife = life;
							startPoints = points;
							if (Loading.soundOn)
							{
								blen1sound.audio.Play();
							}
						}
					}
				}
				else
				{
					// hideWin starts Spawn once, on the first frame after the screen closes. The
					// upgrade menu slides toward x -50 at 1 unit per frame.
					if (hideWin)
					{
						hideWin = false;
						StartCoroutine("Spawn");
					}
					menuUpgrade.position = new Vector3(Mathf.MoveTowards(menuUpgrade.position.x, -50f, 1f), menuUpgrade.position.y, menuUpgrade.position.z);
				}
				// Vertical camera follow. While a bubble is more than 2.5 above forceTo, vred
				// moves toward its y at 1 unit per second, capped at plafon - 4 and at defCameray
				// + 1.5. With several high bubbles, each one nudges vred in turn within the same
				// frame. If no bubble qualifies, vred eases back toward defCameray.
				bool cameraFollows = false;
				if (this.existingBubbles > 0)
				{
					foreach (GameObject bubble in this.bubbles)
					{
						if (bubble != null)
						{
							if (bubble.transform.position.y > this.forceTo.position.y+2.5f)
							{
								this.vred = Mathf.MoveTowards(this.vred, bubble.transform.position.y, Time.deltaTime);
								if (this.vred >= this.plafon-4f)
								{
									this.vred = this.plafon-4f;
								}
								if (this.vred - this.defCameray > 1.5f)
								{
									this.vred = this.defCameray + 1.5f;
								}

								cameraFollows = true;
								Mejn.transform.position = new Vector3(Mejn.transform.position.x, this.vred, Mejn.transform.position.z);
							}
						}
					}
				}
				if (!cameraFollows)
				{
					this.vred = Mathf.MoveTowards(this.vred, this.defCameray, Time.deltaTime);
					Mejn.transform.position = new Vector3(Mejn.transform.position.x, this.vred, Mejn.transform.position.z);
				}
				// The displayed juice level steps 0.01 per frame toward juice and stays within 0
				// to 1. It scales the juice object's parent on y, and the juice renderer is hidden
				// at exactly 0.
				if (juiceOnLevel != juice)
				{
					if (juiceOnLevel < juice+0.01f)
					{
						juiceOnLevel += 0.01f;
						if (juiceOnLevel > 1f)
						{
							juiceOnLevel = 1f;
						}
					}
					else
					{
						juiceOnLevel -= 0.01f;
						if (juiceOnLevel < 0f)
						{
							juiceOnLevel = 0f;
						}
					}
				}
				GameJuice.transform.parent.localScale = new Vector3(1f, juiceOnLevel, 1f);
				if (juiceOnLevel == 0f)
				{
					GameJuice.renderer.enabled = false;
				}
				else
				{
					GameJuice.renderer.enabled = true;
				}
				// The HUD shows coins with no decimals and life as the rounded current value over
				// Maxlife, such as "45/60".
				this.Pointstext.text = this.points.ToString("F0");
				this.HealthText.text = this.life.ToString("F0") + "/" + Maxlife;

				// play is true while a wave is being fought and is cleared at death and at wave
				// end. Everything below, including regeneration and input, runs only while it is
				// set.
				if (this.play)
				{
					// Tutorial prompts on difficulty 1, wave 0. "Tutorial" repeats until the first
					// selection, then "Tutorial2" repeats until the first kill; each replays
					// whenever its previous run has ended.
					if(difficulty==1 && wave == 0) {
						if(!firstSelected) {
							if(!Tutorial.animation.isPlaying) {
							
								GameObject.Find("TutorialText").GetComponent<TextMesh>().text = "Circle around\nthe fruit!";
								GameObject.Find("TutorialText").renderer.enabled = true;
								Tutorial.animation.Play("Tutorial");
							}
						} else if(!firstKilled && !Tutorial.animation.isPlaying) {
							GameObject.Find("TutorialText").GetComponent<TextMesh>().text = "Throw the ballon\nin blender!";
							
							Tutorial.animation.Play("Tutorial2");
						}
					}

					// Death reports the level to the Android activity as (difficulty - 1) × 20 +
					// wave, so difficulty 2, wave 5 gives 25. It ends play and switches to the
					// game-over state. Only 75% of this wave's coin gain is kept: startPoints 1000
					// with points 1400 gives 1300.
					if (this.life <= 0f)
					{
						using (AndroidJavaClass jc14 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
						using (AndroidJavaObject jo17 = jc14.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							jo17.Call("KilledOnLevel", ((difficulty - 1) * 20 + wave));
						}
						
						play = false;
						gameOver = 1;
						blen1sound.audio.Stop();
						blen2sound.audio.Stop();
						blen3sound.audio.Stop();
						if (Loading.soundOn)
						{
							GameObject.Find("GameOverSound").audio.Play();
						}
						points = startPoints + (int)((points - startPoints) * 0.75f);
						GameObject.Find("Fleka").animation.Play();

						(GameObject.Find("Fleka").transform.FindChild("fleka partilkli").particleSystem).Emit(100);
						// Every remaining enemy is notified through Bools. The last argument is
						// true when Ledd's alpha is not 0.
						foreach (GameObject drugo in objects)
						{
							if (drugo != null) drugo.GetComponent<enemy>().Bools(true,false,true,Ledd.color.a==0?false:true);
						}
					}
					else
					{
						// Once per second while not spawning, numberTotal is forced to 0 if no
						// listed object remains other than "OrahPrefab(Clone)" objects. Null
						// entries count as gone. That zero is what triggers the wave end below.
						if (!this.spawning && this.SyncTime + 1f < Time.time)
						{
							this.SyncTime = Time.time;
							if (this.objects.Count == 0)
							{
								this.numberTotal = 0;
							}
							int remainingEnemies = 0;
							foreach (GameObject enemyObject in this.objects)
							{
								if (enemyObject != null && enemyObject.name != "OrahPrefab(Clone)")
								{
									remainingEnemies++;
								}
							}
							if (remainingEnemies == 0)
							{
								this.numberTotal = 0;
							}
						}
						// Shake: the blender body moves by drmusanje each frame and reverses
						// direction when its |x| strays more than 0.003 from |startBlend|. The
						// cutter moves twice that amount on y.
						if (Mathf.Abs(Mathf.Abs(this.BlenderBody.position.x) - Mathf.Abs(startBlend)) > 0.003f)
						{
							this.drmusanje = -this.drmusanje;
						}
						this.BlenderBody.Translate(this.drmusanje, 0, 0);
						this.Sekac.Translate(0f, this.drmusanje * 2, 0f);
						// During play the camera rig eases back to mejnPosition at 2 units per
						// second.
						if (Mejn.transform.position != this.mejnPosition)
						{
							Mejn.transform.position = Vector3.MoveTowards(Mejn.transform.position, this.mejnPosition, Time.deltaTime * 2f);
						}
						// Each power's lamp lights while its one-use flag marks the power as
						// available.
						if (this.FridgeOnce)
						{
							this.LampaFridz.enabled = true;
						}
						if (this.FanOnce)
						{
							this.LampaDuvaljka.enabled = true;
						}
						if (this.BlenderOnce)
						{
							this.LampaBlender.enabled = true;
						}
						// Runs only while unpaused. Regeneration adds regen × deltaTime, clamped
						// to Maxlife, so regen 0.7 at 50 frames per second adds 0.014 per frame.
						// The same gate covers the wave end, the Back key and all play input.
						if (Time.timeScale != 0f)
						{
							this.life = Mathf.Clamp(this.life + this.regen * Time.deltaTime, 0f, this.Maxlife);
							this.HealthBar.localScale = new Vector3(Mathf.Clamp01(this.life / Maxlife), 1, 1);
							this.ReduceHP(0f);
							// Wave end turns the lamps off and resets the power buttons. It
							// reports the passed level to the activity with the same (difficulty -
							// 1) × 20 + wave number, clears all powers and destroys the listed
							// objects. Wave 0 is the tutorial and loops; any other wave opens the
							// upgrade screen.
							if (this.numberTotal <= 0 && this.play)
							{
								this.LampaFridz.enabled = false;
								this.LampaDuvaljka.enabled = false;
								this.LampaBlender.enabled = false;
								GameObject.Find("dugme blender").transform.localScale = new Vector3(1f, 1f, 1f);
								GameObject.Find("dugme frizider").transform.localScale = new Vector3(1f, 1f, 1f);
								GameObject.Find("dugme duvaljka").transform.localScale = new Vector3(1f, 1f, 1f);
								this.FridgeClicked = false;
								this.DuvaljkaClicked = false;
								this.BlenderClicked = false;
								using (AndroidJavaClass jc15 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
								using (AndroidJavaObject jo18 = jc15.GetStatic<AndroidJavaObject>("currentActivity"))
								{
									jo18.Call("PassedLevel", ((difficulty - 1) * 20 + wave));
								}
                                
								this.BlenderOn = (this.FanOn = (this.FridgeOn = false));
								// The objects are destroyed but the list is kept. Unity makes
								// destroyed objects compare equal to null, and the null checks
								// above treat those entries as gone.
								foreach (GameObject cel in this.objects)
								{
									Destroy(cel);
								}
								if (wave != 0)
								{

									// Finishing wave 1 stops tutorial hints 2 to 4 and moves them
									// to y 50.
									if(wave == 1) {

										GameObject.Find("Tutorial2").transform.GetChild(0).transform.animation.Stop();
										GameObject.Find("Tutorial3").transform.GetChild(0).transform.animation.Stop();
										GameObject.Find("Tutorial4").transform.GetChild(0).transform.animation.Stop();

										GameObject.Find("Tutorial2").transform.position = Vector3.up * 50;
										GameObject.Find("Tutorial3").transform.position = Vector3.up * 50;
										GameObject.Find("Tutorial4").transform.position = Vector3.up * 50;
									}

									// Before the first purchase, coins are topped up to at least
									// 100, the price of the first bubble, and the Tutorial5 hint
									// starts.
									if(!firstBought) {
									
										if(points<100) 
											points = 100;


										GameObject.Find("Tutorial5").transform.GetChild(0).animation.Play();
										
									}

									base.StopCoroutine("FireFridge");
									base.StopCoroutine("FireFan");
									FanOn = false;
									GameObject.Find("ledNaStolu").renderer.enabled = false;
									this.Ledd.color = new Color(this.Ledd.color.r, this.Ledd.color.g, this.Ledd.color.b, 0f);
									GameObject.Find("duvaljka").animation.Stop("KlimaDuva");
									this.Ventilator.Stop();
									GameObject.Find("blow").audio.Stop();
									this.Fridge.Stop();
									GameObject.Find("freeze").audio.Stop();
									this.FridgeOn = false;
									// The wave advances unless it was replayed from pause; in that
									// case the replay flag is consumed instead.
									if (!this.replay)
									{
										wave++;
									}
									else
									{
										this.replay = false;
									}
									this.showWin = true;
									this.ReduceHP(0f);
									GameObject.Find("WaveTextJagoda").GetComponent<TextMesh>().text = wave.ToString();
									if (wave > 0)
									{
										// "Zatamni" plays forward at each non-tutorial wave end,
										// and Continue reverses it.
										GameObject.Find("PravaPozadina2").animation["Zatamni"].time = 0f;
										GameObject.Find("PravaPozadina2").animation["Zatamni"].speed = 1f;
										GameObject.Find("PravaPozadina2").animation.Play("Zatamni");
									}
									// From wave 100 on, the "TronePozadina" background is shown.
									if (wave > 99)
									{
										GameObject.Find("TronePozadina").renderer.enabled = true;
									}
									// Wave achievements: index 0 when difficulty 1 reaches wave 2
									// (+50 coins), index 6 at wave 60 (+10000), and index 9 at
									// wave 101 (+5000). Each checks its stored value first, so it
									// awards once.
									if (difficulty == 1 && wave == 2 && Loading.achievements[0] == 0)
									{
										Loading.achievements[0] = 1;
										Loading.syncAchivements[0] = false;
										Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH").GetComponent<MeshFilter>().mesh;
										Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "First juice";
										if (Loading.soundOn)
										{
											GameObject.Find("AchivmentSound").audio.Play();
										}
										Achivment.animation.Play();
										this.novac.transform.particleSystem.Play();
										this.novac.transform.particleSystem.Play();
										this.points += 50;
									}
									if (wave == 60 && Loading.achievements[6] == 0)
									{
										Loading.achievements[6] = 1;
										Loading.syncAchivements[6] = false;
										Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH13").GetComponent<MeshFilter>().mesh;
										Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Get to wave 60";
										if (Loading.soundOn)
										{
											GameObject.Find("AchivmentSound").audio.Play();
										}
										Achivment.animation.Play();
										this.novac.transform.particleSystem.Play();
										this.novac.transform.particleSystem.Play();
										this.points += 10000;
									}
									if (wave == 101 && Loading.achievements[9] != 1)
									{
										Loading.achievements[9] = 1;
										Loading.syncAchivements[9] = false;
										Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH10").GetComponent<MeshFilter>().mesh;
										Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text = "Blender King!";
										if (Loading.soundOn)
										{
											GameObject.Find("AchivmentSound").audio.Play();
										}
										Achivment.animation.Play();
										this.novac.transform.particleSystem.Play();
										this.novac.transform.particleSystem.Play();
										this.points += 5000;
									}
									// Clearing play stops regeneration, the spawn check and
									// gestures until play is set again for the next wave.
									this.declined = false;
									this.play = false;
								}
								else
								{
									// In the tutorial wave, tutorialNumb counts passes and the
									// wave becomes 1 on the third. Spawn restarts immediately,
									// with no upgrade screen.
									tutorialNumb++;
									if (tutorialNumb >= 3)
									{
										wave++;
									}
									base.StartCoroutine("Spawn");
								}
								// End-of-wave reward: remaining life, truncated, is added as
								// coins. Life then heals by 20% of Maxlife without exceeding it
								// and snaps to full within 1. Life 40 of 60 gives 40 coins and
								// leaves life at 52.
								points += (int)life;
								life = Mathf.Clamp(life + 0.2f * Maxlife, life, Maxlife);
								if (life > Maxlife - 1f)
								{
									life = Maxlife;
								}
								ReduceHP(0f);
								// The int cast applies to juice before the doubling, so a juice of
								// 1 adds 2 coins and 0.95 adds 0.
								if (juice >= 0.9f * juiceOnLevel)
								{
									points += (int)juice * 2;
								}
								// Repair tutorial: if no repair has been made and life is short by
								// more than 1, coins are topped up to 20, the price of one repair,
								// and the Tutorial6 hint plays.
								if (!firstRepaired && life < Maxlife - 1f)
								{
									if (points < 20)
									{
										points = 20;
									}
									GameObject.Find("Tutorial6").transform.GetChild(0).animation.Play();
								}
							}
							// The combo resets once more than 1 second has passed since bonusTime
							// was set.
							if (this.bonusTime != 0f && Time.time - this.bonusTime > 1f)
							{
								this.bonusTime = 0f;
								this.combo = 0;
							}
							// Back during play pauses the game; the pause branch above takes over
							// from the next frame.
							if (Input.GetKeyUp(KeyCode.Escape))
							{
								Time.timeScale = 0f;
							}
							// A press restarts the spawn-check timer. isOnBubble gives -1 when no
							// bubble is hit. Otherwise SelectedBubble is grabbed: its animation
							// stops, its scale resets, it moves to the touch point, its velocity
							// is zeroed and gravity is turned off.
							if (Input.GetMouseButtonDown(0))
							{
								this.SyncTime = Time.time;
								this.pickedPosition = -1;
								this.pickedPosition = this.isOnBubble(Input.mousePosition);
								if (this.pickedPosition != -1)
								{
									this.SelectedBubble.animation.Stop();
									this.SelectedBubble.transform.localScale = new Vector3(1f, 1f, 0.3f);
									this.stopbubble = false;
									this.SelectedBubble.transform.position = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z);
									this.SelectedBubble.rigidbody.velocity = Vector3.zero;
									this.SelectedBubble.GetComponent<bubbleScript>().variable = true;
									this.pickedUp = true;
									this.SelectedBubble.rigidbody.useGravity = false;
								}
								else
								{
									// Power buttons respond only while their one-use flag is set;
									// the pause button always responds.
									string pressed = this.RaycastFunct2(Input.mousePosition);
									if (this.FridgeOnce && pressed == "dugme frizider")
									{
										this.ClickedOn = "dugme frizider";
										this.FridgeClicked = true;
										GameObject.Find("dugme frizider").transform.localScale = new Vector3(0.9f, 0.9f, 1);
										this.AnimateButton(GameObject.Find("dugme frizider"), 1);
									}
									if (this.BlenderOnce && pressed == "dugme blender")
									{
										this.ClickedOn = "dugme blender";
										this.AnimateButton(GameObject.Find("dugme blender"), 1);
										this.BlenderClicked = true;
										GameObject.Find("dugme blender").transform.localScale = new Vector3(0.9f, 0.9f, 1);
									}
									if (this.FanOnce && pressed == "dugme duvaljka")
									{
										this.AnimateButton(GameObject.Find("dugme duvaljka"), 1);
										this.ClickedOn = "dugme duvaljka";
										GameObject.Find("dugme duvaljka").transform.localScale = new Vector3(0.9f, 0.9f, 1);
										this.DuvaljkaClicked = true;
									}
									if (pressed == "Meni dugme pauza2")
									{
										this.ClickedOn = "Meni dugme pauza2";
										this.AnimateButton(GameObject.Find("Meni dugme pauza2"), 1);
									}
								}
								// A press that hit neither a power button nor a bubble starts the
								// circle gesture: a fresh point list that AddToList fills every
								// 0.02 seconds.
								if (!this.FridgeClicked && !this.BlenderClicked && !this.DuvaljkaClicked && !this.pickedUp)
								{
									this.list = new ArrayList();
									base.InvokeRepeating("AddToList", 0f, 0.02f);
								}
							}
							else
							{
								if (Input.GetMouseButtonUp(0))
								{
									this.SyncTime = Time.time;
									GameObject.Find("dugme blender").transform.localScale = new Vector3(1f, 1f, 1f);
									GameObject.Find("dugme frizider").transform.localScale = new Vector3(1f, 1f, 1f);
									GameObject.Find("dugme duvaljka").transform.localScale = new Vector3(1f, 1f, 1f);
									if (this.pickedPosition != -42)
									{
										// Throw: gravity comes back on. Each velocity axis is the
										// last touch delta divided by 1.2, keeping its sign, with
										// the magnitude clamped to 14 + 1.2 × |bubble x|; both
										// axes use the x position. A delta of (24, -6) at x = 2
										// gives a limit of 16.4 and a velocity of (16.4, -5).
										if (this.pickedPosition != -1)
										{
											this.pickedUp = false;
											this.SelectedBubble.rigidbody.useGravity = true;
											this.pickedPosition = -1;
											Vector3 bubblePosition = this.SelectedBubble.rigidbody.position;
											Vector3 releasePoint = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z);
											float throwX = 20f * (-bubblePosition.x + releasePoint.x);
											float throwY = 10f * (-bubblePosition.y + releasePoint.y);
											if (throwX > 12f + 2f * Mathf.Abs(releasePoint.x))
											{
												throwX = 12f + 2f * Mathf.Abs(releasePoint.x);
											}
											if (throwY > 12f + 2f * Mathf.Abs(releasePoint.y))
											{
												throwY = 12f + 2f * Mathf.Abs(releasePoint.y);
											}
											if (throwX < -(12f + 2f * Mathf.Abs(releasePoint.y)))
											{
												throwX = -(12f + 2f * Mathf.Abs(releasePoint.x));
											}
											if (throwY < -(12f + 2f * Mathf.Abs(releasePoint.y)))
											{
												throwY = -(12f + 2f * Mathf.Abs(releasePoint.y));
											}
											this.SelectedBubble.rigidbody.velocity = new Vector3((deltaVAl.x / 1.2f > 0) ? Mathf.Clamp(deltaVAl.x / 1.2f, 0f, 14f + 1.2f * Mathf.Abs(this.SelectedBubble.transform.position.x)) : -Mathf.Clamp(Mathf.Abs(deltaVAl.x / 1.2f), 0f, 14f + 1.2f * Mathf.Abs(this.SelectedBubble.transform.position.x)), (deltaVAl.y / 1.2f > 0) ? Mathf.Clamp(deltaVAl.y / 1.2f, 0f, 14f + 1.2f * Mathf.Abs(this.SelectedBubble.transform.position.x)) : -Mathf.Clamp(Mathf.Abs(deltaVAl.y / 1.2f), 0f, 14f + 1.2f * Mathf.Abs(this.SelectedBubble.transform.position.x)), 0);
											// The bubble script receives the release point in
											// world space as its FlyPosition.
											this.SelectedBubble.GetComponent<bubbleScript>().FlyPosition = releasePoint;
										}
										if (this.ClickedOn != string.Empty)
										{
											this.AnimateButton(GameObject.Find(this.ClickedOn), 2);
										}
										string released = this.RaycastFunct2(Input.mousePosition);
										// The pause button fires only when both the press and the
										// release were on it.
										if (released == "Meni dugme pauza2" && this.ClickedOn == "Meni dugme pauza2")
										{
											this.ClickedOn = string.Empty;
											Time.timeScale = 0f;
										}
										// Releasing on the same power button uses its one charge:
										// the flag and lamp go off, the start time is recorded and
										// FireFridge, FireFan or FireBlender starts. Releasing
										// elsewhere only cancels the press, and the flag stays set
										// for another try.
										if (this.FridgeClicked)
										{
											GameObject.Find("dugme frizider").transform.localScale = new Vector3(1f, 1f, 1f);
											this.AnimateButton(GameObject.Find("dugme frizider"), 2);
											this.ClickedOn = string.Empty;
											if (released == "dugme frizider")
											{
												this.LampaFridz.enabled = false;
												this.FridgeOnce = false;
												this.PowerTimeFridge = Time.time;
												this.FridgeClicked = false;
												this.FridgeOnce = false;
												base.StartCoroutine("FireFridge");
											}
										}
										else
										{
											if (this.DuvaljkaClicked)
											{
												GameObject.Find("dugme duvaljka").transform.localScale = new Vector3(1f, 1f, 1f);
												this.AnimateButton(GameObject.Find("dugme duvaljka"), 2);
												this.ClickedOn = string.Empty;
												if (released == "dugme duvaljka")
												{
													this.LampaDuvaljka.enabled = false;
													this.FanOnce = false;
													this.PowerTimeDuvaljka = Time.time;
													this.DuvaljkaClicked = false;
													base.StartCoroutine("FireFan");
												}
											}
											else
											{
												if (this.BlenderClicked)
												{
													GameObject.Find("dugme blender").transform.localScale = new Vector3(1f, 1f, 1f);
													this.AnimateButton(GameObject.Find("dugme blender"), 2);
													this.ClickedOn = string.Empty;
													if (released == "dugme blender")
													{
														this.LampaBlender.enabled = false;
														this.PowerTimeBlender = Time.time;
														this.BlenderClicked = false;
														this.BlenderOnce = false;
														base.StartCoroutine("FireBlender");
													}
												}
												else
												{
													// Gesture end: sampling stops, and the loop counts
													// only if the release is near the first sampled
													// point. In that case the release point and the
													// first point are appended to close the shape, Test
													// evaluates it and the trail shows for 0.1 seconds.
													// Otherwise the points are dropped and the trail is
													// hidden.
													if (!this.pickedUp)
													{
														this.FridgeClicked = (this.DuvaljkaClicked = (this.BlenderClicked = (this.pickedUp = false)));
														base.CancelInvoke("AddToList");
														if (this.list.Count > 0)
														{
															if (this.isNear(Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z), (Vector3)this.list[0]))
															{
																this.list.Add(Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z));
																this.toMove.position = (Vector3)this.list[this.list.Count - 1];
																this.list.Add((Vector3)this.list[0]);
																this.toMove.position = (Vector3)this.list[0];
																this.Test();
																this.trail.time = 0.1f;
																this.list = new ArrayList();
															}
															else
															{
																this.list = new ArrayList();
																this.trail.time = 0f;
															}
														}
													}
													else
													{
														// A bubble still held without a picked position is
														// dropped under gravity.
														this.pickedUp = false;
														this.SelectedBubble.rigidbody.useGravity = true;
													}
													this.FridgeClicked = (this.DuvaljkaClicked = (this.BlenderClicked = (this.pickedUp = false)));
												}
											}
										}
									}
								}
								else
								{
									// Drag: while a bubble is held, it moves toward the touch at
									// up to 30 units per second and keeps its own z. stopbubble,
									// set elsewhere, freezes it in place.
									if (this.pickedUp)
									{
										Vector3 target = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * -Mejn.transform.position.z);
										if (!this.stopbubble)
										{
											this.SelectedBubble.rigidbody.position = Vector3.MoveTowards(this.SelectedBubble.rigidbody.position, new Vector3(target.x, target.y, this.SelectedBubble.rigidbody.position.z), Time.deltaTime * 30f);
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
