using UnityEngine;

/// <summary>
/// The food games' counter (object "ArbitroControl"): each food that falls adds to it.
/// </summary>
public class GameControl : MonoBehaviour {
	public int scoreActual;
}
