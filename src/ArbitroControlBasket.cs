using UnityEngine;

/// <summary>
/// Referee of the basketball game: an opening countdown, then the time runs down; the balls add
/// their points, and the game is over when the time runs out.
/// </summary>
public class ArbitroControlBasket : ArbitroControl {

	public int canastasSeguidas;
	public float tiempo = 60;
	public float cuentaInicial = 3;
	public bool contadorInicial = true;

	void Update () {
		if (contadorInicial) {
			cuentaInicial -= Time.deltaTime;
			contadorInicial = cuentaInicial > 0;
		} else if (!gameOver) {
			tiempo -= Time.deltaTime;
			if (tiempo <= 0) {
				tiempo = 0;
				GameOver();
			}
		}
	}

	protected override string Marcador () {
		return contadorInicial ? "" + ((int)cuentaInicial + 1) : "" + (int)tiempo;
	}
}
