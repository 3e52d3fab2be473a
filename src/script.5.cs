   /*
    * Applies damage, blend rewards and kill rewards to the player state, and runs the boss-finale
    * and tutorial-marker sequences for the game component. ReduceHP clamps life and switches
    * between four display states and two looping sounds by health percentage. AddPoints handles a
    * blended object: it adjusts life or score, counts achievements, emits particles and plays a
    * sound chosen from the object's name. When a "Boss" is blended, AddPoints starts FinalSpash,
    * which runs the ending, saves progress to PlayerPrefs and loads "FirstScene". DestroyEnemies
    * scores a removed object without blending effects, and ShowTutorial slides a per-wave marker
    * in and back out.
    */
   using System.Collections;
using UnityEngine;

public partial class script : MonoBehaviour
{
    void ReduceHP(float amount)
    {
        // Damage is ignored once gameOver is non-zero.
        if (this.gameOver==0) {
        // The clamp keeps life in [0, Maxlife], and a negative amount heals; e.g. life 30, Maxlife
        // 100 and amount 40 give 0.
        life = Mathf.Clamp(life - amount, 0, Maxlife);
        // The hit sound plays only for real damage, not for healing or a zero amount.
        if(amount >0 && Loading.soundOn)
        {   
        GameObject hitSound = Instantiate(GameObject.Find("VockaHit")) as GameObject;
        hitSound.audio.Play();
        // The cloned sound object is removed after one second, so repeated hits do not leave
        // clones behind.
        Destroy(hitSound,1);
        }
        // The bar's x scale is the remaining fraction of life, clamped to 0–1.
        HealthBar.localScale =new Vector3(Mathf.Clamp01(life / Maxlife), 1, 1);
        // The health percentage picks one of four bands: above 75, above 50, above 25, or the
        // rest. For example, life 60 of 100 gives 60, which enables s2 and stops both looping
        // sounds.
        if ((100 * life) / Maxlife > 75) {
            this.blen2sound.audio.Stop();
            this.blen3sound.audio.Stop();
            this.s2.enabled=false;
            this.s3.enabled=false;
            this.s4.enabled=false;
            this.s1.enabled=true;
        }
        else if ((100 * life) / Maxlife > 50) {
            this.blen2sound.audio.Stop();
            this.blen3sound.audio.Stop();
            this.s1.enabled=false;
            this.s3.enabled=false;
            this.s4.enabled=false;
            this.s2.enabled=true;
        }
        else if ((100 * life) / Maxlife > 25) {
            // Between 25% and 50%, blen2sound plays while blen3sound is stopped.
            if(Loading.soundOn)
            this.blen2sound.audio.Play();
            this.blen3sound.audio.Stop();  
            this.s1.enabled=false;
            this.s2.enabled=false;
            this.s4.enabled=false;
            this.s3.enabled=true;
        }
        else if ((100 * life) / Maxlife > -1000) {
            if(Loading.soundOn)
            this.blen3sound.audio.Play();
            this.s1.enabled=false;
            this.s3.enabled=false;
            this.s2.enabled=false;
            this.s4.enabled=true;
        }
        }
    }

