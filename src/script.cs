/*
 * Holds the state of one gameplay scene in which fruit enemies are blended: life, points, power-up
 * timers and flags, enemy prefab references with their matching part effects, and UI references.
 * Awake reads the saved difficulty, puts the matching material on each enemy prefab and on the
 * bubble, fills the tutorial captions and sets the background texture. AnimInApp turns a purchase
 * code into points and effects, then reports the purchase to the Android activity. AnimateButton1
 * darkens and shrinks a button on press and restores it on release; the two calls share the `save`
 * field, so each release has to follow a press of the same button.
 */
using UnityEngine;
using System.Collections;

public partial class script : MonoBehaviour
{
	Vector2 deltaVAl = Vector2.zero;
	string ClickedOn=string.Empty;
	
	/// <summary>
	/// life and Maxlife are public and start at 50, the same as the private startlife, so Inspector
	/// edits to the public pair do not change startlife.
	/// </summary>
	public float life=50;
	public float Maxlife=50;
	private float startlife=50;
	private int bubbleNumber=1;
	/// <summary>
	/// ArrayList stores items as object, so code that reads from it has to cast back to the stored
	/// type.
	/// </summary>
	public ArrayList list;
	public int bubbledEnemys = 2;
	public int pickedPosition=-1;
		
	public float FanTime=1.3f;
	public float FridgeTime=2.0f;
	
	public int numberRitnutih=5;
	
	private float SyncTime;
	
	
	private Transform HealthBar;
	private GameObject Achivment;
	private Transform forceTo;
	private int rate;
	
	private int defender3;
	
	private bool replay=false;
	
	void helpFunkcija(){
	}	
	
	private float cameraDj=-12f;
	
	private Material Ledd;
	
