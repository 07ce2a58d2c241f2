/*
 * Runs the minigame scenes frame by frame and checks their scoring, pausing, rewards, collisions
 * and scene changes. Each test starts a scene through Juego.Empezar, mostly on a healthy dragon
 * from Juego.Sano. Input arrives as GUI taps or as touches through Toque, which spends one frame
 * per touch phase. Scripts are fetched by object name, and their public fields are read or set
 * directly to reach states such as a streak or the last ball.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class JuegosTests
{
	/// <summary>
	/// Each phase gets its own frame so the scripts see it before the next call replaces it.
	/// </summary>
	static void Toque(TouchPhase fase, float x, float y) { Input.Tocar(fase, x, y); Motor.Fotogramas(1); }

	[Fact]
	public void JumpGamePuntuaPausaYPremiaUnaVezAlChocar()
	{
		// Starting at 600 gold makes the reward checked after the crash an exact difference.
		Juego.Empezar("JumpGame", Juego.Sano(("nivelDragon", 100), ("oroDragon", 600)));
		Motor.Fotogramas(25);
		InterfazJuego interfaz = Juego.Script<InterfazJuego>("InterfazJuego");
		// 25 frames at 0.5 units run 12.5, and the coins at z 5 and 10 are worth 4 each.
		Assert.Equal(20, interfaz.scoreActual);
		// The tap at (610, 30) toggles pause: timeScale drops to 0 and the distance stays frozen
		// for five frames, and the second tap resumes.
		GUI.Tocar(610, 30);
		Motor.Fotogramas(1);
		Assert.Equal(0, Time.timeScale);
		float distancia = LevelGenerator.Instance.distance;
		Motor.Fotogramas(5);
		Assert.Equal(distancia, LevelGenerator.Instance.distance);
		GUI.Tocar(610, 30);
		Motor.Fotogramas(60);
		Assert.True(BuildPlayTech.PlayerManager.Instance.crashed);
		Motor.Fotogramas(5);
		Assert.Equal(interfaz.scoreActual, PlayerPrefs.GetInt("MejorPuntuacionJumpGame"));
		// Gold grows by the score divided by 50 in integer division, times 1.5, truncated. A score
		// of 120 gives 2, then 3, so 603. A second payout in these frames would break the exact
		// values.
		Assert.Equal(600 + (int)((interfaz.scoreActual / 50) * 1.5f), PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(95, PlayerPrefs.GetInt("energiaDragon"));
		Assert.Equal(96, PlayerPrefs.GetInt("hambreDragon"));
		Assert.Equal(115, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(600, PlayerPrefs.GetInt("experienciaDragon"));
		// Here (300, 790) replays: JumpGame loads again with timeScale at 1.
		GUI.Tocar(300, 790);
		Motor.Fotogramas(8);
		Assert.Equal("JumpGame", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void JumpGameSinEnergiaOElMenuVuelvenAlMenu()
	{
		// With energy 9 the same replay tap leads to the menu, and with full bars the tap at (300,
		// 890) goes there.
		Juego.Empezar("JumpGame", Juego.Sano(("energiaDragon", 9)));
		Motor.Fotogramas(90);
		GUI.Tocar(300, 790);
		Motor.Fotogramas(8);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Juego.Empezar("JumpGame", Juego.Sano());
		Motor.Fotogramas(90);
		GUI.Tocar(300, 890);
		Motor.Fotogramas(8);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
	}

	[Fact]
	public void UnToqueSaltaElObstaculoYElDragonVuelveAQuieto()
	{
		// After 76 frames on default prefs the dragon is idle, and a touch at (320, 480) starts
		// the jump on the next frame.
		Juego.Empezar("JumpGame");
		Motor.Fotogramas(76);
		DragonJuegos d = Juego.Script<DragonJuegos>("DragonJuegos");
		Assert.Equal("animacionQuieto", d.GetComponent<Animation>().Actual);
		Toque(TouchPhase.Began, 320, 480);
		Motor.Fotogramas(1);
		Assert.Equal("animacionSaltar", d.GetComponent<Animation>().Actual);
		Motor.Fotogramas(10);
		// Past distance 41 with no crash, the jump cleared the obstacle; ten frames later the
		// dragon is back at Quieto1.
		Assert.True(LevelGenerator.Instance.distance > 41);
		Assert.False(BuildPlayTech.PlayerManager.Instance.crashed);
		Motor.Fotogramas(10);
		Assert.Equal((int)DragonJuegos.estado.Quieto1, d.estadoActual);
		Assert.Equal("animacionQuieto", d.GetComponent<Animation>().Actual);
	}

	[Fact]
	public void VueloCorreHastaChocarYElTorpedoOscila()
	{
		Juego.Empezar("VueloDragon", Juego.Sano());
		Motor.Fotogramas(10);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		DragonJuegosVuelo d = Juego.Script<DragonJuegosVuelo>("DragonJuegos");
		Assert.Equal("animacionCorrer", d.GetComponent<Animation>().Actual);
		Assert.Equal((int)Alas.estado.iddleDesplegadas, Alas.estadoActual);

		Transform torpedo = GameObject.Find("IndicadorTorpedo").transform;
		List<float> alturas = new List<float>();
		// Twenty samples catch both ends of the indicator's bob, each of which must fall in a band
		// 0.2 wide.
		for (int i = 0; i < 20; i++) { Motor.Fotogramas(1); alturas.Add(torpedo.position.y); }
		Assert.InRange(alturas.Min(), 2f, 2.2f);
		Assert.InRange(alturas.Max(), 2.8f, 3f);
		TorpedoIndicator indicador = torpedo.GetComponent<TorpedoIndicator>();
		indicador.Pause();
		float quieto = torpedo.position.y;
		Motor.Fotogramas(3);
		Assert.Equal(quieto, torpedo.position.y);
		indicador.Resume();
		Motor.Fotogramas(3);
		Assert.NotEqual(quieto, torpedo.position.y);

		// Sixty frames end the run with the wings folded, and the dragon is still dead thirty
		// frames later.
		Motor.Fotogramas(60);
		Assert.Equal((int)DragonJuegosVuelo.estado.muerto, d.estadoActual);
		Assert.Equal("animacionMuerto", d.GetComponent<Animation>().Actual);
		Assert.Equal((int)Alas.estado.iddlePlegadas, Alas.estadoActual);
		Motor.Fotogramas(30);
		Assert.Equal((int)DragonJuegosVuelo.estado.muerto, d.estadoActual);

		// Replay: a new run starts running again.
		GUI.Tocar(300, 790);
		Motor.Fotogramas(8);
		Assert.Equal("VueloDragon", Application.loadedLevelName);
		Motor.Fotogramas(2);
		Assert.Equal("animacionCorrer", Juego.Script<DragonJuegosVuelo>("DragonJuegos").GetComponent<Animation>().Actual);
	}

	// The frames at which the referee's score grows: one a food spawned.
	static List<int> Lanzamientos(int fotogramas)
	{
		// Keeps the frame numbers where the score rose by 1 or 2. Scores 0, 0, 1, 1, 3 over frames
		// 1 to 5 give [3, 5].
		GameControl arbitro = Juego.Script<GameControl>("ArbitroControl");
		List<int> cuando = new List<int>();
		int antes = 0;
		for (int i = 1; i <= fotogramas; i++)
		{
			Motor.Fotogramas(1);
			int subida = arbitro.scoreActual - antes;
			if (subida > 0) { Assert.InRange(subida, 1, 2); cuando.Add(i); }
			antes = arbitro.scoreActual;
		}
		return cuando;
	}

	[Fact]
	public void LaComidaCaeCadaVezMasDeprisaYSeQuitaBajoLaCamaraHastaElObstaculo()
	{
		Juego.Empezar("esquivar", Juego.Sano());
		List<int> cuando = Lanzamientos(790);
		int[] separacion = cuando.Zip(cuando.Skip(1), (a, b) => b - a).ToArray();
		Assert.InRange(cuando[0], 200, 203);
		// Adding 2 and rounding down to tens lets a gap run 2 short or 7 over: 198 and 207 give
		// 200, while 197 gives 190.
		Assert.Equal(new[] { 200, 200, 100, 40, 40 }, separacion.Select(s => (s + 2) / 10 * 10).Take(5));
		// The first food found is below 5, and none stays below -10.5.
		GameObject primera = GameObject.Find("Manzana") ?? GameObject.Find("Pastel") ?? GameObject.Find("Pescado");
		Assert.True(primera.transform.position.y < 5);
		Assert.DoesNotContain(new[] { "Manzana", "Pastel", "Pescado" }.Select(GameObject.Find), o => o != null && o.transform.position.y < -10.5f);

		// One score is shown, InterfazJuego's; the run meets the obstacle at 40 s, and its game over
		// gives (3 coins * 4 + 399) / 150 * 2 gold.
		Assert.Single(GUI.Dibujado, e => e.Tipo == "Etiqueta");
		Motor.Fotogramas(20);
		// 12 + 399 = 411; 411 / 150 is 2 in integer division, and doubled that gives the 4 gold
		// drawn before the score.
		Assert.NotNull(Juego.Dibujado("4 / Food: 411 [Oro]"));
		Assert.Equal(411, PlayerPrefs.GetInt("MejorPuntuacionesquivar"));
	}

	[Fact]
	public void EnCaidaLibreLaComidaSubeYSeQuitaPorEncimaDeCien()
	{
		Juego.Empezar("CaidaLibre");
		Motor.Fotogramas(205);
		GameObject comida = new[] { "Manzana", "Pastel", "Pescado" }.Select(GameObject.Find).First(o => o != null);
		float y = comida.transform.position.y;
		Motor.Fotogramas(20);
		Assert.True(comida.transform.position.y > y);
		// Moved just above 100, the food is destroyed within two frames, so its implicit bool is
		// false.
		comida.transform.position = new Vector3(0, 100.5f, 0);
		Motor.Fotogramas(2);
		Assert.False(comida);
	}

	/// <summary>
	/// Maps a world position to screen coordinates: the centre (320, 480) plus x and y divided by
	/// Camera.Unidad, with depth ignored; world (0, 0) is (320, 480).
	/// </summary>
	static Vector2 Pantalla(Transform t) { return new Vector2(320 + t.position.x / Camera.Unidad, 480 + t.position.y / Camera.Unidad); }

	[Fact]
	public void BaloncestoCogerLanzarEncestarYVuelve()
	{
		Juego.Empezar("Baloncesto");
		ArbitroControlBasket arbitro = Juego.Script<ArbitroControlBasket>("ArbitroControl");
		Transform balon = GameObject.Find("Balon1").transform;
		ControladorTouchBasket tocado = balon.GetComponent<ControladorTouchBasket>();
		Vector2 p = Pantalla(balon);
		// During the opening countdown a touch does not take the ball; after 60 frames the same
		// touch does.
		Toque(TouchPhase.Began, p.x, p.y);
		Assert.Equal(0, tocado.touchActivo);
		Motor.Fotogramas(60);
		Assert.False(arbitro.contadorInicial);

		Toque(TouchPhase.Began, p.x, p.y);
		Assert.Equal(1, tocado.touchActivo);
		Assert.Equal("Balon1", ControladorTouchBasket.balonCogidoActual);
		// While held, the ball's screen height follows the finger to two decimals.
		Toque(TouchPhase.Moved, p.x, p.y + 40);
		Toque(TouchPhase.Moved, p.x, p.y + 80);
		Assert.Equal(p.y + 80, Pantalla(balon).y, 2);
		// Releasing a straight swipe turns on gravity, gives forward speed 5 and no sideways
		// speed, and clears the held flag; Balon2 stays at rest.
		Toque(TouchPhase.Ended, p.x, p.y + 80);
		Rigidbody cuerpo = balon.GetComponent<Rigidbody>();
		Assert.True(cuerpo.useGravity);
		Assert.Equal(5f, cuerpo.velocity.z, 2);
		Assert.Equal(0, cuerpo.velocity.x, 2);
		Assert.False(ControladorTouchBasket.balonCogido);
		Assert.Equal(Vector3.zero, GameObject.Find("Balon2").GetComponent<Rigidbody>().velocity);

		Animation aro = GameObject.Find("Hoop").GetComponent<Animation>();
		// At a streak of 4, this basket scores 1, resets the streak and adds 5 seconds to a clock
		// that ran 20 frames of Motor.Paso meanwhile.
		arbitro.canastasSeguidas = 4;
		float tiempo = arbitro.tiempo;
		Motor.Fotogramas(20);
		Assert.Equal(1, arbitro.puntos);
		Assert.Equal(0, arbitro.canastasSeguidas);
		Assert.Equal(tiempo + 5 - 20 * Motor.Paso, arbitro.tiempo, 3);
		Assert.True(aro.isPlaying);
		Assert.NotNull(GameObject.Find("EfectoCanasta(Clone)"));

		// It bounces, rolls back to where a touch takes it, and scores again.
		Motor.Fotogramas(200);
		// After 200 frames the ball is back within reach, with the points still at 1.
		Assert.InRange(balon.position.z, 3.7f, 4.8f);
		Assert.Equal(1, arbitro.puntos);
		// A swipe 4 px to the right adds 15 for each pixel to the right's 10.
		p = Pantalla(balon);
		Toque(TouchPhase.Began, p.x, p.y);
		Toque(TouchPhase.Moved, p.x + 4, p.y + 80);
		Toque(TouchPhase.Ended, p.x + 4, p.y + 80);
		// 10 + 4 * 15 = 70, times Physics.PasoFuerza.
		Assert.Equal((10 + 4 * 15) * Physics.PasoFuerza, cuerpo.velocity.x, 2);
		Motor.Fotogramas(20);
		Assert.Equal(2, arbitro.puntos);

		// While one ball is held, a touch on another does not take it.
		p = Pantalla(GameObject.Find("Balon3").transform);
		Toque(TouchPhase.Began, p.x, p.y);
		Vector2 otro = Pantalla(GameObject.Find("Balon2").transform);
		Toque(TouchPhase.Began, otro.x, otro.y);
		Assert.Equal("Balon3", ControladorTouchBasket.balonCogidoActual);
		Assert.Equal(0, GameObject.Find("Balon2").GetComponent<ControladorTouchBasket>().touchActivo);
	}

	[Fact]
	public void BaloncestoRebotesFallosReinicioYFinDelTiempo()
	{
		Juego.Empezar("Baloncesto", ("MejorPuntuacionBaloncesto", 2));
		Motor.Fotogramas(2);
		ArbitroControlBasket arbitro = Juego.Script<ArbitroControlBasket>("ArbitroControl");
		GameObject balon = GameObject.Find("Balon2");
		ControladorRebotesBasket rebotes = balon.GetComponent<ControladorRebotesBasket>();
		// OnCollisionEnter is private, so it is invoked by reflection with hand-built Collision
		// values; the BoxCollider added to the hoop is the non-floor hit.
		MethodInfo choque = typeof(ControladorRebotesBasket).GetMethod("OnCollisionEnter", BindingFlags.NonPublic | BindingFlags.Instance);
		Collision suelo = new Collision { collider = GameObject.Find("ColBarrSueloFinal").GetComponent<Collider>() };
		Collision otro = new Collision { collider = GameObject.Find("Hoop").AddComponent<BoxCollider>() };
		balon.GetComponent<Rigidbody>().velocity = new Vector3(1, -6, 2);
		// From (1, -6, 2) the first hoop hit keeps only y; a second hit leaves y at -4.
		choque.Invoke(rebotes, new object[] { otro });
		Assert.Equal(new Vector3(0, -6, 0), balon.GetComponent<Rigidbody>().velocity);
		choque.Invoke(rebotes, new object[] { otro });
		Assert.Equal(-4f, balon.GetComponent<Rigidbody>().velocity.y, 3);
		ControladorTouchBasket tocado = balon.GetComponent<ControladorTouchBasket>();
		tocado.puntuacionRealizada = true;
		// A floor hit clears the scored flag.
		choque.Invoke(rebotes, new object[] { suelo });
		Assert.False(tocado.puntuacionRealizada);

		arbitro.canastasSeguidas = 3;
		// Placed on these positions, the ball trips their checks in one frame: one ends the streak
		// of 3, the other clears the scored flag.
		balon.transform.position = GameObject.Find("ControladorSeguidos").transform.position;
		Motor.Fotogramas(1);
		Assert.Equal(0, arbitro.canastasSeguidas);
		tocado.puntuacionRealizada = true;
		balon.transform.position = GameObject.Find("ReiniciarBalon").transform.position;
		Motor.Fotogramas(1);
		Assert.False(tocado.puntuacionRealizada);

		// A thrown ball near the camera, left finished by a lift elsewhere, is held again by a touch.
		Motor.Fotogramas(60);
		GameObject lanzado = GameObject.Find("Balon3");
		ControladorTouchBasket tocadoLanzado = lanzado.GetComponent<ControladorTouchBasket>();
		// Marked as thrown and placed near the camera, the ball goes to state 2 on an Ended touch
		// elsewhere. A Began touch on it then takes it back to state 1 and stops it.
		tocadoLanzado.fuerzaAplicada = true;
		lanzado.transform.position = new Vector3(1, -1.45f, 3.5f);
		Toque(TouchPhase.Ended, 600, 900);
		Assert.Equal(2, tocadoLanzado.touchActivo);
		Vector2 cerca = Pantalla(lanzado.transform);
		Toque(TouchPhase.Began, cerca.x, cerca.y);
		Assert.Equal(1, tocadoLanzado.touchActivo);
		Assert.Equal(Vector3.zero, lanzado.GetComponent<Rigidbody>().velocity);

		arbitro.puntos = 3;
		// The frames cover 63 seconds at Motor.Paso each, plus 2; the 3 points then replace the
		// saved best of 2.
		Motor.Fotogramas((int)(63 / Motor.Paso) + 2);
		Assert.True(arbitro.gameOver);
		Assert.Equal(3, PlayerPrefs.GetInt("MejorPuntuacionBaloncesto"));
		Vector2 p = Pantalla(GameObject.Find("Balon1").transform);
		Toque(TouchPhase.Began, p.x, p.y);
		Assert.Equal(0, GameObject.Find("Balon1").GetComponent<ControladorTouchBasket>().touchActivo);
	}

	// A swipe up from the ball, ending at (x, y), then released.
	static void Chutar(float x, float y)
	{
		// Each step takes one frame, with the middle move at half way in x: Chutar(640, 700)
		// passes through (480, 400).
		Toque(TouchPhase.Began, 320, 300);
		Toque(TouchPhase.Moved, (320 + x) / 2, 400);
		Toque(TouchPhase.Moved, x, y);
		Toque(TouchPhase.Ended, x, y);
	}

	[Fact]
	public void PenaltiGolCuentaYElFalloCuestaUnBalon()
	{
		Juego.Empezar("Penaltis");
		Motor.Fotogramas(2);
		ArbitroControlPenaltis arbitro = Juego.Script<ArbitroControlPenaltis>("ArbitroControl");
		GameObject balon = GameObject.Find("Balon");
		Chutar(320, 700);
		Rigidbody cuerpo = balon.GetComponent<Rigidbody>();
		// A straight shot goes forward at 12050 times Physics.PasoFuerza.
		Assert.Equal((12000 + 50) * Physics.PasoFuerza, cuerpo.velocity.z, 1);
		Assert.True(balon.transform.position.y <= 3.515f);
		Motor.Fotogramas(5);
		Assert.True(balon.GetComponent<ControladorRebotes>().golMarcado);
		Assert.Equal(1, arbitro.golesSeguidos);
		Assert.Equal(1, arbitro.puntos);
		Motor.Fotogramas(30);
		// A goal costs no ball: the count is still 5 after the old ball is replaced by a fresh
		// one.
		Assert.Equal(5, arbitro.balonesDisponibles);
		Assert.False(balon);
		GameObject nuevo = GameObject.Find("Balon");
		Assert.NotNull(nuevo);
		Assert.False(nuevo.GetComponent<ControladorRebotes>().golMarcado);

		Motor.Fotogramas(1);
		Chutar(640, 700);
		// A shot ending at the right edge turns the ball, with the quaternion's y between 0.05 and
		// 0.15. The miss then costs a ball and the streak, while the points stay at 1.
		Assert.InRange(nuevo.transform.rotation.y * 100f, 5f, 15f);
		Motor.Fotogramas(32);
		Assert.Equal(4, arbitro.balonesDisponibles);
		Assert.Equal(0, arbitro.golesSeguidos);
		Assert.Equal(1, arbitro.puntos);
	}

	[Fact]
	public void PenaltiSinBalonesTerminaElJuego()
	{
		Juego.Empezar("Penaltis", ("MejorPuntuacionPenaltis", 0));
		Motor.Fotogramas(2);
		ArbitroControlPenaltis arbitro = Juego.Script<ArbitroControlPenaltis>("ArbitroControl");
		arbitro.balonesDisponibles = 1;
		arbitro.puntos = 4;
		// The last ball misses at 4 points: the game ends and 4 replaces the best of 0.
		Chutar(640, 700);
		Motor.Fotogramas(32);
		Assert.True(arbitro.gameOver);
		Assert.Equal(4, PlayerPrefs.GetInt("MejorPuntuacionPenaltis"));
		Motor.Fotogramas(5);
		Assert.Equal(0, arbitro.balonesDisponibles);
	}
}