    /// <summary>
    /// A negative pointValue marks a harmful object: it lowers life and resets bonusTime. A
    /// non-negative value adds juice and score and advances the blend achievement counter.
    /// </summary>
    private void AddPoints(GameObject objekat)
    {
        // This is the fallback blend sound; the name checks below overwrite it, and a later
        // matching check wins over an earlier one.
        GameObject parts =GameObject.Find("vockaBlendJabuka");
        int val = objekat.GetComponent<enemy>().pointValue;
        if (val < 0) {
            life = Mathf.Clamp(life + val, 0, Maxlife);
            HealthBar.localScale = new Vector3(Mathf.Clamp01(life / Maxlife), 1, 1);
            bonusTime = 0;  
        } else {
            this.numberTotal--;
            Loading.achievements[1]++;
            Loading.syncAchivements[1]=false;
            // The milestones use exact equality, so each one fires only on the blend that brings
            // the counter to 10, 200 or 3000.
            if(Loading.achievements[1]==10)
            { 
             // The shared achievement popup gets the milestone's mesh and text before its
             // animation plays.
             Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH7").GetComponent<MeshFilter>().mesh;
             Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text ="Blend 10 fruits";
            if(Loading.soundOn)
            GameObject.Find("AchivmentSound").audio.Play();
            Achivment.animation.Play();
            novac.transform.particleSystem.Play();
            novac.transform.particleSystem.Play();
            // Each milestone adds a bonus to the score, on top of the object's own value added
            // below.
            points =points +100;
            }
            if(Loading.achievements[1]==200)
            { 
             Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH8").GetComponent<MeshFilter>().mesh;
             Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text ="Blend 200 fruits";
            if(Loading.soundOn)
            GameObject.Find("AchivmentSound").audio.Play();
            Achivment.animation.Play();
            novac.transform.particleSystem.Play();
            novac.transform.particleSystem.Play();
            points =points +500;
            }
            if(Loading.achievements[1]==3000)
            { 
             Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH9").GetComponent<MeshFilter>().mesh;
             Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text ="Blend 3000 fruits";
            if(Loading.soundOn)
            GameObject.Find("AchivmentSound").audio.Play();
            Achivment.animation.Play();
            novac.transform.particleSystem.Play();
            novac.transform.particleSystem.Play();
            points =points +5000;
            }
            juice =juice+ this.juiceStep;
            points += val;
            // bonusTime records when the last positive blend happened.
            bonusTime = Time.time;
        }
        // The object is taken out of the objects list before Destroy, so the list keeps no
        // destroyed entries.
        objects.Remove(objekat);
        SokParts.transform.particleSystem.Emit(10);
        // Particles and blend sound are chosen by substring of the object's name; "RegularNa" is
        // checked inside "Regular" so it overrides the default branch.
        if(objekat.name.Contains("Regular"))
        {
            if(objekat.name.Contains("RegularNa")){
                RegularParts.transform.particleSystem.Emit(10);
                parts =GameObject.Find("vockaBlendNarandza");
            }
            else{
                parts =GameObject.Find("vockaBlendJabuka");
                RegularParts2.transform.particleSystem.Emit(10);
            }
        }
        if(objekat.name.Contains("Rusher"))
        {
            RusherParts.transform.particleSystem.Emit(10);
            if(objekat.name.Contains("RusherLi")){
                RusherParts.transform.particleSystem.Emit(10);
                parts =GameObject.Find("vockaBlendLimun");
            }
            else{
                RusherParts2.GetComponent<ParticleSystem>().Emit(10);
                parts =GameObject.Find("vockaBlendBanana");
            }
        }
        if(objekat.name.Contains("letac"))
        {
            parts =GameObject.Find("vockaBlendTresnja");
            LetacParts.transform.particleSystem.Emit(10);
        }
        if(objekat.name.Contains("Shooter"))
        {
            parts =GameObject.Find("vockaBlendGrozdje");
            ShooterParts.transform.particleSystem.Emit(10);
        }
        if(objekat.name.Contains("ubenica"))
        {
            parts =GameObject.Find("vockaBlendLubenica");
            LubenicaParts.transform.particleSystem.Emit(10);
        }
        if(objekat.name.Contains("aradajz"))
        {
            parts =GameObject.Find("vockaBlendParadajz");
            ParadajzParts.transform.particleSystem.Emit(10);
        }
        // A "Boss" blend reuses the Paradajz sound and starts the finale coroutine by name.
        if(objekat.name.Contains("Boss"))
        {
            parts =GameObject.Find("vockaBlendParadajz");
            StartCoroutine("FinalSpash");
        }
        // Harmful objects play the "lesnik" sound instead of the chosen blend sound.
        if(val<0 && Loading.soundOn)
        {
            GameObject.Find("lesnik").audio.Play();
        }
        else if(Loading.soundOn)
            parts.audio.Play();
        Destroy(objekat);
    }

