using UnityEngine;
using System.Collections;

public class Utils {
	
	/// <summary>
	/// Scales an x offset of the 800-pixel-wide layout to the screen.
	/// </summary>
	public static float getX ( float x  ){
		return x * Screen.width / 800;
	}
}
