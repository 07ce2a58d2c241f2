using UnityEngine;

/// <summary>
/// Referee of the food games (object "ArbitroControl"): each food that falls adds to the score,
/// shown as the ball games' referees show their points.
/// </summary>
public class GameControl : ArbitroControl {
	public int scoreActual { get { return puntos; } set { puntos = value; } }
}