    private IEnumerator FinalSpash()
    {
        // The finale waits briefly, then rewinds the fade animation to time 0 at normal speed so
        // it plays from the start.
        yield return new WaitForSeconds(0.1f);
            GameObject.Find("StoryPozadina").animation["ZatamniAllTheWay"].time=0;
            GameObject.Find("StoryPozadina").animation["ZatamniAllTheWay"].speed=1;
            GameObject.Find("StoryPozadina").animation.Play("ZatamniAllTheWay");
        yield return new WaitForSeconds(0.6f);
        // The remaining objects are destroyed after the 0.6-second fade.
        foreach (GameObject obj in objects)
        {
            Destroy(obj);
        }
        // BlenderPozadina is parented to the camera and aligned with its x, so it follows the
        // camera animation.
        GameObject.Find("BlenderPozadina").transform.parent = Camera.mainCamera.transform;
        GameObject.Find("BlenderPozadina").transform.position = new Vector3(Camera.mainCamera.transform.position.x,GameObject.Find("BlenderPozadina").transform.position.y,GameObject.Find("BlenderPozadina").transform.position.z);
        Camera.mainCamera.animation.Play();
        GameObject.Find("CrnoPozadina").renderer.enabled = true;
        GameObject.Find("BlenderPozadina").renderer.enabled = true;
        // The coroutine waits frame by frame until the camera animation finishes.
        while (Camera.mainCamera.animation.isPlaying)
        {
            yield return null;
        }
        yield return new WaitForSeconds(2);
        // Achievement slot 9 is set and marked unsynced before the popup shows.
        Loading.achievements[9] =1;
        Loading.syncAchivements[9]=false;
        Achivment.transform.GetChild(0).GetComponent<MeshFilter>().mesh = GameObject.Find("ACH10").GetComponent<MeshFilter>().mesh;
        Achivment.transform.GetChild(0).GetComponentInChildren<TextMesh>().text ="Blender King!";
        if(Loading.soundOn)
        GameObject.Find("AchivmentSound").audio.Play();
        Achivment.animation.Play();
        novac.transform.particleSystem.Play();
        novac.transform.particleSystem.Play();
        points = points +5000;
        yield return new WaitForSeconds(3);
        // After a 3-second pause, the coroutine waits for a held left mouse button before saving.
        while (!Input.GetMouseButton(0))
        {
            yield return null;
        }
        string achivements = string.Empty;
        string syncAchivements = string.Empty;
        // The entries are joined with "|". For a ten-entry array, the loop writes entries 0–8,
        // each followed by a separator, and entry 9 is added afterwards without one, e.g.
        // "1|0|…|1".
        for (int i = 0;i < Loading.achievements.Length -1; i++)
        {
            achivements=achivements+Loading.achievements[i]+"|";
            // Sync flags are stored as "1" for true and "0" for false, in the same order as the
            // achievements.
            syncAchivements = syncAchivements +(Loading.syncAchivements[i]?"1":"0")+"|";  
        }
        achivements = achivements+Loading.achievements[9];
        syncAchivements = syncAchivements +(Loading.syncAchivements[9]?"1":"0"); 
        PlayerPrefs.SetString("achievements",achivements);
        PlayerPrefs.SetString("syncAchivements",syncAchivements);
        PlayerPrefs.SetFloat("FanTime",this.FanTime);
        PlayerPrefs.SetFloat("FridgeTime",this.FridgeTime );
        PlayerPrefs.SetInt("numberRitnutih",this.numberRitnutih);
        PlayerPrefs.SetInt("bubbleNumber",this.bubbleNumber);
        PlayerPrefs.SetInt("bubbledEnemys",this.bubbledEnemys);
        PlayerPrefs.SetInt("points", points);
        PlayerPrefs.SetFloat("Maxlife", Maxlife);
        PlayerPrefs.SetFloat("life",life);
        PlayerPrefs.SetFloat("regen",regen);
        // Sets the "4wave" flag to 1 for the scene that loads next.
        PlayerPrefs.SetInt("4wave",1);
        // Save writes the preferences to storage before the scene switch.
        PlayerPrefs.Save();
        Application.LoadLevel("FirstScene");
    }

