/*
 * Destroys the GameObject this component is attached to whenever funkcija is called.
 */
using UnityEngine;



public class RealLoading : MonoBehaviour
{

	private AsyncOperation operation;
	
	public void funkcija()
	{
		Destroy(gameObject);
	}
	
	
}
