using UnityEngine;
using BuildPlayTech;

/// <summary>
/// Beside DragonJuegos: a tap during the run is the runner kit's jump, and the dragon jumps with it.
/// </summary>
public class ControladorSalto : MonoBehaviour 
{
	void Update () 
	{
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Began && !PlayerManager.Instance.crashed)
			{
				GetComponent<DragonJuegos>().estadoActual = (int)DragonJuegos.estado.saltar;
			}
		}
	}
}