    /// <summary>
    /// Handles an object removed without blending. Harmful objects cost a tenth of their value, and
    /// others score with a combo bonus.
    /// </summary>
    private void DestroyEnemies(GameObject objekat)
    {
        int val = objekat.GetComponent<enemy>().pointValue;
        SokParts.GetComponent<ParticleSystem>().Emit(10);
        if (val < 0) {
            if(Loading.soundOn)
                GameObject.Find("lesnik").audio.Play();
            // Integer division truncates toward zero, so a pointValue of -25 takes 2 from life and
            // from points.
            life += val/10;
            HealthBar.localScale = new Vector3(Mathf.Clamp01(life / Maxlife), 1, 1);
            points += val/10;
            bonusTime = 0;  
        } else {
            // The combo adds tenths of the value; e.g. val 50 with combo 3 gives 50 + 150/10 = 65.
            points += val + (val*combo)/10;
        }
        bonusTime = Time.time;
        objects.Remove(objekat);
        objects.Remove(objekat);
        Destroy(objekat);
    }


    /// <summary>
    /// Only the waves listed below show a marker; for any other wave the coroutine ends without
    /// moving anything.
    /// </summary>
    private IEnumerator ShowTutorial()
    {
        Transform tutorialPos = GameObject.Find("TutorialOrasi").transform;
        // Only the y of targetPos is used below, so the x and z taken from the default marker have
        // no effect.
        Vector3 targetPos = new Vector3(tutorialPos.position.x,13,tutorialPos.position.z);
        bool movThis =false;
        if(wave==1 || wave==3 || wave==10  || wave==2 || wave==4 || wave==6 || wave==8 || wave==12 )
        {
            movThis=true;
        }
        if(movThis)
        {
                    // Wave 10 uses TutorialOrasi, which is also the default marker.
                    if(wave==1)
                        tutorialPos = GameObject.Find("TutorialJabuka").transform;
                    if(wave==10)
                        tutorialPos = GameObject.Find("TutorialOrasi").transform;
                    if(wave==2)
                        tutorialPos = GameObject.Find("TutorialLimun").transform;
                    if(wave==3)
                        tutorialPos = GameObject.Find("TutorialBanana").transform;
                    if(wave==4)
                        tutorialPos = GameObject.Find("TutorijalGrozdje").transform;
                    if(wave==6)
                        tutorialPos = GameObject.Find("TutorialLubenica").transform;
                    if(wave==8)
                        tutorialPos = GameObject.Find("TutorialParadajz").transform;
                    if(wave==12)
                        tutorialPos = GameObject.Find("TutorijalTresnja").transform;

                    float time = Time.time;
                    // For 7 seconds the marker moves toward y 13 by at most 1 unit per step. Each
                    // step waits at least one frame, so the speed depends on the frame rate.
                    while(Time.time - time <7)
                    {
                        yield return new  WaitForSeconds(0.01f);
                        tutorialPos.position = new Vector3(tutorialPos.position.x,Mathf.MoveTowards(tutorialPos.position.y,targetPos.y,1),tutorialPos.position.z);
                    }
                    time = Time.time;
                    // The marker then rises toward y 30, or toward 35 for wave 4, for 2 seconds.
                    targetPos = new Vector3(tutorialPos.position.x,30,tutorialPos.position.z);
                    if(wave==4){
                            targetPos = new Vector3(tutorialPos.position.x,35,tutorialPos.position.z);
                    }
                    while(Time.time - time <2)
                    {
                        yield return new  WaitForSeconds(0.01f);
                        tutorialPos.position = new Vector3(tutorialPos.position.x,Mathf.MoveTowards(tutorialPos.position.y,targetPos.y,1),tutorialPos.position.z);
                    }
        } 
    }
}
