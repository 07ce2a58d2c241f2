using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps each equipped accessory (room 0) shown as a scene object named after the item, so that
/// GameObject.Find on that name finds it.
/// </summary>
public class ObjetosEquipados : MonoBehaviour {

	private InterfazPrincipal interfazPrinc;
	private Dictionary<string, GameObject> mostrados = new Dictionary<string, GameObject>();

	void Start () {
		interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
	}

	void Update () {
		for (int i = 0; i < interfazPrinc.objetosSala[0].Length; i++) {
			string nombre = interfazPrinc.objetosSala[0][i];
			bool mostrado = mostrados.ContainsKey(nombre);
			if (interfazPrinc.equipadoObjetos[0][i] == 1 && !mostrado) {
				GameObject objeto = new GameObject(nombre);
				objeto.transform.parent = transform;
				mostrados[nombre] = objeto;
			} else if (interfazPrinc.equipadoObjetos[0][i] != 1 && mostrado) {
				Destroy(mostrados[nombre]);
				mostrados.Remove(nombre);
			}
		}
	}

	//Quita los objetos mostrados cuyo nombre tiene alguna de las dos palabras; los que sigan equipados se muestran de nuevo.
	public void CompararObjetos (string palabra1, string palabra2) {
		foreach (string nombre in new List<string>(mostrados.Keys)) {
			if (nombre.Contains(palabra1) || nombre.Contains(palabra2)) {
				Destroy(mostrados[nombre]);
				mostrados.Remove(nombre);
			}
		}
	}
}
