using UnityEngine;

/// <summary>
/// On the penalty ball, beside ControladorTouch: marks the goal when the ball enters it and counts
/// it in the referee, once a kick.
/// </summary>
public class ControladorRebotes : MonoBehaviour {

	public bool golMarcado;
	private ArbitroControlPenaltis controlArbitro;

	void Start () {
		controlArbitro = GameObject.Find("ArbitroControl").GetComponent<ArbitroControlPenaltis>();
	}

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "Porteria" && !golMarcado) {
			golMarcado = true;
			controlArbitro.Gol();
		}
	}
}
