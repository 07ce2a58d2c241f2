/*
 * Draws the in-game score bar and the game-over screen, laid out for 320×480 and scaled to the
 * real screen. The score is recomputed on every GUI pass from LevelManager coins and
 * LevelGenerator distance. GameOver freezes time, saves any new per-scene best to PlayerPrefs and
 * sets the flag OnGUI checks. OnGUI then applies the gold and dragon-stat changes once, and its
 * buttons start a short counter that shows a loading image before loading the chosen scene.
 */
using UnityEngine;

public class InterfazJuego : MonoBehaviour {

	Vector3 scale;

    public Texture2D barraSuperior;
    public GUIStyle estiloPuntuacion;
    public Texture2D texturaGameOver;
    public GUIStyle estiloPuntuacionGO;
    public GUIStyle estiloEnBlanco;
	public Texture2D texturaOro;

	//para que el estilo sea reutilizable
	float originalWidth = 320.0f;  // define here the original resolution
	float originalHeight = 480.0f; // you used to create the GUI contents 

	public Texture2D fondoCargando;
    private float tiempoCargando;
	private bool gameOverLanzado;
	private string escenaLanzar;

	public string juegoActual = "JumpGame";

	private int divisorExpOro;
	private int oroObtenido;

    private bool gameOver;
    public int scoreActual;
    private int bestScore;

	// Use this for initialization
    void Start () {
        // The best score is stored per scene, under a key ending in the loaded level name;
        // CheckHighscore writes to the same key.
        bestScore = PlayerPrefs.GetInt("MejorPuntuacion" + Application.loadedLevelName);
		// The gold divisor shrinks as the dragon levels up and never drops below 20: level 10
		// gives 140, and level 130 or higher gives 20.
		divisorExpOro = 150-PlayerPrefs.GetInt("nivelDragon");
		if (divisorExpOro < 20){
			divisorExpOro = 20;
		}
    }

    void OnGUI()
    {
        scoreActual = LevelManager.Instance.Coins() * 4 + (int)LevelGenerator.Instance.distance;

        // calculate a matrix
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // this in vert scale
		scale.z = 1;

		// save current matrix
		Matrix4x4 svMat = GUI.matrix; 
		
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale); 

        // Display barra superior
		GUI.DrawTexture(new Rect(0 , 0, 320, 28), barraSuperior);

		GUI.Label(new Rect(15 , 6, 320, 38), "" + scoreActual, estiloPuntuacion);

		if (GUI.Button(new Rect(295, 0, 25, 30), "", estiloEnBlanco))
        {
            // Pausing toggles only when timeScale is exactly 1 or 0; any other value is left as it
            // is.
            if (Time.timeScale == 1)
            {
                Time.timeScale = 0;
            }
            else if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
        }

		// show game over menu
		if (gameOver)
		{
			// OnGUI runs many times, so this flag makes the reward and stat changes happen only
			// once per game over.
			if (!gameOverLanzado){
				float multiplicadorOro;
				// The multiplier depends on the gold already held: under 500 gives 2, under 1000
				// gives 1.5, over 2000 gives 0.5, and 1000 to 2000 gives 1.
				if (PlayerPrefs.GetInt("oroDragon") < 500){
					multiplicadorOro = 2;
				}else if (PlayerPrefs.GetInt("oroDragon") < 1000){
					multiplicadorOro = 1.5f;
				}else if (PlayerPrefs.GetInt("oroDragon") > 2000){
					multiplicadorOro = 0.5f;
				}else{
					multiplicadorOro = 1;
				}
				// Integer division truncates before the multiplier is applied: a score of 500 with
				// a divisor of 140 gives 3, and times 2 that is 6 gold.
				oroObtenido = (int)((scoreActual/divisorExpOro)*multiplicadorOro);
				PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon")+oroObtenido);
				PlayerPrefs.SetInt("energiaDragon", PlayerPrefs.GetInt("energiaDragon")-5);
				PlayerPrefs.SetInt("hambreDragon", PlayerPrefs.GetInt("hambreDragon")-4);
				PlayerPrefs.SetInt("felicidadDragon", PlayerPrefs.GetInt("felicidadDragon")+15);
				PlayerPrefs.SetInt("experienciaDragon", PlayerPrefs.GetInt("experienciaDragon")+(PlayerPrefs.GetInt("nivelDragon")*6));
				gameOverLanzado = true;
			}
			GUI.DrawTexture(new Rect(0 , 0, originalWidth, originalHeight), texturaGameOver);

			string descTipo = "";
			if (Application.loadedLevelName == "esquivar"){
				descTipo = Traductor.traducir("Food: ", "Comida: ");
			}else if(Application.loadedLevelName == "JumpGame"){
				descTipo = Traductor.traducir("Rise: ", "Altura: ");
			}

			GUI.Box(new Rect(5, 180, 300, 100), new GUIContent(oroObtenido + " / "+ descTipo + scoreActual, texturaOro), estiloPuntuacionGO);
			GUI.Label(new Rect(110 , 280, 100, 100), "" + bestScore, estiloPuntuacionGO);
			
			if (GUI.Button(new Rect(115, 375, 90, 40), "", estiloEnBlanco))
			{
				// Replaying needs at least 5 energy, the amount each game over takes away;
				// otherwise the player goes back to the main menu. Time is unfrozen because
				// GameOver set it to 0.
				if (PlayerPrefs.GetInt("energiaDragon") >= 5){
					Time.timeScale = 1;
	                tiempoCargando = 0.05f;
					escenaLanzar = juegoActual;
				}else{
					tiempoCargando = 0.05f;
					escenaLanzar = "MenuPrincipal";
				}
			}

			if (GUI.Button(new Rect(115, 425, 90, 40), "", estiloEnBlanco))
			{
				tiempoCargando = 0.05f;
				escenaLanzar = "MenuPrincipal";
			}
		}

	    // Mostrar las pistas por pantalla
        if (tiempoCargando > 0)
        {
			GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), fondoCargando);
            // Starting at 0.05, the counter passes 5 on the fifth OnGUI pass, so the loading image
            // is drawn before the scene loads.
            tiempoCargando++;

            if (tiempoCargando > 5)
            {
				Application.LoadLevel(escenaLanzar);
            }
        }
        

		// restore matrix before returning
		GUI.matrix = svMat; 
    }

    public void GameOver()
    {
        // pause game
        Time.timeScale = 0.0f;
        // This runs before gameOver is set, so the game-over screen shows the updated best score.
        CheckHighscore();
        gameOver = true;
    }

    private void CheckHighscore()
    {
		Debug.Log("Se lanza la mejor puntuacion");
        if (scoreActual > bestScore)
        {
			PlayerPrefs.SetInt("MejorPuntuacion" + Application.loadedLevelName, scoreActual);
			bestScore = PlayerPrefs.GetInt("MejorPuntuacion" + Application.loadedLevelName);
        }
    }
}
