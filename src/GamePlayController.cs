using UnityEngine;
using System.Collections;
/// <summary>
/// Switches the level to truck driving.
/// </summary>
public class GamePlayController : MonoBehaviour {
	
	public ControlActive controlActive;
	
	public void truckControlls ( int t  ){
		controlActive.ActiveTheControls(t);
	}
}
