/*
 * Drives a wheeled vehicle from on-screen pads. While the game is started and not paused, over or
 * out of time, Update turns mouse or touch positions into rays from hcamera. It sets persistent
 * gas, brake and gear flags from whichever pad is hit. It then turns those flags into motor and
 * brake torque on the WheelColliders and spins the tyre meshes. Start places the pads, reads
 * PlayerPrefs settings and creates the engine audio. Pause and ApplyBreaks hold the wheels, and
 * hitting an "UnrealisticEffect" object freezes the vehicle, then resets it.
 */
using UnityEngine;
using System.Collections;
public class CarController : MonoBehaviour {
	
	public UnityEngine.Transform[] wheels;
	public UnityEngine.Transform[] frdisks;
	public UnityEngine.Transform[] tyre;
	GameObject car;
	public Vector3 Center_of_Mass; 
	public Vector3 Center_of_Mass_Break;
	public float enginePower;
	
	public float power;
	public float brake;
	public float steer;
	public float maxSteer = 30f;
	
	public float divider = 30f;
	private float yamount = 0;
	public bool isForwardGear = false;
	public bool isjoystickup = false;
	
	string gearstring = "Forward";
	int keypressed = 0;
	
	
	
	public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
	public GameObject joystick;
	public GameObject timeTextMesh;
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	
	public Sprite gearForward;
	public Sprite gearReverse;
	public Sprite joyForward;
	public Sprite joyReverse;
	public GameObject excavatorbody;
	public Camera hcamera;
	
	bool front = false;
	bool back = false;
	
	bool apply_gas=false;
	bool apply_brakes=false;
	
	bool isCollisionEnable = true;
	bool isPaused = false;
	bool EngineStart = true;
	
	
	bool animat = false;
	CarController carscript;
	
	Vector3 v3StartRot;
	
	Vector2 v2Axis;
	float fStartAngle;
	bool flag = false;
	Vector2 lastMousePosition;
	public float totalRotation;
	bool reachedMaxRotation = false;
	bool isMouseUp = false;
	RuntimePlatform platform;
	
	private RaycastHit hitt;
	public int i = 0;
	private RaycastHit hit ;
	private RaycastHit hit2 ;
	private Ray ray ; 
	
	private bool isGameOver = false;
	WheelHit whit;
	
	public bool isFourWheelDrive=false;
	public bool isGameStart = false;
	
	public AudioClip sound_carIdle;
	public AudioClip sound_raceUp;
	public AudioClip sound_raceDown;
	public AudioSource carIdle_audio;
	public AudioSource raceUp_audio;
	public AudioClip crashsound;
	
	void Start () {
		
		GasPad.SetActive(true);
		BreakPad.SetActive(true);
		GearPad.SetActive(true);
		
		isGameStart = true;
		yamount = 0;
		// Interpolation smooths the rendered motion between physics steps.
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		// Start of the window Update checks: once more than 0.5 seconds have passed since this
		// time, isCollisionEnable is set back to true.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided= false;
		rigidbody.centerOfMass = Center_of_Mass;
		
		// A missing "choice" key reads as 0, so the default is forward gear.
		if(PlayerPrefs.GetInt("choice") ==0) {
			isForwardGear = true;
		}else{
			isForwardGear = false;
		}
		
		isjoystickup = true;
		apply_gas = false;
		apply_brakes = false;
		
		
		
		
		platform = Application.platform;
		
		carscript = (CarController)transform.GetComponent("CarController");
		
		flag = false;
		
		
		
		// Each pad keeps its screen height and depth; only x is replaced by Screen.width minus a
		// Utils.getX offset, then converted back to world space. Gas and gear share offset 70, so
		// they sit in one column, while brake uses 180, further from the edge.
		Vector3 temp = hcamera.WorldToScreenPoint(GasPad.transform.position);
		temp.x =  (Screen.width) - Utils.getX(70);//Gas
		Vector3 scrpos = hcamera.ScreenToWorldPoint(temp);
		GasPad.transform.position = scrpos;
		
		
		temp = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		temp.x = (Screen.width) -Utils.getX(180);//break
		scrpos = hcamera.ScreenToWorldPoint(temp);
		BreakPad.transform.position = scrpos;
		
		
		temp = hcamera.WorldToScreenPoint(GearPad.transform.position);
		temp.x =(Screen.width) - Utils.getX(70); //gear
		scrpos = hcamera.ScreenToWorldPoint(temp);
		GearPad.transform.position = scrpos;
		
		
		// Float division: the default steer value 15 gives 270/15 = 18, and a stored 0 gives
		// infinity rather than an exception.
		divider=270f/PlayerPrefs.GetInt("steer",15);
		isFourWheelDrive=PlayerPrefs.GetInt("fourwheeldrive") ==1;
		// A body named "body2" forces four-wheel drive whatever the stored setting.
		if(excavatorbody.name=="body2"){
			isFourWheelDrive=true;
		}	
		handleTexture = Resources.Load("handle") as Texture2D;
		
		// The idle loop starts two seconds after Start; its pitch is what Update raises and lowers
		// as the gas pad is pressed and released.
		carIdle_audio=transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip=sound_carIdle;
		carIdle_audio.playOnAwake=false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume=1;
		carIdle_audio.loop=true;
		carIdle_audio.PlayDelayed (2);
		
		
		raceUp_audio=transform.gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip=sound_raceUp;
		raceUp_audio.playOnAwake=false;
		raceUp_audio.pitch =0;
	}
	
	
	public void  SoundPlayOneTime (){
		soundPlay = false;
		soundStopFlag = true;
	}
	
