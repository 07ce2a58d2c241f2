/*
 * Returns the argument at index idiomaNum from PlayerPrefs, so index 0 selects the first string.
 */
using UnityEngine;

public class Traductor : MonoBehaviour {

	public Traductor(){

	}

	public static string traducir(params string[] languageString) {

		string textoTraducido = languageString[PlayerPrefs.GetInt("idiomaNum")];

		return textoTraducido;
	}
}
