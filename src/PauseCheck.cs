/*
 * Holds one static paused flag and no behaviour of its own.
 */
using UnityEngine;

public class PauseCheck : MonoBehaviour {

	public static bool paused;

}
