/*
 * Target behaviour holding two static flags shared by all instances.
 */
using UnityEngine;

public class targ : MonoBehaviour {

	public static bool tarcam, hitt;
}