	/// <summary>
	/// Stops the idle loop and sets soundPlay and soundStopFlag the opposite way to
	/// SoundPlayOneTime.
	/// </summary>
	public void  SoundStop (){
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
	}
	
	public  void  isGameStarted ( bool temp  ){
		isGameStart = temp;
	}
	
	/// <summary>
	/// Only the sprite changes; isForwardGear keeps its value.
	/// </summary>
	public void Default(){
		GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
	}
	
	public bool soundPlay=true;
	public bool soundStopFlag=true;
	string previousCollider  = string.Empty;
	
	void Update () {
		// The static TimeController flags are checked too, so the timer can freeze driving.
		if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused ) {
			
			int i = 0;
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if(Input.touchCount >0){
				ray = hcamera.ScreenPointToRay(Input.GetTouch (0).position);
			}
			// Reset every frame, so the braking centre of mass set further down lasts only for
			// frames in which the brake is applied.
			rigidbody.centerOfMass = Center_of_Mass;
			
			GasPad.transform.localRotation=Quaternion.Euler(0,0,0);
			BreakPad.transform.localRotation=Quaternion.Euler(0,0,0);
			
			// power and brake are rebuilt each frame from apply_gas and apply_brakes, which
			// persist between frames until a release clears them.
			power = 0;
			brake = 0;
			
			Touch myTouch ;
			
			int touchCount = Input.touchCount;
			if(touchCount == 0){
				// On phones, lifting every finger clears gas and brake.
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer ){
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				}
			}
			touchDown=false;
			// The editors take the mouse path. Every other platform uses touch input.
			if(platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
			{
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit)){
					// Gas acts while the button is held, but brake and gear act only on the press
					// frame, so one click toggles the gear once.
					if(Input.GetMouseButton(0)){
						
						if(hit.collider.gameObject == hornButton && !EngineStart){
							audio.PlayOneShot(hornSound);
						}
						
						if(hit.collider.gameObject == GasPad ){
							apply_gas = true;
							apply_brakes= false;
							touchDown=true;
						}
						
					}
					if(Input.GetMouseButtonDown(0)){
						if(hit.collider.gameObject == BreakPad ){
							Debug.Log(hit.collider.gameObject.name);
							apply_brakes = true;
							apply_gas= false;
						}
						
						if(hit.collider.gameObject == GearPad ){
							Debug.Log(hit.collider.gameObject.name);
							if(isForwardGear){
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
							}else{
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
							}
							
							isForwardGear = !isForwardGear;
						}
					}
					
					// A release clears both flags only when the pointer is over the gas or brake
					// pad.
					if(Input.GetMouseButtonUp(0))
					{
						ray = hcamera.ScreenPointToRay(Input.mousePosition);
						
						if(Physics.Raycast(ray, out hit))
						{
							if(hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad ){
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
							
						}
					}
				}
				// Pitch climbs 0.01 per frame while gas is held and stops just above 1.4; from 1.0
				// that takes 41 frames. Without gas it drops 0.02 per frame until it reaches about
				// 1.0.
				if(touchDown){
					if(carIdle_audio.pitch <=1.4f){
						carIdle_audio.pitch+=0.01f;
					}
				}else if(!touchDown){
					if(carIdle_audio.pitch >1.0f){
						carIdle_audio.pitch-=0.02f;
					}else if(carIdle_audio.pitch <0.0f){
						carIdle_audio.pitch =0;
					}
				}
				
			}
			else {
				// This pass reacts only to touches that began or ended this frame. Gas, brake,
				// joystick and gear respond when a touch starts, and a touch ending over gas or
				// brake clears both flags.
				for(; i < touchCount; i++){
					if(isGameOver){
						break;
					}
					
					myTouch = Input.GetTouch(i);
					
					ray = hcamera.ScreenPointToRay(myTouch.position);
					if(myTouch.phase == TouchPhase.Began){
						if(	Physics.Raycast(ray, out hit)){
							if(hit.collider.gameObject == hornButton && StartTheCar){
								audio.PlayOneShot(hornSound);
							}
							
							if(hit.collider.gameObject == GasPad ){
								
								apply_gas = true;
								apply_brakes= false;
								touchDown=true;
							}
							if(hit.collider.gameObject == BreakPad ){
								apply_brakes = true;
								apply_gas= false;
							}
							if(hit.collider.gameObject == joystick ){
								if(isjoystickup){
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
								}else{
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
								}
								
								isjoystickup = !isjoystickup;
							}
							
							if(hit.collider.gameObject == GearPad ){
								if(isForwardGear){
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
								}else{
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
								}
								
								isForwardGear = !isForwardGear;
							}
							
						}
					}
					
					if(myTouch.phase == TouchPhase.Ended ){
						if(	Physics.Raycast(ray, out hit)){
							if(hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad ){
								
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
						}
					}
				}
				touchDown=false;
				i =0;
				// This pass checks every current touch, so a finger resting on the gas pad keeps
				// touchDown true without a new Began.
				for(; i < touchCount && !isGameOver; i++){
					myTouch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(myTouch.position);
					if(Physics.Raycast(ray, out hit)){
					
						if(hit.collider.gameObject == GasPad ){
							touchDown=true;
							break;
							
						}
					}
					
				}
				// On devices, gas is also driven through the idle pitch. While the pad is pressed
				// and pitch is at most 1.4, pitch rises and gas is set. After release, pitch falls
				// and gas is cleared, but only while pitch is at least 1.0 and the idle source is
				// playing.
				if(carIdle_audio.isPlaying &&  touchDown){
					if(carIdle_audio.pitch <=1.4f){
						carIdle_audio.pitch+=0.01f;
						apply_gas = true;
						apply_brakes= false;
					}
				}else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >=1.0f){
					carIdle_audio.pitch-=0.02f;
					power = 0;
					brake = 0;
					apply_gas = false;
					
				}
			}
			
			
			
			
			// Gas wins over brake because of the else-if. Forward gives power 0.6 and reverse
			// -0.6. Braking moves the centre of mass to Center_of_Mass_Break and uses 5% of the
			// mass, so a mass of 1000 gives brake torque 50.
			if(apply_gas){
				GasPad.transform.localRotation=Quaternion.Euler(30,0,0);
				if(isForwardGear){
					power = 0.6f;
				}else{
					power = -0.6f ;
				}
			}else if(apply_brakes){
				BreakPad.transform.localRotation=Quaternion.Euler(30,0,0);
				
				rigidbody.centerOfMass = Center_of_Mass_Break;
				brake=rigidbody.mass*0.05f;
				
			}
			