	/// <summary>
	/// The code string is compared with three literals; any other value does nothing. The string is
	/// not the amount added: "5000" adds 3000, "12000" adds 7000 and "50000" adds 15000 to points.
	/// </summary>
	public void AnimInApp(string c){
		// These are separate ifs, not else-if, but c can equal only one literal, so at most one
		// block runs per call.
		if(c=="5000"){
			if(Loading.soundOn)GameObject.Find("buysounds").audio.Play();
			// novac is read without a null check, so it must be assigned before a purchase arrives
			// or this line throws a NullReferenceException.
			novac.particleSystem.Play();
			// GameObject.Find searches the scene by exact name on every call, and PointsText is
			// searched twice per purchase; if no object has that name, the access throws.
			GameObject.Find("PointsText").renderer.material.mainTexture = Resources.Load("+500") as Texture;
			GameObject.Find("PointsText").animation.Play();
			points += 3000;
			// Through JNI this reads UnityPlayer.currentActivity and calls its BoughtInApp method
			// with the same code; the using blocks free the Java references afterwards. It works
			// only in an Android player, where that Java class exists.
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call("BoughtInApp", "5000");
				}
			}
		}
		if(c=="50000"){
			if(Loading.soundOn)GameObject.Find("buysounds").audio.Play();
			novac.particleSystem.Play();
			GameObject.Find("PointsText").renderer.material.mainTexture = Resources.Load("+5000") as Texture;
			GameObject.Find("PointsText").animation.Play();
			points += 15000;
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call("BoughtInApp", "50000");
				}
			}
		}
		if(c=="12000"){
			if(Loading.soundOn)GameObject.Find("buysounds").audio.Play();
			novac.particleSystem.Play();
			GameObject.Find("PointsText").renderer.material.mainTexture = Resources.Load("+12000") as Texture;
			GameObject.Find("PointsText").animation.Play();
			points += 7000;
			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
					jo.Call("BoughtInApp", "12000");
				}
			}
		}
	}
	
	private bool confirmationNeededInApp;
	
	private int gameOver;
	
	
	private Material vocke1;
	private Material vocke2;
	private Material vocke3;
	private Material vocke4;
	
	private bool declined;
	private bool confirmationFullHP;
	public int tutorialNumb;
	
	public int spawnedNumber;
	
	/// <summary>
	/// Awake runs before Start, so the prefab materials and texts are in place before any Start
	/// method can spawn enemies from them.
	/// </summary>
	void Awake(){
		vocke1 = Resources.Load("vocke1") as Material;
		vocke2 = Resources.Load("vocke2") as Material;
		vocke3 = Resources.Load("vocke3") as Material;
		vocke4 = Resources.Load("vocke4") as Material;
		// PlayerPrefs.GetInt returns 0 when the key is missing. In that case none of the four
		// branches runs, the prefabs keep their current materials, and the background loads
		// "pozadina0".
		difficulty = (PlayerPrefs.GetInt ("difficulty"));
		if(difficulty==1){
			// sharedMaterial is set on the prefab, not on a spawned copy, so every enemy later
			// instantiated from these prefabs gets the difficulty material. The child paths are
			// fixed indices: most prefabs use child 0 then 0, Paradajz and Shooter use child 1,
			// Letac uses child 2. Reordering a prefab's children moves the material to the wrong
			// renderer or throws.
			Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke1") as Material;
			bubble.renderer.sharedMaterial = Resources.Load("vocke1") as Material;
		}
		if(difficulty==2){
			Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke2") as Material;
			bubble.renderer.sharedMaterial = Resources.Load("vocke2") as Material;
		}
		if(difficulty==3){
			Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke3") as Material;
			bubble.renderer.sharedMaterial = Resources.Load("vocke3") as Material;
		}
		if(difficulty==4){
			Orah.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Regular.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Regular2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Rusher.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Rusher2.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Paradajz.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Shooter.transform.GetChild(1).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Letac.transform.GetChild(2).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			Lubenica.transform.GetChild(0).GetChild(0).renderer.sharedMaterial = Resources.Load("vocke4") as Material;
			bubble.renderer.sharedMaterial = Resources.Load("vocke4") as Material;
		}
		// With multi-touch disabled, Input reports a single touch, so input handling elsewhere
		// only has to deal with one finger.
		Input.multiTouchEnabled=false;
		// The captions are found by exact object name, which mixes the "Tutorial" and "Tutorijal"
		// spellings, and each writes into the first TextMesh found in that object's children; "\n"
		// gives the line breaks.
		GameObject.Find("TutorialLubenica").GetComponentInChildren<TextMesh>().text="Watermelon occupies\n3 places inside the\nbubble";
		GameObject.Find("TutorialBanana").GetComponentInChildren<TextMesh>().text="Banana runs faster,\ndealing double\ndamage";
		GameObject.Find("TutorialJabuka").GetComponentInChildren<TextMesh>().text="Apples & oranges don't\nhave any superpowers\nthey are basic\ningredients for a\ntasty juice";
		GameObject.Find("TutorialLimun").GetComponentInChildren<TextMesh>().text="Lemons run very fast\nthrow them in blender\nas fast as you can";
		GameObject.Find("TutorialOrasi").GetComponentInChildren<TextMesh>().text="Avoid blending nuts-\nthey will cause\ndamage to blender";
		GameObject.Find("TutorialParadajz").GetComponentInChildren<TextMesh>().text="Tomatoes explode\non impact causing\nmassive damage";
		GameObject.Find("TutorijalGrozdje").GetComponentInChildren<TextMesh>().text="Grapes shoot at\nblender damaging it\nfrom distance";
		GameObject.Find("TutorijalTresnja").GetComponentInChildren<TextMesh>().text="Cherries can fly and\nshoot at blender\ndamaging it from air";
		// The texture name is built from the difficulty, so difficulty 3 loads "pozadina3". It is
		// assigned to the shared material, so every renderer using that material shows the new
		// background.
		GameObject.Find("PravaPozadina").renderer.sharedMaterial.mainTexture = Resources.Load("pozadina"+difficulty) as Texture;
	}
	
	private int combo;
	
	public System.Collections.ArrayList objects;
	public System.Collections.ArrayList selected;
	
	private GameObject buyButton;
	
		
        public GameObject bubble;

	private GameObject SelectedBubble;
	
	private TrailRenderer trail;
	
	private int count;
	/// <summary>
	/// Onoff 1 means press and any other value means release; the object named "CrnoPozadina" is
	/// never changed.
	/// </summary>
	void AnimateButton1(GameObject btn,int Onoff){
		if(btn.name!="CrnoPozadina"){
		if(Onoff==1){
			 // Objects whose name contains "Meni buy" go from 2 down to 1.8 on press; other
			 // buttons go from 1 to 0.9 in x and y, with z left at 1.
			 if(btn.name.Contains("Meni buy")){
				btn.transform.localScale = new Vector3 (1.8f, 1.8f, 1.8f);
			}else{
			btn.transform.localScale = new Vector3 (0.9f, 0.9f, 1f);
			}
			// On press the current material is copied into save, and a second copy with each RGB
			// channel lowered by 0.2 (alpha kept) is shown, so white (1,1,1) becomes
			// (0.8,0.8,0.8).
			save = new Material (btn.renderer.sharedMaterial);
			Material glow=new Material(btn.renderer.sharedMaterial);
			glow.color=new Color(save.color.r-0.2f,save.color.g-0.2f,save.color.b-0.2f,save.color.a);
			btn.renderer.sharedMaterial=glow;
			
		}else{
			 if(btn.name.Contains("Meni buy")){
				btn.transform.localScale = new Vector3 (2, 2, 2);
			}else{
			btn.transform.localScale = new Vector3 (1, 1, 1);
			}
			// Release puts back whatever save holds. save is a single field, so a second press
			// before this release overwrites it, and the first button then gets the second
			// button's material.
			btn.renderer.sharedMaterial=save;				
		}
		}
	}
	
	/// <summary>
	/// Static, so the value is shared by every instance of script and the initializer runs once,
	/// not each time a new instance is created.
	/// </summary>
	public static int trenutnoRitnuti=0;
	
	public int existingBubbles;
	
	
	private float bonusTime=0;
	public int numberTotal;
	private bool FanOnce=false;
	public bool FanOn=false;
	
	private bool FridgeOnce=false;
	public bool FridgeOn=false;
	
	private bool BlenderOnce=false;
	public bool BlenderOn=false;
	
	public GameObject Boss;
	public GameObject Orah;
	public GameObject OrahParts;
	
	public GameObject Regular;
	public GameObject Regular2;
	public GameObject Rusher;
	public GameObject Rusher2;
	public GameObject Paradajz;
	
	public GameObject SokParts;
	public GameObject ParadajzParts;
	
	public GameObject Shooter;
	
	public GameObject RegularParts;
	public GameObject RegularParts2;
	public GameObject RusherParts;
	public GameObject RusherParts2;
	public GameObject ShooterParts;
	
	public GameObject BubbleParts;
	
	public GameObject Letac;
	public GameObject LetacParts;
	
	public GameObject Lubenica;
	public GameObject LubenicaParts;
		
        private bool showWin=false;

        private GameObject LongShot;
        private GameObject Dunk;
        private GameObject PowerDunk;
	
	private int startPoints=0;
	public int points=0;
	
	/// <summary>
	/// Static and written in Awake from PlayerPrefs, so other classes can read script.difficulty
	/// without holding a reference to this component.
	/// </summary>
	public static int difficulty;
	
	public bool firstBought=false;
	
       public bool firstSelected=false;
	public bool firstKilled=false;
	
	public bool firstRepaired=false;
	
	private bool hideWin;
        private bool play = false;
	private RigidbodyConstraints constraints;
	
	private float juice = 0;
	private float juiceOnLevel=0;
	private float juiceStep;
	
	private TextMesh Pointstext;
	private TextMesh HealthText;
	private bool pickedUp;
	
	private GameObject cube;
	
	public int ritnutiDoSad;
	
	public float vla;
	
	private GameObject[] bubbles;
	
	private GameObject blen1sound;	
	private GameObject blen2sound;
	private GameObject blen3sound;
	
	private GameObject GameJuice;
	
	private GameObject counter;
	private Transform toMove;
	
	/// <summary>
	/// Static like trenutnoRitnuti: the starting value 1 is applied once, and after that the wave
	/// count is carried over rather than reset by a new instance.
	/// </summary>
	public static int wave=1;
	
	private ParticleSystem Fridge;
	private ParticleSystem Ventilator;
	
	public float PowerTimeDuvaljka;
	public float PowerTimeFridge;
	public float PowerTimeBlender;
	public float PowerCooldown;
	
	private GUITexture Pw1;
	private GUITexture Pw2;
	private GUITexture Pw3;
	
	private GUITexture FridgeButton;
		
	private bool FridgeClicked=false;
	private bool BlenderClicked=false;
	private bool DuvaljkaClicked=false;
	
	private Renderer LampaFridz;
	private Renderer LampaBlender;
	private Renderer LampaDuvaljka;
	
	private Rect no;
	
	private GameObject PassedLevel;
	private bool confirmPassedLevel;
	
	public GameObject upgradeRegenBaterije;
	public GameObject upgradeHealthBar;
	public GameObject upgradeHealthNesto;
	public GameObject upgradeKickNesto;
	public GameObject upgradeFridgeNitro;
	public GameObject upgradeFridgeBar;
	public GameObject upgradeKlimaBar;
	public GameObject upgradeKlimaNesto;
	public GameObject upgradeFridgeFreeze;

	bool spawning = false;
	
	private Camera Mejn;//glavna kamera
	private Vector3 mejnPosition;//pozicija koju smo sacuvali od kamere
	
	private float defCameray;
	
	public bool stopbubble=false;
	
	float drmusanje=0.04f;
	Renderer r1;
	Renderer r2;
	Renderer r3;
	Renderer s1;
	Renderer s2;
	Renderer s3;
	Renderer s4;
	Transform BlenderBody;
	Transform Sekac;
	float startBlend;
	float vred;
	float plafon;	
	Vector3 sekacPosition;
	
	float regen=0.5f;
	
	Transform menuPause;
	Transform menuUpgrade;
	Transform menuGameOver;
	
	TextMesh Vocke;
	TextMesh Vocke2;
	int varOnce=0;
	Vector3 vec;
	Vector3 vec2;
	
	/// <summary>
	/// Holds the material taken from the last pressed button so that AnimateButton1 can restore it
	/// on release.
	/// </summary>
	private Material save; 
	
	bool confirmationNeeded;
	bool confirmationNeededRate;
	
	/// <summary>
	/// buyOn and buyOff are two colours kept as a pair, read elsewhere in this partial class to
	/// show a buy control's two states.
	/// </summary>
	private Color buyOn;
	private Color buyOff;
	private GameObject Tutorial;
	private Material ContinueMaterial;
	private enemy[] EnemyRef;
	private GameObject Upgradebljesak;
	private GameObject novac;
	
}
