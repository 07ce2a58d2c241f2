using UnityEngine;

/// <summary>
/// What the referees of the ball games share (object "ArbitroControl"): the points, the game over
/// and the best score, kept per scene as InterfazJuego keeps it, and shown in its manner.
/// </summary>
public class ArbitroControl : MonoBehaviour {

	Vector3 scale;
	float originalWidth = 320.0f;
	float originalHeight = 480.0f;

	public GUIStyle estiloPuntuacion;
	public GUIStyle estiloEnBlanco;

	public int puntos;
	public bool gameOver;
	protected int bestScore;

	void Start () {
		bestScore = PlayerPrefs.GetInt("MejorPuntuacion" + Application.loadedLevelName);
	}

	public virtual void GameOver () {
		if (gameOver) {
			return;
		}
		gameOver = true;
		if (puntos > bestScore) {
			PlayerPrefs.SetInt("MejorPuntuacion" + Application.loadedLevelName, puntos);
			bestScore = puntos;
		}
	}

	//Lo que se muestra a la derecha de los puntos (tiempo o balones).
	protected virtual string Marcador () {
		return string.Empty;
	}

	void OnGUI () {
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		GUI.Label(new Rect(15, 6, 150, 38), "" + puntos, estiloPuntuacion);
		GUI.Label(new Rect(250, 6, 70, 38), Marcador(), estiloPuntuacion);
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
