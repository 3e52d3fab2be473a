/*
 * Controls a bubble that plays a creation sound when it starts. Outside wave 0 it asks the main
 * camera script to remove it once it drifts past x = -30, sits 8 s without variable set, or lands
 * on the floor zone with variable set. In wave 0 those cases instead park it without gravity near
 * (-5, 6). Touching zonaFront reports stopBubble, and touching BlenderTop reports
 * KillBubbleBlender.
 */
using UnityEngine;

public class bubbleScript : MonoBehaviour {

	public bool variable;
	public float tajm;
	public Vector3 FlyPosition;

	// Use this for initialization
	void Start () {
		tajm = Time.time;
		if(Loading.soundOn)
			GameObject.Find("pravljenje").audio.Play();
		FlyPosition = Vector3.zero;
		if(script.wave == 0)
		{
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().useGravity = false;
			transform.position = new Vector3(-5,7,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Keeping tajm current while variable is set holds the 8 s lifetime open. A bubble whose
		// variable turns off at time 10 is removed after time 18.
		if(variable)
		tajm = Time.time;

		if(transform.position.x < -30)
		{
			if(script.wave == 0)
			{
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().useGravity = false;
				transform.position = new Vector3(-5,6,0);
			}
			else
			GameObject.Find("Main Camera").GetComponent<script>().SendMessage("KillBubble", gameObject);
		}
		if(script.wave > 0 && Time.time - tajm > 8)
		GameObject.Find("Main Camera").GetComponent<script>().SendMessage("KillBubble", gameObject);
	}
	
	void OnTriggerStay(Collider c){
		if (c.name == "zonaFront") 
		GameObject.Find("Main Camera").GetComponent<script>().SendMessage("stopBubble", gameObject);
	}
	
	void OnTriggerEnter(Collider c){
		if (c.name == "zonaFront") 
 		GameObject.Find("Main Camera").GetComponent<script>().SendMessage("stopBubble", gameObject);
		if (c.name == "BlenderTop") 
 		GameObject.Find("Main Camera").GetComponent<script>().SendMessage("KillBubbleBlender", gameObject);
		if (c.name == "pod") {
			if(script.wave == 0)
			{
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().useGravity = false;
				transform.position = new Vector3(-5,6,0);
			}
			else
			if(variable)
			GameObject.Find("Main Camera").GetComponent<script>().SendMessage("KillBubblePod", gameObject);
		}
	}
}
