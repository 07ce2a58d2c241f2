using UnityEngine;

/// <summary>
/// Referee of the penalty game: counts the goals and the balls left, and puts a new ball from its
/// template when numeroInvocacion asks for one.
/// </summary>
public class ArbitroControlPenaltis : ArbitroControl {

	public GameObject balon;

	public int balonesDisponibles = 5;
	public int golesSeguidos;
	public int golesSeguidosPuntuacion;
	public int numeroInvocacion;

	void Update () {
		if (numeroInvocacion == 1) {
			GameObject nuevo = (GameObject)Instantiate(balon, balon.transform.position, balon.transform.rotation);
			nuevo.name = balon.name;
			numeroInvocacion = 0;
		}
	}

	//Cada gol seguido vale uno mas que el anterior.
	public void Gol () {
		golesSeguidos++;
		golesSeguidosPuntuacion += golesSeguidos;
		puntos += golesSeguidos;
	}

	//Con el juego terminado, el ultimo balon deja de contarse.
	public override void GameOver () {
		base.GameOver();
		GameObject.Find("Balon").GetComponent<ControladorTouch>().enabled = false;
	}

	protected override string Marcador () {
		return "" + balonesDisponibles;
	}
}
