using UnityEngine;

/// <summary>
/// Splash timer that, once TiempoEstancia seconds have passed, picks the next scene from saved
/// PlayerPrefs flags.
/// </summary>
public class LogoZalreren : MonoBehaviour {
	
	private float ContadorSaltar;
	public float TiempoEstancia=2; //Tiempo de estancia del logo por defecto
	// Use this for initialization
	void Start () {
		// Each launch checks the account and the version once (EstadoCuenta, EstadoAplicacion).
		PlayerPrefs.SetInt("IniciadoCuenta", 0);
		PlayerPrefs.SetInt("IniciadoAplicacion", 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Time.deltaTime makes the count real seconds, not frames, so the wait is the same at any
		// frame rate.
		ContadorSaltar+=1*Time.deltaTime;//Aumentamos el contador de segundos
		if (ContadorSaltar>=TiempoEstancia)//Si los segundos son mayores que el tiempo...
		{
			// GetInt returns 0 for a missing key, so a fresh install always goes to language
			// choice first.
			if (PlayerPrefs.GetInt("datosGuardados")==0) {//Si el jugador nunca ha empezado una partida...
				PlayerPrefs.SetInt("partidaIniciada",1);//La partida ha sido iniciada
				Application.LoadLevel("SeleccionarIdioma");//Cargamos la escena de Seleccionar Idioma.
			} else {//En caso de que ya tengamos datos guardados...
				if (PlayerPrefs.GetInt("conectadoOnline")==0)
				{//Si no estamos actualmente conectados...
					// An empty string and a single space both count as no profile.
					if (PlayerPrefs.GetString("correo")!=string.Empty && PlayerPrefs.GetString("correo")!=" ")//Si tenemos el perfil hecho...
					{
						// The flag is set before loading so later launches skip the profile check.
						PlayerPrefs.SetInt("conectadoOnline",1);//Nos conectamos directamente
						Application.LoadLevel("MenuPrincipal");//Cargamos el menú principal
					}	else
					{//Si no hemos hecho el perfil, lo creamos.
						Application.LoadLevel ("CrearPerfil");//Cargamos el menú de crear perfil.
					}
				} else
				{//Si estamos conectados
					Application.LoadLevel("MenuPrincipal");//Cargamos el mennú principal
				}
			}
		}
	}
}
