/*
 * Passes control from one animal to the next in a level, based on what lies just ahead of this
 * animal. Each frame Update casts a short ray forward. When the ray meets a collider with a known
 * name, Update switches this animal off and switches on the next animal, joystick, truck load,
 * park or cage object. Some branches also raise the "pod" count in PlayerPrefs, message the main
 * camera, hand driving to the object tagged "fullT" or play the gate clip backwards. The
 * GermanShepherdPark branch ends the chain through SuccessDelay.
 */
using UnityEngine;
using System.Collections;
public class AnimalCollisionL3 : AnimalCollisionDetection {
	
	/// <summary>
	/// Height along the object's local up axis added to the ray origin, so the ray can start above
	/// the pivot; the debug line and the raycast both use it.
	/// </summary>
	public float changePivot;
	private RaycastHit hitRay ;
	private Camera cam;
	
	public GameObject gate;
	public GameObject cage1;
	public GameObject cage2;
	
	public GameObject replaceWithAnimal1;
	public GameObject replaceWithAnimal2;
	public GameObject replaceWithAnimal3;
	
	public GameObject joystick1;
	public GameObject joystick2;
	public GameObject joystick3;
	
	public GameObject animalInTruck1;
	public GameObject animalInTruck2;
	public GameObject animalInTruck3;
	
	public GameObject horsePark;
	public GameObject dogPark;
	public GameObject dog2Park;
	
	private Detection2 detect;
	/// <summary>
	/// Static, so one value is shared by every instance and can be read without a reference;
	/// HorsePark sets it to 1 and GermanShepherdPark2 to 2.
	/// </summary>
	public static int detectionStatus=0;
	public GamePlayController scriptGPC;
	public ControlActive controlActive;
	
	public bool activate=true;
	private bool finalcheck=false;
	void  Start (){
		// Only joystick1 returns, three seconds later through ShowJoystick; the other two wait for
		// a destination branch to switch them on.
		joystick1.SetActive(false);joystick2.SetActive(false);joystick3.SetActive(false);
		StartCoroutine("ShowJoystick",3);
	}
	
	IEnumerator  ShowJoystick ( float t  ){
		yield return new WaitForSeconds (t);
		joystick1.SetActive(true);
	}
	
	
	// Update is called once per frame
	void  Update (){
		if(Input.GetKeyDown(KeyCode.Escape)){
		}
		
		Vector3 fwd =  transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position + transform.up *changePivot, fwd * 2f, Color.red); 
		// The ray length of 2 matches the 2-unit debug line. The branches test the same hit name,
		// so at most one runs per frame. Every branch except GermanShepherdPark switches this
		// object off, which stops Update, so each of those destinations is handled once.
		if(Physics.Raycast(transform.position+ transform.up * changePivot,fwd ,out hitRay,2) ){
				if (hitRay.collider.name =="Destination1") {  		
				Debug.Log("Hellooooo");
				// The main camera's JoystickEvent is pointed at replaceWithAnimal2's detection
				// script and transform here, while replaceWithAnimal2 itself is only activated in
				// the Destination2 branch.
				GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().activateAnimal=replaceWithAnimal2.GetComponent<AnimalCollisionDetection>();
				GameObject.FindWithTag("MainCamera").GetComponent<JoystickEvent>().selectedAnimal[0]=replaceWithAnimal2.transform;
				this.transform.gameObject.SetActive(false);
				
				replaceWithAnimal1.SetActive(true);
				animalInTruck3.SetActive(true);
				Debug.Log("KUTTTA");
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget5");
				joystick1.SetActive(false);
				joystick3.SetActive(true);
				
				animalInTruck1.SetActive(false);
				// GetInt returns 0 for a missing key, so the first increment stores 1;
				// Destination2 adds one more the same way.
				PlayerPrefs.SetInt("pod",PlayerPrefs.GetInt("pod")+1);
				Debug.Log("in des1 after >"+PlayerPrefs.GetInt("pod"));
			}
				if (hitRay.collider.name =="Destination3") {
				replaceWithAnimal3.SetActive(true);
				this.transform.gameObject.SetActive(false);
				Debug.Log("DOg2");
				// SendMessageUpwards calls the named method on the camera object and its parents;
				// with default options a missing receiver is logged as an error.
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
				joystick3.SetActive(false);
				joystick2.SetActive(true);
				
				animalInTruck3.SetActive(false);
				animalInTruck2.SetActive(true);
				cage2.SetActive(true);
			}
			
			
				if (hitRay.collider.name =="Destination2") {
				scriptGPC.truckControlls(1);
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
				
				joystick2.SetActive(false);
				this.transform.gameObject.SetActive(false);
				animalInTruck2.SetActive(false);
				animalInTruck3.SetActive(false);
				
			
				replaceWithAnimal2.SetActive(true);
				Debug.Log("truck camera");
				
				Debug.Log("in des2 before >"+PlayerPrefs.GetInt("pod"));
				PlayerPrefs.SetInt("pod",PlayerPrefs.GetInt("pod")+1);
				
				Debug.Log("in des2 after >"+PlayerPrefs.GetInt("pod"));
				// Each of these three lookups finds only an active object tagged "fullT", so the
				// truck must be active at this point. Enabling its CarController and Rotation
				// hands driving to it, and its "Arrow" child is shown.
				GameObject.FindWithTag("fullT").GetComponent<CarController>().enabled=true;
				GameObject.FindWithTag("fullT").GetComponent<Rotation>().enabled=true;
				GameObject.FindWithTag("fullT").transform.Find("Arrow").gameObject.SetActive(true);
				// Plays the gate clip from its end back to its start.
				GateReverseAnimation();
			}
			if(hitRay.collider.name=="HorsePark"){
				detectionStatus=1;
				this.transform.gameObject.SetActive(false);
				joystick2.SetActive(false);
				joystick3.SetActive(true);
				horsePark.SetActive(false);
				dog2Park.SetActive(true);
				cage2.SetActive(false);
			}
			if(hitRay.collider.name=="GermanShepherdPark2"){
				detectionStatus=2;
				this.transform.gameObject.SetActive(false);
				joystick1.SetActive(true);
				joystick3.SetActive(false);
				dog2Park.SetActive(false);
				dogPark.SetActive(true);
				cage2.SetActive(false);
			}
			if(hitRay.collider.name=="GermanShepherdPark"){
				joystick1.SetActive(false);
				dogPark.SetActive(false);
				cage1.SetActive(false);
				// This branch leaves the object active; SuccessDelay switches it off two seconds
				// later.
				StartCoroutine ("SuccessDelay",2f);
			}	
		}
	}
	
	
	IEnumerator  SuccessDelay ( float t  ) {
		yield return new WaitForSeconds (t);
		
		// Application.loadedLevel is the build index, so only scenes 0 to 5 show the success
		// dialog; the object is switched off either way.
		if(Application.loadedLevel<=5){
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();	
		}
		this.transform.gameObject.SetActive(false);
	}
	
	
	private void  GateReverseAnimation (){
		// A negative speed with time set to the clip length plays "Gate" from its last frame back
		// to its first.
		gate.animation["Gate"].speed = -1;
		gate.animation["Gate"].time = gate.animation["Gate"].length;
		gate.animation.Play();
	}
	public void  GateOpenAnimation (){
		// Forward playback from time 0, the mirror of GateReverseAnimation.
		gate.animation["Gate"].speed = 1;
		gate.animation["Gate"].time = 0;
		gate.animation.Play();	
	}
}
