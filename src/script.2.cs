/*
 * Sets up one gameplay scene when the script starts and then runs a repeating renderer animation.
 * Start restores saved progress from PlayerPrefs, or calls Reset when no "life" key exists, and
 * caches scene objects into this partial class's fields by looking them up by name. It then places
 * the camera and picks meshes for the upgrade displays from threshold checks on the loaded stats.
 * Finally it sets the wave and tutorial state according to difficulty and starts the Secko
 * coroutine. That coroutine needs r1 to r3 already assigned and reads the shared play flag.
 */
using System.Collections;
using UnityEngine;

public partial class script : MonoBehaviour
{
    void Start()
    {
        // When the key is missing, the default 0 is written back, so later HasKey checks succeed
        // and the stored value matches the field.
        if (PlayerPrefs.HasKey("rate"))
            rate = PlayerPrefs.GetInt("rate");
        else
        {
            rate = 0;
            PlayerPrefs.SetInt("rate",0);
        }
        // Same read-or-initialize pattern as rate.
        if (PlayerPrefs.HasKey("defender3"))
            defender3 = PlayerPrefs.GetInt("defender3");
        else
        {
            defender3 = 0;
            PlayerPrefs.SetInt("defender3", 0);
        }
        // GameObject.Find matches active objects by exact name and returns null when none matches,
        // so each of these names must exist in the scene or later member access on the field
        // throws.
        Achivment = GameObject.Find("Achivment");
        Upgradebljesak = GameObject.Find("Upgrade bljesak");
        novac = GameObject.Find("novac");
        Dunk = GameObject.Find("BONUSdunk");
        PowerDunk = GameObject.Find("BONUSpower");
        LongShot = GameObject.Find("BONUSLong");
        PassedLevel = GameObject.Find("PassedLevel");

        FanOnce = FridgeOnce = BlenderOnce = true;
        Ledd = Resources.Load("Ledd") as Material;

        // Colour channels are in the range 0 to 1, and 255/255f is 1. That makes buyOn (1, 0.7,
        // 0.2, 1) and buyOff (1, 0.5, 0, 1).
        buyOn = new Color(255/255f, 0.7f, 0.2f, 255/255f);
        buyOff = new Color(255/255f, 0.5f, 0/255f, 255 / 255f);

        // sharedMaterial is the material asset itself, so changes made through ContinueMaterial
        // affect every renderer that uses it.
        ContinueMaterial = GameObject.Find("UpgradeContinue").renderer.sharedMaterial;

        GameObject.Find("GameplayMusic(Clone)").audio.volume = 0;
        GameObject.Find("GameplayMusic2(Clone)").audio.volume = 1;

        HealthBar = GameObject.Find("HealthPivot").transform;

        Tutorial = GameObject.Find("TUTORIAL");

        menuGameOver = GameObject.Find("Meni game over").transform;
        menuPause = GameObject.Find("Meni pauza").transform;
        menuUpgrade = GameObject.Find("Meni upgrade").transform;

        BlenderBody = GameObject.Find("blenderrr").transform;
        Sekac = GameObject.Find("Secko").transform;

        // These cache the starting position of Sekac and the starting x of the blender body.
        sekacPosition = Sekac.position;

        startBlend = BlenderBody.position.x;

        forceTo = GameObject.Find("ForceTo").transform;

        Mejn = GameObject.Find("Main Camera").GetComponent<Camera>();
       
        // orthographicSize * aspect is half the visible width of an orthographic camera. With size
        // 5 and aspect 1.6 that half-width is 8, so if "Pocetak" is at x = 0, cameraDj is 8 and
        // the view's left edge lines up with "Pocetak".
        cameraDj = GameObject.Find("Pocetak").transform.position.x + Mejn.orthographicSize * Mejn.aspect;
        // The camera is first placed so its right edge meets "kraj", and that position is kept in
        // mejnPosition. The next line moves it to cameraDj with the same y and z, so play starts
        // at the left end while the right-end position stays stored.
        Mejn.transform.position = new Vector3(GameObject.Find("kraj").transform.position.x - (Mejn.orthographicSize * Mejn.aspect), Mejn.transform.position.y, Mejn.transform.position.z);
        mejnPosition = Mejn.transform.position;
        Mejn.transform.position = new Vector3(cameraDj, mejnPosition.y, mejnPosition.z);
        defCameray = Mejn.transform.position.y;

        plafon = GameObject.Find("plafon").transform.position.y;

        // pixelInset is in screen pixels, so the background covers the whole screen at its current
        // resolution.
        GameObject.Find("background").GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        GameObject.Find("LOADING").transform.position = new Vector3(Camera.mainCamera.transform.position.x + 0.4f, 5.941188f, -4.654932f);
        GameObject.Find("LOADING").animation.Play("loading dole");
        Ventilator = GameObject.Find("vetar partikli").GetComponent<ParticleSystem>();
        // Each lamp is the child named "upaljena lampica" under its parent. FindChild returns null
        // when that child is absent.
        LampaFridz = GameObject.Find("lampicaFridz").transform.FindChild("upaljena lampica").renderer;
        LampaBlender = GameObject.Find("lampicaBlender").transform.FindChild("upaljena lampica").renderer;
        LampaDuvaljka = GameObject.Find("lampicaKlima").transform.FindChild("upaljena lampica").renderer;

        PowerCooldown = 2;

        Fridge = GameObject.Find("led partikli").GetComponent<ParticleSystem>();
        constraints = 0;
        // The flags are combined bitwise: z position and all rotation are frozen, leaving movement
        // in x and y.
        constraints |= RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;



        // The array length is taken from bubbleNumber as it stands here, before the saved value is
        // read below.
        bubbles = new GameObject[bubbleNumber];

        Pointstext = GameObject.Find("Points").GetComponent<TextMesh>();
        HealthText = GameObject.Find("Healthtext").GetComponent<TextMesh>();

        GameJuice = GameObject.Find("Juice");

        trail = GameObject.Find("trail").GetComponent<TrailRenderer>();
        list = new ArrayList();

        toMove = GameObject.Find("moveCube").transform;
        showWin = true;

        // The children are taken by index 0, 1 and 2, so "Secko" needs at least three children.
        // Secko() toggles these three renderers.
        r1 = GameObject.Find("Secko").transform.GetChild(0).renderer;
        r2 = GameObject.Find("Secko").transform.GetChild(1).renderer;
        r3 = GameObject.Find("Secko").transform.GetChild(2).renderer;

        s1 = GameObject.Find("blenderstaklo1").transform.renderer;
        s2 = GameObject.Find("blenderstaklo2").transform.renderer;
        s3 = GameObject.Find("blenderstaklo3").transform.renderer;
        s4 = GameObject.Find("blenderstaklo4").transform.renderer;

        // The presence of "life" decides whether a saved run is restored. The wave key is prefixed
        // with difficulty, so difficulty 2 reads "2wave". PlayerPrefs getters return 0 for any key
        // that is missing.
        if (PlayerPrefs.HasKey("life"))
        {
            bubbleNumber = PlayerPrefs.GetInt("bubbleNumber");
            bubbledEnemys = PlayerPrefs.GetInt("bubbledEnemys");
            points = PlayerPrefs.GetInt("points");
            Maxlife = PlayerPrefs.GetFloat("Maxlife");
            life = PlayerPrefs.GetFloat("life");
            wave = PlayerPrefs.GetInt(difficulty + "wave");
            FanTime = PlayerPrefs.GetFloat("FanTime");
            FridgeTime = PlayerPrefs.GetFloat("FridgeTime");
            numberRitnutih = PlayerPrefs.GetInt("numberRitnutih");
            regen = PlayerPrefs.GetFloat("regen");

        }
        else
            Reset();

        #region defender3

        // The upgradeFridge objects are not assigned in this method. Bounds here are inclusive.
        // For example, FridgeTime 3.5 gives the bar friz3 (at least 3, below 3.8), hides the
        // freeze part (below 4.8) and gives the nitro friz4 (at least 3.4). Below 2.2 all three
        // are hidden.
        if (FridgeTime >= 2.2f)
        {
            if (FridgeTime >= 3.8f)
            {
                upgradeFridgeBar.GetComponent<MeshFilter>().mesh = GameObject.Find("friz5").GetComponent<MeshFilter>().mesh;
            }
            else if (FridgeTime >= 3)
            {
                upgradeFridgeBar.GetComponent<MeshFilter>().mesh = GameObject.Find("friz3").GetComponent<MeshFilter>().mesh;
            }
            else
            {
                upgradeFridgeBar.GetComponent<MeshFilter>().mesh = GameObject.Find("friz1").GetComponent<MeshFilter>().mesh;
            }
            upgradeFridgeBar.renderer.enabled = true;

            if (FridgeTime >= 4.8f)
            {
                upgradeFridgeFreeze.renderer.enabled = true;
            }
            else
                upgradeFridgeFreeze.renderer.enabled = false;

            if (FridgeTime >= 5.8f)
            {
                upgradeFridgeNitro.GetComponent<MeshFilter>().mesh = GameObject.Find("friz7").GetComponent<MeshFilter>().mesh;
                upgradeFridgeNitro.renderer.enabled = true;
            }
            else if (FridgeTime >= 3.4f)
            {
                upgradeFridgeNitro.GetComponent<MeshFilter>().mesh = GameObject.Find("friz4").GetComponent<MeshFilter>().mesh;
                upgradeFridgeNitro.renderer.enabled = true;
            }
            else if (FridgeTime >= 2.6f)
            {
                upgradeFridgeNitro.GetComponent<MeshFilter>().mesh = GameObject.Find("friz2").GetComponent<MeshFilter>().mesh;
                upgradeFridgeNitro.renderer.enabled = true;
            }
            else
                upgradeFridgeNitro.renderer.enabled = false;
        }
        else
        {
            upgradeFridgeBar.renderer.enabled = false;
            upgradeFridgeNitro.renderer.enabled = false;
            upgradeFridgeFreeze.renderer.enabled = false;
        }
        #endregion

        #region defender1
        // Comparisons are strict. Maxlife 70 gives health3 to the first part (above 62) and
        // health4 to the bar (above 67). Maxlife exactly 52 hides both.
        if (Maxlife > 52)
        {
            if (Maxlife > 87)
            {
                upgradeHealthNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("health6").GetComponent<MeshFilter>().mesh;
                upgradeHealthNesto.renderer.enabled = true;
            }
            else if (Maxlife > 62)
            {
                upgradeHealthNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("health3").GetComponent<MeshFilter>().mesh;
                upgradeHealthNesto.renderer.enabled = true;
            }
            else if (Maxlife > 57)
            {
                upgradeHealthNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("health2").GetComponent<MeshFilter>().mesh;
                upgradeHealthNesto.renderer.enabled = true;
            }
            else
                upgradeHealthNesto.renderer.enabled = false;
            if (Maxlife > 77)
            {
                upgradeHealthBar.GetComponent<MeshFilter>().mesh = GameObject.Find("health5").GetComponent<MeshFilter>().mesh;
            }
            else if (Maxlife > 67)
            {
                upgradeHealthBar.GetComponent<MeshFilter>().mesh = GameObject.Find("health4").GetComponent<MeshFilter>().mesh;
            }
            else
            {
                upgradeHealthBar.GetComponent<MeshFilter>().mesh = GameObject.Find("health1").GetComponent<MeshFilter>().mesh;
            }

            upgradeHealthBar.renderer.enabled = true;
        }
        else
        {
            upgradeHealthNesto.renderer.enabled = false;
            upgradeHealthBar.renderer.enabled = false;
        }
        #endregion

        #region defender2
        // numberRitnutih 7 selects kick2, 6 selects kick1, and 5 or less hides the part.
        if(numberRitnutih > 5)
        {
            if (numberRitnutih > 10)
            {
                upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick4").GetComponent<MeshFilter>().mesh;
            }
            else if (numberRitnutih > 8)
                 {
                     upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick3").GetComponent<MeshFilter>().mesh; 
                 }
            else if (numberRitnutih > 6)
                 {
                     upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick2").GetComponent<MeshFilter>().mesh; 
                 }
            else
                 {
                     upgradeKickNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("kick1").GetComponent<MeshFilter>().mesh; 
                 }

            upgradeKickNesto.renderer.enabled = true;
        }
        else upgradeKickNesto.renderer.enabled = false;
        #endregion

        #region vent
        // FanTime 2.5 gives the bar klima3 (above 2) and the other part klima4 (above 2.3).
        // FanTime 1.8 hides the bar and gives the other part klima2. Once FanTime is above 1.4,
        // the second part is always shown.
        if(FanTime > 1.4f)
        {
            if(FanTime>3.5f)
            {
                upgradeKlimaBar.GetComponent<MeshFilter>().mesh = GameObject.Find("klima6").GetComponent<MeshFilter>().mesh;
                upgradeKlimaBar.renderer.enabled = true;
            }
            else if (FanTime > 2.9f)
            {
                upgradeKlimaBar.GetComponent<MeshFilter>().mesh = GameObject.Find("klima5").GetComponent<MeshFilter>().mesh;
                upgradeKlimaBar.renderer.enabled = true;
            }
            else if (FanTime > 2f)
            {
                upgradeKlimaBar.GetComponent<MeshFilter>().mesh = GameObject.Find("klima3").GetComponent<MeshFilter>().mesh;
                upgradeKlimaBar.renderer.enabled = true;
            }
            else
            {
                upgradeKlimaBar.renderer.enabled = false;
            }

            if (FanTime > 2.3f)
            {
                upgradeKlimaNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("klima4").GetComponent<MeshFilter>().mesh;
                upgradeKlimaNesto.renderer.enabled = true;
            }
            else if (FanTime > 1.7f)
            {
                upgradeKlimaNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("klima2").GetComponent<MeshFilter>().mesh;
                upgradeKlimaNesto.renderer.enabled = true;
            }
            else
            {
                upgradeKlimaNesto.GetComponent<MeshFilter>().mesh = GameObject.Find("klima1").GetComponent<MeshFilter>().mesh;
                upgradeKlimaNesto.renderer.enabled = true;
            }
        }
        else
        {
            upgradeKlimaNesto.renderer.enabled = false;
            upgradeKlimaBar.renderer.enabled = false;
        }
        #endregion

        #region regen
        // regen 0.7 selects regen2 (above 0.6, not above 0.8). A value of 0.5 or less hides the
        // display.
        if (regen > 0.5f)
        {
            if (regen > 2)
            {
                upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen6").GetComponent<MeshFilter>().mesh;
            }
            else if (regen > 1.5f)
            {
                upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen5").GetComponent<MeshFilter>().mesh;
            }
            else if (regen > 1f)
            {
                upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen4").GetComponent<MeshFilter>().mesh;
            }
            else if (regen > 0.8f)
            {
                upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen3").GetComponent<MeshFilter>().mesh;
            }
            else if (regen > 0.6f)
            {
                upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen2").GetComponent<MeshFilter>().mesh;
            }
            else
                upgradeRegenBaterije.GetComponent<MeshFilter>().mesh = GameObject.Find("regen1").GetComponent<MeshFilter>().mesh;


            upgradeRegenBaterije.renderer.enabled = true;
        }
        else
            upgradeRegenBaterije.renderer.enabled = false;
        #endregion

        vred = Mejn.transform.position.y;

        // The coroutine is started by its string name, so renaming Secko() breaks this call
        // without a compile error.
        StartCoroutine("Secko");

        // The bar's x scale is the health fraction clamped to 0 to 1. For example, life 30 and
        // Maxlife 60 give 0.5.
        HealthBar.localScale = new Vector3(Mathf.Clamp01(life / Maxlife), 1, 1);

        if (Loading.soundOn)
        {
            GameObject.Find("blender1").audio.volume = 0.5f;
            GameObject.Find("blender1").audio.Play();
        }

        blen1sound = GameObject.Find("blender1");
        blen2sound = GameObject.Find("blender2");
        blen3sound = GameObject.Find("blender3");

        // Screen coordinates here put the button at 6% of the width and 93% of the height, with z
        // as the distance of 6 from the camera.
        GameObject.Find("Meni dugme pauza").transform.position = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.06f, Screen.height * 0.93f, 6));

        // A y of twice the screen height places this object above the visible area.
        GameObject.Find("tutorial nove vocke").transform.position = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width*0.15f, Screen.height*2, 1));

        // These defaults of 50 and true apply unless the tutorial branch below replaces them.
        firstRepaired = firstBought = true;
        tutorialNumb = 50;
        firstKilled = firstSelected = true;
        
        // On difficulty 1, a wave of 0 or 1 without the "PassedTutorail" key restarts the
        // tutorial: wave and tutorialNumb become 0 and the four flags false. If the key is present
        // at wave 0 or 1, this block changes nothing. At a later wave, the text shows wave + 1 and
        // "Zatamni" plays from its start.
        if (difficulty == 1)
        {
            if (wave == 1 || wave == 0)
            {
                if (!PlayerPrefs.HasKey("PassedTutorail"))
                {
                    wave = 0;
                    tutorialNumb = wave;
                    firstRepaired = firstKilled = firstSelected = firstBought = false;
                }
            }
            else
            {
                GameObject.Find("WaveTextJagoda").GetComponent<TextMesh>().text = (wave + 1).ToString();


                // Time and speed are reset before Play so the clip always runs forward from the
                // beginning.
                GameObject.Find("PravaPozadina2").animation["Zatamni"].time = 0;
                GameObject.Find("PravaPozadina2").animation["Zatamni"].speed = 1;

                GameObject.Find("PravaPozadina2").animation.Play("Zatamni");
            }
        }

        // Above difficulty 1 the text shows wave itself, without + 1, and only when wave is not 0.
        if (difficulty>1)
        {
            tutorialNumb = 50; 
            firstBought = true; 
            if (wave != 0)
            {
                GameObject.Find("WaveTextJagoda").GetComponent<TextMesh>().text =wave.ToString();
                GameObject.Find("PravaPozadina2").animation["Zatamni"].time = 0;
                GameObject.Find("PravaPozadina2").animation["Zatamni"].speed = 1;

                GameObject.Find("PravaPozadina2").animation.Play("Zatamni");
            }
            
        }


        // The "no" markers are visible only while the matching option is off.
        if (Loading.musicOn)
            GameObject.Find("Meni prvi music no").renderer.enabled = false;
        else
            GameObject.Find("Meni prvi music no").renderer.enabled = true;

        if (Loading.soundOn)
            GameObject.Find("Meni prvi soundd no").renderer.enabled = false;
        else
            GameObject.Find("Meni prvi soundd no").renderer.enabled = true;


        // The "TronePozadina" renderer is only ever enabled here, for waves above 99, and never
        // disabled.
        if (wave > 99)
            GameObject.Find("TronePozadina").renderer.enabled = true;
    }
    /// <summary>
    /// Waits 3 seconds, then loops for the life of the component. While play is true, it steps the
    /// visible renderer r1 to r2 to r3 and back to r1, 0.025 seconds apart. The short wait at the
    /// end of each pass is the loop's only yield while play is false, and without it the loop would
    /// never return control to the engine.
    /// </summary>
    IEnumerator Secko()
    {

        yield return new WaitForSeconds(3);
        while (true)
        {
            if (play)
            {

                // Each step disables one renderer before enabling the next, so one of the three is
                // visible at a time.
                r1.enabled = false;
                r2.enabled = true;
                yield return new WaitForSeconds(0.025f);
                r2.enabled = false;
                r3.enabled = true;
                yield return new WaitForSeconds(0.025f);
                r3.enabled = false;
                r1.enabled = true;
                yield return new WaitForSeconds(0.025f);
            }
            yield return new WaitForSeconds(0.001f);
        }
    }
}
