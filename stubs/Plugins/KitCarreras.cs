// Stand-in for the runner kit (not the real kit): the run moves forward while it lasts, coins
// count the pick-ups it meets, a tap is a jump that lifts the runner over what lies on the ground
// for a moment, and a hit on an obstacle crashes it. On a crash the kit sends
// GameOver to the scene's scripts, as the end of a run does.
using UnityEngine;

namespace BuildPlayTech
{
	public class PlayerManager : MonoBehaviour
	{
		public static PlayerManager Instance;
		public bool crashed;
		/// <summary>Seconds left in the air.</summary>
		public float enElAire;

		void Awake() { Instance = this; }

		void Update()
		{
			foreach (Touch t in Input.touches) if (t.phase == TouchPhase.Began && !crashed && enElAire <= 0) enElAire = 1f;
			if (enElAire > 0) enElAire -= Time.deltaTime;
		}

		void OnTriggerEnter(Collider otro)
		{
			if (crashed) return;
			if (otro.name.StartsWith("Moneda")) { LevelManager.Instance.coins++; Destroy(otro.gameObject); }
			else if (otro.name.StartsWith("Obstaculo")) Crash();
		}

		/// <summary>Ends the run, as a hit on an obstacle does.</summary>
		public void Crash()
		{
			crashed = true;
			Motor.Difundir("GameOver");
		}
	}
}

public class LevelManager : MonoBehaviour
{
	public static LevelManager Instance;
	public int coins;

	void Awake() { Instance = this; }
	public int Coins() { return coins; }
}

public class LevelGenerator : MonoBehaviour
{
	public static LevelGenerator Instance;
	public float distance;
	public float speed = 10f;

	void Awake() { Instance = this; }

	void Update()
	{
		BuildPlayTech.PlayerManager jugador = BuildPlayTech.PlayerManager.Instance;
		if (jugador != null && jugador.crashed) return;
		distance += speed * Time.deltaTime;
		// The runner moves with the run, so it meets what lies ahead.
		if (jugador != null) jugador.transform.position = new Vector3(0, jugador.enElAire > 0 ? 2 : 0, distance);
	}
}
