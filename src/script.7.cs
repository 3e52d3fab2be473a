/*
 * Runs the three appliance attacks as coroutines: freeze, kick and blow. Each one plays its sound
 * and animation, calls the matching method on every enemy in objects, and for freeze and blow
 * undoes the effect after a timed span. The attacks need firstKilled and a minimum tutorialNumb.
 * Each one parks its TutorialN marker out of the way. While the player is on that attack's
 * tutorial step, the attack also destroys the remaining enemies, replaces objects, advances
 * tutorialNumb and restarts Spawn. AnimateButton and AnimateButtonEnd shrink a button and darken
 * it when Onoff is 1, keeping its original material in the shared save field, which any other
 * Onoff value puts back.
 */
using UnityEngine;
using System.Collections;

public partial class script : MonoBehaviour {
    
    /// <summary>
    /// The freeze needs tutorialNumb above 2, so it is taught third. If the guard fails, the
    /// coroutine ends without ever yielding.
    /// </summary>
    private IEnumerator FireFridge(){ //led
        if (firstKilled && tutorialNumb > 2) {
            GameObject.Find ("Tutorial3").transform.GetChild (0).animation.Stop (); //stopa anim strelica
            GameObject.Find ("Tutorial3").transform.GetChild (1).GetChild (0).animation.Stop (); //stopa anim tasterOn

            // The marker is moved to (0,50,0) instead of being deactivated, so later
            // GameObject.Find calls for Tutorial3 can still locate it.
            GameObject.Find ("Tutorial3").transform.position = Vector3.up * 50;
            // The overlay alpha fades in over five 0.1 s steps: 0, 0.2, 0.3, 0.4, 0.55, 0.7.
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0);
            if(Loading.soundOn) GameObject.Find ("freezeStart").audio.Play ();
            if(Loading.soundOn) GameObject.Find ("freeze").audio.Play ();
            GameObject.Find ("ledNaStolu").animation.Play ("Zaledjivanje");
            Fridge.Play ();
            // Destroyed enemies compare equal to null under Unity's overloaded operator, so they
            // are skipped.
            foreach (GameObject nemy in objects) {
                if(nemy != null) nemy.GetComponent<enemy> ().FajerFridge ();
            }
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.2f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.3f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.4f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.55f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.7f);
            // The total freeze span equals FridgeTime: 0.5 s of fade-in, FridgeTime-1, then 0.5 s
            // of fade-out. For example, FridgeTime 5 gives 0.5 + 4 + 0.5 = 5 s, the same wait each
            // enemy's PaliFridge uses.
            yield return new WaitForSeconds(FridgeTime-1);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.7f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.55f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.4f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.3f);
            yield return new WaitForSeconds(0.1f);
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0.2f);
            GameObject.Find ("ledNaStolu").animation.Play ("Odledjivanje");
            Ledd.color = new Color (Ledd.color.r, Ledd.color.g, Ledd.color.b, 0);
            // Only the looping freeze sound is stopped here; freezeStart is left to finish.
            Fridge.Stop ();
            GameObject.Find ("freeze").audio.Stop ();
            foreach (GameObject nemy in objects) {
                if(nemy != null) nemy.GetComponent<enemy> ().UnFajerFridge ();
            }
            // Tutorial step 3 ends here. After a 2 s pause the enemies are cleared, tutorialNumb
            // goes to 4, and wave also advances, unlike the other two steps. Spawn is started by
            // name, so it can also be stopped by name.
            if (tutorialNumb == 3) {
                yield return new WaitForSeconds(2);
                foreach (GameObject enmy in objects) {
                    Destroy (enmy);
                }
                objects = new ArrayList();
                tutorialNumb += 1;
                wave += 1;
                StartCoroutine ("Spawn");
            }
        }

    }
    /// <summary>
    /// The kick is available from tutorialNumb 1, which makes it the first attack taught.
    /// </summary>
    private IEnumerator FireBlender(){
        if (firstKilled && tutorialNumb > 0) {
            GameObject.Find ("Tutorial4").transform.GetChild (0).animation.Stop (); //stopa anim strelica
            GameObject.Find ("Tutorial4").transform.GetChild (1).GetChild (0).animation.Stop (); //stopa anim tasterOn

            GameObject.Find ("Tutorial4").transform.position = Vector3.up * 50;
            BlenderBody.animation.Play ("blender rita");
            if(Loading.soundOn) GameObject.Find ("BlenderKick").audio.Play ();
            foreach (GameObject nemy in objects) {
                // The bool conversion of a UnityEngine.Object is false for null and for destroyed
                // objects.
                if(nemy) nemy.GetComponent<enemy> ().FajerBlender ();
            }
            yield return new WaitForSeconds(0.4f);
            // Resetting the counter after 0.4 s lets the next kick launch up to numberRitnutih
            // enemies again, because shooter's PaliBlender increments ritnutiDoSad and checks it
            // against numberRitnutih.
            ritnutiDoSad = 0;
            // Finishing tutorial step 1 moves to step 2 without changing wave.
            if (tutorialNumb == 1) {
                yield return new WaitForSeconds(2);
                foreach (GameObject enmy in objects) {
                    Destroy (enmy);
                }
                objects = new ArrayList();
                tutorialNumb += 1;
                StartCoroutine ("Spawn");
            }
        }

    }

    private IEnumerator FireFan(){
        if (firstKilled && tutorialNumb > 1) {
            GameObject.Find ("Tutorial2").transform.GetChild (0).animation.Stop (); //stopa anim strelica
            GameObject.Find ("Tutorial2").transform.GetChild (1).GetChild (0).animation.Stop (); //stopa anim tasterOn

            GameObject.Find ("Tutorial2").transform.position = Vector3.up * 50;
            if(Loading.soundOn) GameObject.Find ("blow").audio.Play ();
            Ventilator.Play ();
            // Enemies poll FanOn: shooter's PaliFan loops while it is true, and its trigger zones
            // are ignored while it is set. It must be cleared after FanTime, or those loops never
            // end.
            FanOn = true;
            foreach (GameObject nemy in objects) {
                if(nemy) nemy.GetComponent<enemy> ().FajerFan ();
            }
            GameObject.Find ("duvaljka").animation.Play ("KlimaDuva");
            yield return new WaitForSeconds (FanTime);
            FanOn = false;
            GameObject.Find ("duvaljka").animation.Stop ("KlimaDuva");
            Ventilator.Stop ();
            GameObject.Find ("blow").audio.Stop ();
            // Finishing tutorial step 2 moves to step 3.
            if (tutorialNumb == 2) {
                yield return new WaitForSeconds(2);
                foreach (GameObject enmy in objects) {
                    Destroy (enmy);
                }
                objects = new ArrayList();
                tutorialNumb += 1;
                StartCoroutine ("Spawn");
            }
        }

    }

    private void AnimateButton(GameObject btn, int Onoff){
        // The CrnoPozadina object never reacts to either call.
        if (btn.name != "CrnoPozadina") {
            if (Onoff == 1) {
                if (btn.name.Contains ("JustMainMenu")) {
                    // Each Onoff 1 scale is roughly 0.9 of the matching released scale: 1.28
                    // against 1.43, 1.4 against 1.6, and 0.9 against 1.
                    btn.transform.localScale = new Vector3 (1.28f, 1.28f, 1.28f);
                } else if(btn.name.Contains ("Meni buy")) {
                    btn.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
                } else { //ako je normalna tipka
                    btn.transform.localScale = new Vector3 (0.9f, 0.9f, 1);
                }
                // save is one shared field. Each Onoff 1 call must therefore be followed by the
                // release call on the same button before another button gets Onoff 1; otherwise
                // the darkened copy is what gets restored.
                save = new Material (btn.renderer.sharedMaterial);
                Material btnColor = new Material (btn.renderer.sharedMaterial);
                // Each colour channel drops by 0.2 while alpha is kept. For example, (1, 0.6, 0.4)
                // becomes (0.8, 0.4, 0.2).
                btnColor.color = new Color (save.color.r - 0.2f, save.color.g - 0.2f, save.color.b - 0.2f, save.color.a);
                btn.renderer.sharedMaterial = btnColor;
            } else {
                if (btn.name.Contains ("JustMainMenu")) {
                    btn.transform.localScale = new Vector3 (1.43f, 1.43f, 1.43f);
                } else if(btn.name.Contains ("Meni buy")) {
                    btn.transform.localScale = new Vector3 (1.6f, 1.6f, 1.6f);
                } else { //ako je normalna tipka	
                    btn.transform.localScale = new Vector3 (1f, 1f, 1f);
                }
                btn.renderer.sharedMaterial = save;
            }
        }

    }
    /// <summary>
    /// Same press and release cycle for a button whose resting scale is (1,2,1); the pressed scale
    /// (0.9,1.8,1) keeps the 0.9 ratio on x and y.
    /// </summary>
    private void AnimateButtonEnd(GameObject btn, int Onoff){
        if (btn.name != "CrnoPozadina") {
            if (Onoff == 1) {
                btn.transform.localScale = new Vector3 (0.9f, 1.8f, 1);
                save = new Material (btn.renderer.sharedMaterial);
                Material btnColor = new Material (btn.renderer.sharedMaterial);
                btnColor.color = new Color (save.color.r - 0.2f, save.color.g - 0.2f, save.color.b - 0.2f, save.color.a);
                btn.renderer.sharedMaterial = btnColor;
            } else {
                btn.transform.localScale = new Vector3 (1f, 2f, 1);
                btn.renderer.sharedMaterial = save;
            }
        }
    }
}
