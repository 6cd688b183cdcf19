using UnityEngine;
using System.Collections;
/// <summary>
/// The type of the walking animals' scripts, which JoystickEvent is handed as the animal to activate.
/// </summary>
public abstract class AnimalCollisionDetection : MonoBehaviour {
}
