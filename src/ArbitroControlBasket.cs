using UnityEngine;

/// <summary>
/// Referee of the basketball game (object "ArbitroControl"): an opening countdown, then the time
/// runs down; the balls add their points, and the game is over when the time runs out.
/// </summary>
public class ArbitroControlBasket : MonoBehaviour {

	Vector3 scale;
	float originalWidth = 320.0f;
	float originalHeight = 480.0f;

	public GUIStyle estiloPuntuacion;
	public GUIStyle estiloEnBlanco;

	public int puntos;
	public int canastasSeguidas;
	public float tiempo = 60;
	public float cuentaInicial = 3;
	public bool contadorInicial = true;
	public bool gameOver;
	private int bestScore;

	void Start () {
		bestScore = PlayerPrefs.GetInt("MejorPuntuacion" + Application.loadedLevelName);
	}

	void Update () {
		if (contadorInicial) {
			cuentaInicial -= Time.deltaTime;
			contadorInicial = cuentaInicial > 0;
		} else if (!gameOver) {
			tiempo -= Time.deltaTime;
			if (tiempo <= 0) {
				tiempo = 0;
				gameOver = true;
				if (puntos > bestScore) {
					PlayerPrefs.SetInt("MejorPuntuacion" + Application.loadedLevelName, puntos);
					bestScore = puntos;
				}
			}
		}
	}

	void OnGUI () {
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		GUI.Label(new Rect(15, 6, 150, 38), "" + puntos, estiloPuntuacion);
		GUI.Label(new Rect(250, 6, 70, 38), "" + (int)tiempo, estiloPuntuacion);
		if (contadorInicial) {
			GUI.Label(new Rect(140, 200, 40, 40), "" + ((int)cuentaInicial + 1), estiloPuntuacion);
		}
		if (gameOver) {
			GUI.Label(new Rect(110, 180, 100, 100), "" + puntos, estiloPuntuacion);
			GUI.Label(new Rect(110, 280, 100, 100), "" + bestScore, estiloPuntuacion);
			if (GUI.Button(new Rect(115, 425, 90, 40), "", estiloEnBlanco)) {
				Application.LoadLevel("MenuPrincipal");
			}
		}

		GUI.matrix = svMat;
	}
}
