using UnityEngine;

/// <summary>
/// Referee of the food games (object "ArbitroControl"): each food that falls adds to the score.
/// </summary>
public class GameControl : MonoBehaviour {
	public int scoreActual;
}
