using UnityEngine;
using System.Collections;
/// <summary>
/// On the main camera. joysticks[i] walks selectedAnimal[i]: while the mouse is held on it, the
/// animal faces the pointer's direction from the joystick's centre (screen up is world +z) and
/// walks forward.
/// </summary>
public class JoystickEvent : MonoBehaviour {
	
	public AnimalCollisionDetection activateAnimal;
	public Transform[] selectedAnimal;
	public GameObject[] joysticks;
	public Camera hudCamera;
	public float speed = 2f;
	private RaycastHit hit;
	
	void Update (){
		if(Input.GetMouseButton(0) && Physics.Raycast(hudCamera.ScreenPointToRay(Input.mousePosition), out hit)){
			for(int i = 0; i < joysticks.Length; i++){
				if(hit.collider.gameObject == joysticks[i]){
					Vector3 d = Input.mousePosition - hudCamera.WorldToScreenPoint(joysticks[i].transform.position);
					selectedAnimal[i].rotation = Quaternion.Euler(0, Mathf.Atan2(d.x, d.y) * Mathf.Rad2Deg, 0);
					selectedAnimal[i].position += selectedAnimal[i].forward * speed * Time.deltaTime;
				}
			}
		}
	}
}
