/*
 * Handles a single animal. Each frame a 2-unit ray from a raised origin looks for two targets. At
 * Destination1 this animal is swapped for replaceWithAnimal1, which then gets driving control. At
 * GermanShepherdPark, in build index 6 only, the camera is retargeted and the success dialog
 * follows. Pressing Escape plays the gate clip forward from its start.
 */
using UnityEngine;
using System.Collections;

public class AnimalDetection : AnimalCollisionDetection {
	

	private RaycastHit hitRay ;
	private Camera cam;
	 
	public float changePivot;
	public GameObject cage1;
	public GameObject gate;
	
	public GameObject replaceWithAnimal1;
	public GameObject joystick1;
	public GameObject animalInTruck1;
	public GameObject dogPark;
	
	private Detection2 detect;
	public GamePlayController scriptGPC;
	public ControlActive controlActive;
	
	public bool activate=true;
	private bool finalcheck=false;
	
	// Use this for initialization
	void Start () {
		// Hidden at start and shown after three seconds by ShowJoystick.
		joystick1.SetActive(false);
		
		StartCoroutine("ShowJoystick",3);
	}
	
	IEnumerator  ShowJoystick ( float t  ){
		yield return new WaitForSeconds (t);
		joystick1.SetActive(true);
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("animation start");
			gate.animation["Gate"].speed = 1;
			gate.animation["Gate"].time = 0;
			gate.animation.Play();
		}
		
		Vector3 fwd =  transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position + transform.up *changePivot, fwd * 2f, Color.red); 
		if(Physics.Raycast(transform.position+ transform.up * changePivot,fwd ,out hitRay,2) ){
			if (hitRay.collider.name =="Destination1") {  		
				// Switching the Destination1 object off removes its collider, so the ray cannot
				// hit it again; GameObject.Find returns only active objects, and this one was just
				// hit.
				GameObject.Find("Destination1").SetActive(false);
				this.transform.gameObject.SetActive(false);
				replaceWithAnimal1.SetActive(true);
				PlayerPrefs.SetInt("pod",PlayerPrefs.GetInt("pod")+1);
				// The replacement receives CarController and Rotation, so it becomes the driven
				// object.
				replaceWithAnimal1.GetComponent<CarController>().enabled=true;
				replaceWithAnimal1.GetComponent<Rotation>().enabled=true;
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
				joystick1.SetActive(false);
				animalInTruck1.SetActive(false);
				
			}
			
			
		
			if(hitRay.collider.name=="GermanShepherdPark" && Application.loadedLevel==6){
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
				// This object stays active until SuccessDelay switches it off three seconds later.
				StartCoroutine ("SuccessDelay",3);
			}	
		}
	}
	
	IEnumerator  SuccessDelay ( float t  ) {
		yield return new WaitForSeconds (t);
		// Reached only from build index 6, so the test passes and the dialog shows.
		if(Application.loadedLevel<=6){
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();	
		}
		this.transform.gameObject.SetActive(false);
	}
}
