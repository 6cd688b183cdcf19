/*
 * Reveals the driving controls after a delay. ActiveTheControls starts ShowControls, which waits t
 * seconds, enables rot, hides the joystick and shows the gear, brake and race objects.
 */
using UnityEngine;
using System.Collections;

public class ControlActive : MonoBehaviour {

    public GameObject race;
    public GameObject brake;
    public GameObject gear;
    public GameObject joystick;
    public Rotation rot;

    public void  ActiveTheControls ( float t  ){
        // Started by name, so StopCoroutine("ShowControls") can cancel it before the controls
        // appear.
        StartCoroutine ("ShowControls",t);
    }
    
	void OnTriggerEnter ( Collider other  ){
    }
    
	IEnumerator  ShowControls ( float t  ){
      Debug.Log("its on");
		yield return new WaitForSeconds (t);
        rot.enabled = true;
        joystick.SetActive(false);
		gear.SetActive(true);
		brake.SetActive(true);
		race.SetActive(true);
    }
}
