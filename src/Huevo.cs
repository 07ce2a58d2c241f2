using UnityEngine;

/// <summary>
/// The egg "huevo": the touch ray of Dragon sends it DragonTouch, and the dragon hatches.
/// </summary>
public class Huevo : MonoBehaviour {

	void DragonTouch () {
		PlayerPrefs.SetInt("DragonNacido", 1);
		GameObject.Find("Dragon").GetComponent<Dragon>().dragonNacido = 1;
		PlayerPrefs.SetInt("felicidadDragon", 100);
		PlayerPrefs.SetInt("energiaDragon", 100);
		PlayerPrefs.SetInt("hambreDragon", 100);
		PlayerPrefs.SetInt("contadorMuerte", 0);
		GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().VentanaNacer();
		Destroy(gameObject);
	}
}
