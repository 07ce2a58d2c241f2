using UnityEngine;

/// <summary>
/// Referee of the penalty game (object "ArbitroControl"): counts the goals and the balls left, and
/// puts a new ball from its template when numeroInvocacion asks for one.
/// </summary>
public class ArbitroControlPenaltis : MonoBehaviour {

	Vector3 scale;
	float originalWidth = 320.0f;
	float originalHeight = 480.0f;

	public GUIStyle estiloPuntuacion;
	public GUIStyle estiloEnBlanco;
	public GameObject balon;

	public int balonesDisponibles = 5;
	public int golesSeguidos;
	public int golesSeguidosPuntuacion;
	public int numeroInvocacion;
	public int puntos;
	public bool gameOver;
	private int bestScore;

	void Start () {
		bestScore = PlayerPrefs.GetInt("MejorPuntuacion" + Application.loadedLevelName);
	}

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

	public void GameOver () {
		if (gameOver) {
			return;
		}
		gameOver = true;
		if (puntos > bestScore) {
			PlayerPrefs.SetInt("MejorPuntuacion" + Application.loadedLevelName, puntos);
			bestScore = puntos;
		}
	}

	void OnGUI () {
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		GUI.Label(new Rect(15, 6, 150, 38), "" + puntos, estiloPuntuacion);
		GUI.Label(new Rect(250, 6, 70, 38), "" + balonesDisponibles, estiloPuntuacion);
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
