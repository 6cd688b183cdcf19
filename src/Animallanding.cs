/*
 * Shows the success screen once an animal sits under this object. Each frame a ray goes up to 100
 * units backwards along the forward axis. The first hit on a collider tagged ghora, bail, bakri or
 * kutta starts Delay, which after one second turns on UIlayer and calls Dia_Success.
 */
using UnityEngine;
using System.Collections;
public class Animallanding : MonoBehaviour {
	
	
	private bool  parked = false;
	private Camera cam;
	private RaycastHit hit ;
	public GameObject UIlayer;
	// Use this for initialization
	void  Start (){
		cam = GameObject.FindWithTag("MainCamera").camera;
		parked=false;
	}
	
	// Update is called once per frame
	void  Update (){
		Vector3 fwd =  transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position,-fwd, Color.red); 
		if(Physics.Raycast(transform.position,-fwd ,out hit,100) ){
			Debug.Log(hit.collider.tag);
			if(hit.collider.tag =="ghora" ||hit.collider.tag =="bail"||hit.collider.tag =="bakri"||hit.collider.tag =="kutta" ) {	
				
				// parked makes the coroutine start only once, even though the ray keeps hitting
				// every frame.
				if(!parked){
					parked=true;
					Debug.Log(hit.collider.tag);
					
					StartCoroutine("Delay",1);
				}
				
				
			}	
		}
	}
	
	IEnumerator  Delay ( float t  ) {
		
		yield return new WaitForSeconds (t);
		Debug.Log("Callforsuccess");
		UIlayer.SetActive(true);
		cam.GetComponent<GameDialogs>().Dia_Success();
		
	}
}
