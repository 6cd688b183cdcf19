using UnityEngine;
using System.Collections;
/// <summary>
/// On the main camera. Shows the success dialog and stops the clock and the truck.
/// </summary>
public class GameDialogs : MonoBehaviour {
	
	public GameObject successDialog;
	
	public void Dia_Success (){
		successDialog.SetActive(true);
		TimeController.isGamePaused = true;
	}
}
