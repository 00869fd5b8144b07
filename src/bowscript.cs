/*
 * Bow behaviour whose two static flags every instance shares.
 */
using UnityEngine;

public class bowscript : MonoBehaviour {

	public static bool down, ht;
}
