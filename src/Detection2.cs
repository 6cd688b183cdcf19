/*
 * An empty MonoBehaviour: attaching it adds no behaviour to its object.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour {
}
