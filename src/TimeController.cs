using UnityEngine;
using System.Collections;
/// <summary>
/// The level clock. The statics outlive a level, so Start clears them.
/// </summary>
public class TimeController : MonoBehaviour {
	
	public static bool isTimeOver;
	public static bool isGamePaused;
	public float levelTime = 120f;
	
	void Start (){
		isTimeOver = false;
		isGamePaused = false;
	}
	
	void Update (){
		if(!isGamePaused && !isTimeOver){
			levelTime -= Time.deltaTime;
			if(levelTime <= 0){
				levelTime = 0;
				isTimeOver = true;
			}
		}
	}
}
