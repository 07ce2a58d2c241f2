using UnityEngine;

public class HerramientasSistema : MonoBehaviour {

	public HerramientasSistema(){
		
	}

	
	void Start(){
		// The setting is global, so the screen stays awake even after this object is gone.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}



	// Funcion para reemplazar comillas simple por comillas doble

	// Reemplazar Comillas para que no se coportan mal en la insercion de textos en la base de datos mysql
	public static string ReemplazarCaracteres(string cadena){
		return cadena.Replace('\'','"'); // De simple a doble
	}



}
