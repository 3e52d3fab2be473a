/*
 * Shows the average frame rate in a GUIText, refreshed every updateInterval seconds and colored
 * red below 15, yellow below 25, green otherwise.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5F;
	
	private float accum   = 0;
	private int   frames  = 0;
	private float timeleft;

	void Start()
	{
		timeleft = updateInterval;
		transform.GetComponent<GUIText>().fontSize = Screen.height/20;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Per-frame rates are averaged and scaled by timeScale, so at timeScale 0.5 a frame at 60
		// fps counts as 30.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			guiText.text = format;
			if(fps<15)
				guiText.material.color = Color.red;
			else
				if(fps<25)
					guiText.material.color = Color.yellow;
			else
				guiText.material.color = Color.green;
			
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
