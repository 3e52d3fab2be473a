/*
 * Base for the enemy types. Start caches the transform and the main camera script before calling
 * the subtype's setStart, and clamps spawn x to no less than -450. The public Fajer methods start
 * the fridge, blender and fan coroutines by name, so subtypes can stop them by name too. Bools
 * overwrites four state flags and, outside wave 0, lets the subtype swap its look through
 * extraAction.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public abstract class enemy : MonoBehaviour {
	
	
	public bool caught;
	public bool shoot;
	public int pointValue;
	protected float dmg;
	public bool pod; //da se spustima na pod
	protected float freezeTime;
	protected float slow;
	public float speed;
	protected script scriptRef;
	protected bool freezed;
	protected bool shouldMov;
	protected float positionX;
	protected Transform myTransform;
	

	
	protected Vector3 MoveBy = Vector3.zero;
	
	void Start()
	{
	 	myTransform = transform;
	    positionX = GameObject.Find("zonaEnemys").transform.position.x;
	    scriptRef = GameObject.Find("Main Camera").GetComponent<script>();
		// setStart runs after myTransform and scriptRef are set, so it can use both.
		setStart();
		scriptRef = GameObject.Find("Main Camera").GetComponent<script>();
		
		if (myTransform.position.x < -450)
		myTransform.position = new Vector3(-450, myTransform.position.y, myTransform.position.z);
		
	}
	
	public void FajerFridge(){
		StartCoroutine("PaliFridge");
	}
	
	public void UnFajerFridge(){
		StartCoroutine("GasiFridge");
	}
 
	public void FajerBlender(){
		StartCoroutine("PaliBlender");
	}
	
	public void FajerFan(){
		StartCoroutine("PaliFan");
	}
	
	public void Bools(bool a, bool b, bool c, bool d)
	{
		this.caught = a;
		this.shoot = b; 
		this.pod= c;
		this.freezed = d;
		if(script.wave != 0)
		{
			extraAction();
		}
	}
	
	abstract protected IEnumerator PaliFridge();
	abstract protected void GasiFridge();
	
	abstract protected IEnumerator PaliBlender();
	
	abstract protected IEnumerator PaliFan();
	
	abstract protected void extraAction();
	
	abstract protected void setStart();

	 
	
	public float retnDmg()
	{
		return dmg;
	}
}