			// With enginePower 500, for example, the motor torque is 300 forward or -300 in
			// reverse.
			power = power*enginePower;
			// Only wheels 0 and 1 steer, so those are the front wheels; Update itself never
			// changes steer.
			GetCollider(0).steerAngle  = steer;
			GetCollider(1).steerAngle  = steer;
			
			// While braking, drive torque is zeroed on all four wheels, the front ones included for
			// four-wheel drive.
			if(brake > 0){
				
				GetCollider(0).brakeTorque = brake;
				GetCollider(1).brakeTorque = brake;
				GetCollider(2).brakeTorque = brake;
				GetCollider(3).brakeTorque = brake;
				
				GetCollider(0).motorTorque = 0;
				GetCollider(1).motorTorque = 0;
				GetCollider(2).motorTorque = 0;
				GetCollider(3).motorTorque = 0;
				
			}else{
				
				GetCollider(0).brakeTorque = 0;
				GetCollider(1).brakeTorque = 0;
				GetCollider(2).brakeTorque = 0;
				GetCollider(3).brakeTorque = 0;
				// Wheels 2 and 3 always drive; 0 and 1 join them only with four-wheel drive.
				GetCollider(2).motorTorque = power;
				GetCollider(3).motorTorque = power;
				if(isFourWheelDrive){
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
				
			}
			// With steering 0 the disks copy the collider angle; otherwise they follow the tilt,
			// 20 degrees per g of sideways acceleration.
			if(PlayerPrefs.GetInt("steering")==0){
				frdisks[0].localRotation = Quaternion.Euler(0,GetCollider(0).steerAngle,0);
				frdisks[1].localRotation = Quaternion.Euler(0,GetCollider(1).steerAngle,0);
				
			}else{
				frdisks[0].localRotation = Quaternion.Euler(0,Input.acceleration.x*20,0);
				frdisks[1].localRotation = Quaternion.Euler(0,Input.acceleration.x*20,0);
			}
			
			// rpm × 6 converts revolutions per minute into degrees per second (360/60); times
			// deltaTime gives this frame's turn, so 100 rpm at 0.02 s turns 12 degrees.
			tyre[0].Rotate(GetCollider(0).rpm*6*Time.deltaTime,0,0);
			tyre[1].Rotate(GetCollider(1).rpm*6*Time.deltaTime,0,0);
			tyre[2].Rotate(GetCollider(2).rpm*6*Time.deltaTime,0,0);
			tyre[3].Rotate(GetCollider(3).rpm*6*Time.deltaTime,0,0);
			
			// Needs at least six entries in both wheels and tyre.
			if(isGameHasMoreTires){
				tyre[4].Rotate(GetCollider(4).rpm*6*Time.deltaTime,0,0);
				tyre[5].Rotate(GetCollider(5).rpm*6*Time.deltaTime,0,0);
			}
			
			if((Time.timeSinceLevelLoad - timeToCollide) > 0.5f && !isCollisionEnable){
				isCollisionEnable=true;
			}
			
		}
	}
	private float timeToCollide;
	
	private Texture2D handleTexture;
	RaycastHit hitinside;
	bool StartTheCar=false;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip hornSound;
	
	public float Brake;
	bool iscollided = false;
	bool status = false;
	public void stopAllSounds(){
		carIdle_audio.Stop();
	}
	
	public bool isGameHasMoreTires=false;
	
	public Transform _unrealisticTransformExcavator;
	public GameObject _unrealisticParticle;
	public GameObject _unrealisticControllers;
	private bool isGameFinished = false;
	bool touchDown = false;
	public float forceStrength;
	/// <summary>
	/// wheels[n] must carry a WheelCollider, and an index past the end of the array throws.
	/// </summary>
	WheelCollider GetCollider(int n  ){
		
		return (WheelCollider)wheels[n].gameObject.GetComponent("WheelCollider");
	}
	
	/// <summary>
	/// Applies half the mass as brake torque to all four wheels, so a mass of 1000 gives 500. While
	/// Update's guard lets it run, it rewrites brakeTorque the next frame, so this hold lasts only
	/// when Update is stopped.
	/// </summary>
	public void ApplyBreaks(){
		Debug.Log(transform.name +" breaks");
		brake = rigidbody.mass*0.5f;
		for(int n = 0; n < 4; n++) GetCollider(n).brakeTorque = brake;
	}
	
	/// <summary>
	/// Either value brakes the wheels with 0.9 × mass and cuts motor torque. Passing true stops
	/// Update, so the hold stays; passing false lets Update take over on the next frame.
	/// isGameFinished always follows isPaused.
	/// </summary>
	public void Pause ( bool val  ){
		isGameFinished = val;
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(1).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(2).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(3).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	
	/// <summary>
	/// true stops Update's driving code and ends both touch loops early.
	/// </summary>
	void SetGameOverWithCrash ( bool val  ){
		isGameOver = val;
		
	}
	
	#region COLLISION
	
	/// <summary>
	/// A kinematic body is no longer moved by physics, so the vehicle stays put while the particle
	/// plays and the controls are hidden.
	/// </summary>
	void OnCollisionEnter ( Collision collision  ){
		
		if(collision.gameObject.tag =="UnrealisticEffect"){
			transform.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			_unrealisticParticle.SetActive(true);
			_unrealisticControllers.SetActive(false);
			
			StartCoroutine(ResetExcavator(4f));
		}
	}
	
	/// <summary>
	/// After the wait the vehicle is placed at the pose of _unrealisticTransformExcavator before
	/// physics is switched back on.
	/// </summary>
	IEnumerator ResetExcavator(float time){
		yield return new WaitForSeconds(time);
		_unrealisticParticle.SetActive(false);
		this.transform.position = _unrealisticTransformExcavator.position;
		this.transform.rotation = _unrealisticTransformExcavator.rotation;
		transform.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		_unrealisticControllers.SetActive(true);
	}
	
	
	void OnCollisionStay ( Collision collision  ){
	}
	#endregion
	
	#region TOUCH
	
	/// <summary>
	/// These three helpers look only at the first touch and return false when there is none.
	/// </summary>
	bool isTouchDown(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				return true;
			}
		}
		return false;
	}
	
	bool isTouchMoved(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				return true;
			}
		}
		return false;
	}
	
	bool isTouchEnded(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				return true;
			}
		}
		return false;
	}
	
	#endregion
}
