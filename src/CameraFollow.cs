using UnityEngine;
using System.Collections;
/// <summary>
/// On the main camera. The scripts send ChangeTargetN to turn the camera to targetN.
/// </summary>
public class CameraFollow : MonoBehaviour {
	
	public Transform target1;
	public Transform target2;
	public Transform target5;
	public Transform target;
	public Vector3 offset;
	
	void ChangeTarget1 (){
		target = target1;
	}
	
	void ChangeTarget2 (){
		target = target2;
	}
	
	void ChangeTarget5 (){
		target = target5;
	}
	
	void LateUpdate (){
		transform.position = target.position + offset;
	}
}
