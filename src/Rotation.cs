using UnityEngine;
using System.Collections;
/// <summary>
/// The truck's steering wheel, beside its CarController. A mouse press that starts on the wheel
/// turns it with the pointer around the wheel's centre, up to 270 degrees either way, and it goes
/// back to 0 on release. With "steering" set, the tilt steers instead.
/// </summary>
public class Rotation : MonoBehaviour {
	
	public GameObject steeringWheel;
	private CarController car;
	private RaycastHit hit;
	private float turn = 0;
	private float lastAngle = 0;
	private bool dragging = false;
	
	void Start (){
		car = GetComponent<CarController>();
	}
	
	void Update (){
		if(PlayerPrefs.GetInt("steering") != 0){
			car.steer = Input.acceleration.x * 20;
			return;
		}
		Vector3 d = Input.mousePosition - car.hcamera.WorldToScreenPoint(steeringWheel.transform.position);
		float angle = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
		if(Input.GetMouseButtonDown(0)){
			dragging = Physics.Raycast(car.hcamera.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider.gameObject == steeringWheel;
		}else if(dragging && Input.GetMouseButton(0)){
			// The turn is counter-clockwise positive, so a clockwise turn steers right.
			turn = Mathf.Clamp(turn + Mathf.DeltaAngle(lastAngle, angle), -270, 270);
		}else{
			dragging = false;
			turn = 0;
		}
		lastAngle = angle;
		steeringWheel.transform.localRotation = Quaternion.Euler(0, 0, turn);
		car.steer = -turn / car.divider;
	}
}
