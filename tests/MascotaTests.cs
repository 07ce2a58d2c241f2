/*
 * Exercises the pet's whole single-player loop through the scene helpers: hatching, the decay of
 * the happiness, energy and hunger bars over saved timestamps, mood priority, death and level-up
 * thresholds, skills, items, the lamp, the wings, the baby dragon and the main-screen controls.
 * Most tests start from Juego.Menu with chosen PlayerPrefs values, drive input or frames through
 * Input, GUI and Motor, and then read PlayerPrefs or the scripts' public state. Timing asserts
 * count frames with Motor.Fotogramas, so an animation's length is pinned by where a check flips
 * between two frame counts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MascotaTests
{
	/// <summary>
	/// Resolved on each access, so every test sees the Dragon script of the scene it last loaded.
	/// </summary>
	static Dragon Dragon { get { return Juego.Script<Dragon>("Dragon"); } }
	static VoxelBusters.NativePlugins.VentanasInterfaz Ventanas { get { return Juego.Script<VoxelBusters.NativePlugins.VentanasInterfaz>("VentanasInterfaz"); } }

	/// <summary>
	/// A single Began touch followed by one frame, so the scripts read the touch before the next
	/// assert.
	/// </summary>
	static void Toque(float x, float y) { Input.Tocar(TouchPhase.Began, x, y); Motor.Fotogramas(1); }

	[Fact]
	public void TocarElHuevoNaceElDragon()
	{
		// Starts from a fresh main menu, where no life bar is drawn until the egg hatches.
		Juego.Empezar("MenuPrincipal");
		Motor.Fotogramas(2);
		Assert.Null(Juego.Dibujado("BarraVida"));
		// Tapping the egg sets the born flag, fills happiness to 100, zeroes the death counter and
		// switches to window 1 within that frame.
		Toque(320, 450);
		Assert.Equal(1, PlayerPrefs.GetInt("DragonNacido"));
		Assert.Equal(100, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(0, PlayerPrefs.GetInt("contadorMuerte"));
		Assert.Equal(1, Ventanas.ventanaActual);
		Motor.Fotogramas(1);
		Assert.Null(GameObject.Find("huevo"));
		Assert.Equal("animacionNacer", Dragon.GetComponent<Animation>().Actual);
		// The birth animation gives way to the idle one within 25 frames, and only then is the
		// life bar drawn.
		Motor.Fotogramas(25);
		Assert.Equal("animacionQuieto", Dragon.GetComponent<Animation>().Actual);
		Assert.NotNull(Juego.Dibujado("BarraVida"));
	}

	[Fact]
	public void LasBarrasBajanConElTiempoSegunLamparaYSueno()
	{
		// An hour in the past, so each bar's decay since its own timestamp is applied when the
		// menu loads.
		int hace = Juego.Ahora() - 3600;
		Juego.Menu(("UltimoTiempoFelicidad", hace), ("UltimoTiempoEnergia", hace), ("UltimoTiempoHambre", hace),
			("felicidadDragon", 50), ("energiaDragon", 50), ("hambreDragon", 50));
		// Without the lamp, one hour takes happiness 50→30 (20 units), energy 50→42 (8) and hunger
		// 50→39 (11).
		Assert.Equal(30, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(42, PlayerPrefs.GetInt("energiaDragon"));
		Assert.Equal(39, PlayerPrefs.GetInt("hambreDragon"));
		Assert.Equal(30, Dragon.felicidad);

		// With the lamp on, a unit goes every three periods.
		hace = Juego.Ahora() - 1800;
		Juego.Menu(("estadoLampara", 1), ("UltimoTiempoFelicidad", hace), ("UltimoTiempoEnergia", hace), ("UltimoTiempoHambre", hace),
			("felicidadDragon", 50), ("energiaDragon", 50), ("hambreDragon", 50));
		// Half an hour with the lamp on: happiness loses 3 and hunger 1, roughly a third of the 10
		// and 5 they would lose unlit, while energy climbs 50→66.
		Assert.Equal(47, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(66, PlayerPrefs.GetInt("energiaDragon"));
		Assert.Equal(49, PlayerPrefs.GetInt("hambreDragon"));

		hace = Juego.Ahora() - 3600;
		// Hibernation that ends in the future freezes happiness and hunger at 50, while energy
		// still rises 32 over the hour.
		Juego.Menu(("tiempoHibernacion", Juego.Ahora() + 1000), ("UltimoTiempoFelicidad", hace), ("UltimoTiempoEnergia", hace), ("UltimoTiempoHambre", hace),
			("felicidadDragon", 50), ("energiaDragon", 50), ("hambreDragon", 50));
		Assert.Equal(50, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(82, PlayerPrefs.GetInt("energiaDragon"));
		Assert.Equal(50, PlayerPrefs.GetInt("hambreDragon"));
	}

	[Fact]
	public void LasBarrasVaciasSumanMuerteYSeQuedanEntreCeroYCien()
	{
		// Happiness was empty for 20 periods; hunger runs 11 units from 5, overshooting by 6.
		Juego.Menu(("UltimoTiempoFelicidad", Juego.Ahora() - 3600), ("felicidadDragon", 0), ("energiaDragon", 150),
			("UltimoTiempoHambre", Juego.Ahora() - 3600), ("hambreDragon", 5));
		// 20 from the empty happiness bar plus the 6 of hunger's overshoot below zero gives 26.
		Assert.Equal(26, PlayerPrefs.GetInt("contadorMuerte"));
		Assert.Equal(0, PlayerPrefs.GetInt("felicidadDragon"));
		// Energy stored as 150 is clamped down to 100 on load.
		Assert.Equal(100, PlayerPrefs.GetInt("energiaDragon"));
		// A drop of 130 from hunger is clamped at 0 rather than going negative.
		Juego.Script<BarrasDeVida>("BarrasDeVida").aumentarHambre(-130);
		Motor.Fotogramas(1);
		Assert.Equal(0, PlayerPrefs.GetInt("hambreDragon"));
	}

	[Fact]
	public void ElAnimoSigueLaPrioridadDeLasBarras()
	{
		(int f, int e, int h, Dragon.estado animo)[] casos = {
			(4, 4, 4, global::Dragon.estado.muriendose), (20, 20, 20, global::Dragon.estado.Cansado),
			(20, 100, 20, global::Dragon.estado.hambriento), (20, 100, 100, global::Dragon.estado.aburrido) };
		// Cases go from most to least urgent: all bars low means dying, then low energy means
		// tired, low hunger hungry, and low happiness alone bored.
		foreach (var c in casos)
		{
			Juego.Menu(("felicidadDragon", c.f), ("energiaDragon", c.e), ("hambreDragon", c.h));
			Motor.Fotogramas(2);
			Assert.Equal((int)c.animo, Dragon.estadoActual);
			// The started-dying flag is set only in the dying case.
			Assert.Equal(c.animo == global::Dragon.estado.muriendose ? 1 : 0, PlayerPrefs.GetInt("HaEmpezadoMorir"));
		}
	}

	[Fact]
	public void MuereCuandoElContadorPasaElUmbralDeSuNivel()
	{
		// Each level has its own threshold: 3150 at level 10 and 2000 at level 50.
		foreach (var (nivel, umbral) in new[] { (10, 3150), (50, 2000) })
		{
			Juego.Menu(("nivelDragon", nivel), ("felicidadDragon", 0), ("energiaDragon", 0), ("hambreDragon", 0), ("contadorMuerte", umbral));
			// A counter exactly at the threshold leaves the dragon dying but not yet dead.
			Motor.Fotogramas(2);
			Assert.Equal((int)global::Dragon.estado.muriendose, Dragon.estadoActual);
			Assert.Equal(0, PlayerPrefs.GetInt("YaSeHaMuerto"));
			// One past the threshold kills it: the death flag, a death count of 1, window 9 and
			// dragonMuerto all follow.
			PlayerPrefs.SetInt("contadorMuerte", umbral + 1);
			Motor.Fotogramas(2);
			Assert.Equal(1, PlayerPrefs.GetInt("YaSeHaMuerto"));
			Assert.Equal(1, PlayerPrefs.GetInt("vecesMuerto"));
			Assert.Equal(9, Ventanas.ventanaActual);
			Assert.True(Dragon.dragonMuerto);
		}
	}

	[Fact]
	public void SubeDeNivelAlLlegarALaExperienciaRequerida()
	{
		// At level 3 the requirement is 166, so 165 experience does not level up.
		Juego.Menu(("nivelDragon", 3), ("experienciaDragon", 165), ("felicidadDragon", 40));
		Assert.Equal(166, Dragon.requisitoSubirNivel);
		Assert.Equal(3, PlayerPrefs.GetInt("nivelDragon"));
		// At level 12, 6100 experience reaches level 13 with 39 left over, so 6061 was consumed;
		// happiness refills to 100 and window 11 shows the congratulation.
		Juego.Menu(("nivelDragon", 12), ("experienciaDragon", 6100), ("felicidadDragon", 40));
		Assert.Equal(13, PlayerPrefs.GetInt("nivelDragon"));
		Assert.Equal(39, PlayerPrefs.GetInt("experienciaDragon"));
		Assert.Equal(100, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(11, Ventanas.ventanaActual);
		Assert.NotNull(Juego.Dibujado("Congratulations, you are now level 13"));
	}

	[Fact]
	public void UnToqueDeVezEnCuandoAlegraAlDragon()
	{
		Juego.Menu();
		// The reaction to a tap is not on every tap, so it keeps tapping the dragon, up to 300
		// times, until the happy idle state appears.
		for (int i = 0; i < 300 && Dragon.estadoActual != (int)global::Dragon.estado.Quieto2; i++) Toque(320, 480);
		Assert.Equal((int)global::Dragon.estado.Quieto2, Dragon.estadoActual);
		// That reaction also pays 1 or 2 gold.
		Assert.InRange(PlayerPrefs.GetInt("oroDragon"), 1, 2);
	}

	[Fact]
	public void HabilidadesFuegoYDanzaConSusTiempos()
	{
		// With only 40 energy the owned fire skill does not start, energy is not spent and a help
		// message is raised instead.
		Juego.Menu(("CompradosCodigo54", 1), ("energiaDragon", 40));
		Juego.Tocar(570, 340);
		Assert.NotEqual((int)global::Dragon.estado.fuego, Dragon.estadoActual);
		Assert.Equal(40, PlayerPrefs.GetInt("energiaDragon"));
		// mensajeIniciado is private, so it is read through reflection.
		Assert.True((bool)typeof(MensajesAyuda).GetField("mensajeIniciado", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(Juego.Script<MensajesAyuda>("MensajesAyuda")));

		Juego.Menu(("CompradosCodigo54", 1), ("felicidadDragon", 50));
		Juego.Tocar(570, 340);
		Assert.Equal((int)global::Dragon.estado.fuego, Dragon.estadoActual);
		// After the fire skill both happiness and energy read 95.
		Assert.Equal(95, PlayerPrefs.GetInt("felicidadDragon"));
		Assert.Equal(95, PlayerPrefs.GetInt("energiaDragon"));
		// The fire object appears only between 66 and 70 frames into the skill, parented to the
		// head, and is gone 40 frames later.
		Motor.Fotogramas(66);
		Assert.Null(GameObject.Find("FuegoDragon"));
		Motor.Fotogramas(4);
		Assert.Equal("cabeza", GameObject.Find("FuegoDragon").transform.parent.name);
		Motor.Fotogramas(40);
		Assert.Null(GameObject.Find("FuegoDragon"));

		// Owned item 51 on the same button triggers the dance, whose rain appears by frame 30 and
		// is gone with the dragon idle again by frame 152.
		Juego.Menu(("CompradosCodigo51", 1));
		Juego.Tocar(570, 340);
		Assert.Equal((int)global::Dragon.estado.danza, Dragon.estadoActual);
		Motor.Fotogramas(30);
		Assert.NotNull(GameObject.Find("LluviaDragon"));
		Motor.Fotogramas(122);
		Assert.Null(GameObject.Find("LluviaDragon"));
		Assert.Equal((int)global::Dragon.estado.Quieto1, Dragon.estadoActual);
	}

	[Fact]
	public void LasAlasSeDesplieganAlDormirYSePlieganAlDespertar()
	{
		Juego.Menu();
		// Setting the dragon's state directly is enough; the wings follow it within one frame.
		Dragon.estadoActual = (int)global::Dragon.estado.dormir;
		Motor.Fotogramas(1);
		// Unfolding takes between 1 and 22 frames before the wings rest unfolded; folding on
		// waking takes the same.
		Assert.Equal((int)Alas.estado.desplegandose, Alas.estadoActual);
		Motor.Fotogramas(21);
		Assert.Equal((int)Alas.estado.iddleDesplegadas, Alas.estadoActual);
		Dragon.estadoActual = (int)global::Dragon.estado.despertar;
		Motor.Fotogramas(1);
		Assert.Equal((int)Alas.estado.plegandose, Alas.estadoActual);
		Motor.Fotogramas(21);
		Assert.Equal((int)Alas.estado.iddlePlegadas, Alas.estadoActual);
	}

	[Fact]
	public void ElBebeCopiaLasAccionesYTieneSusAnimosYToques()
	{
		Juego.Menu();
		DragonBebe bebe = Juego.Script<DragonBebe>("DragonBebe");
		// The baby mirrors the parent's shower state on the next frame.
		Dragon.estadoActual = (int)global::Dragon.estado.duchandose;
		Motor.Fotogramas(1);
		Assert.Equal((int)DragonBebe.estado.duchandose, bebe.estadoActual);
		Dragon.estadoActual = (int)global::Dragon.estado.Quieto1;
		// Both are reset to idle so that the baby's own low energy, not the parent, decides its
		// next mood.
		bebe.estadoActual = (int)DragonBebe.estado.Quieto1;
		bebe.energia = 20;
		Motor.Fotogramas(1);
		Assert.Equal((int)DragonBebe.estado.Cansado, bebe.estadoActual);
		// Taps on the baby, up to 300, until its tired reaction to being touched shows.
		for (int i = 0; i < 300 && bebe.estadoActual != (int)DragonBebe.estado.Cansado2; i++) Toque(550, 380);
		Assert.Equal((int)DragonBebe.estado.Cansado2, bebe.estadoActual);
	}

	[Fact]
	public void PantallaPrincipalBarrasSalasNivelCapturaYEnlaces()
	{
		Juego.Menu(("felicidadDragon", 50), ("hambreDragon", 5));
		// With happiness 50 and hunger 5, the first life bar drawn is 48 wide.
		Assert.Equal(48, GUI.Dibujado.First(e => e.Texto == "BarraVida").Rect.Value.width);
		Juego.Tocar(50, 470);
		// The capture button writes exactly one DragonVirtual jpg whose name carries 12 digits.
		Assert.Matches(@"DragonVirtual\d{12}\.jpg$", Assert.Single(Directory.GetFiles(Application.persistentDataPath, "DragonVirtual*.jpg")));
		Assert.NotNull(Juego.Dibujado("Saved Image"));
		// The message lasts its 4 s: another asked for at 3 s is dropped.
		Motor.Fotogramas(58);
		// mostrarMensaje is asked for while "Saved Image" still shows, and the old text stays on
		// screen.
		MensajesAyuda.mostrarMensaje(1, 4);
		Motor.Fotogramas(1);
		Assert.NotNull(Juego.Dibujado("Saved Image"));
		Juego.Menu(("hambreDragon", 5));
		InterfazPrincipal interfaz = Juego.Script<InterfazPrincipal>("InterfazPrincipal");
		// The left arrow from room 0 wraps to room 6; two right taps then go 6→0→1.
		Juego.Tocar(200, 180);
		Assert.Equal(6, interfaz.salaActual);
		Juego.Tocar(400, 180);
		Juego.Tocar(400, 180);
		Assert.Equal(1, interfaz.salaActual);
		// Hunger at 5 makes the dragon say it is hungry.
		Assert.NotNull(Juego.Dibujado("I am hungry!"));

		Juego.Tocar(50, 550);
		Juego.Tocar(480, 30);
		// Each link button is recorded by Motor as an OpenURL report, in tap order.
		Assert.Equal(new[] { "OpenURL http://dragonpet.petstudio.example/", "OpenURL https://twitter.com/PetStudioExample" }, Motor.Informes);

		Juego.Tocar(500, 180);
		// The button at (500, 180) opens window 12, which shows the level.
		Assert.Equal(12, Ventanas.ventanaActual);
		Assert.NotNull(Juego.Dibujado("Level: 0"));
		// Escape with that window open does not quit; after the tap at (550, 236) it does.
		Input.Pulsar(KeyCode.Escape);
		Motor.Fotogramas(1);
		Assert.DoesNotContain("Quit", Motor.Informes);
		Juego.Tocar(550, 236);
		Input.Pulsar(KeyCode.Escape);
		Motor.Fotogramas(1);
		Assert.Contains("Quit", Motor.Informes);
	}

	// The selected item of the room, at the bottom, and the lamp beside it.
	static void UsarObjeto() { Juego.Tocar(320, 880); }
	static void Lampara() { Juego.Tocar(585, 875); }

	[Fact]
	public void DosManzanasCompradasSeComenYSubenElHambre()
	{
		Juego.Menu(("oroDragon", 100), ("hambreDragon", 50));
		// Buys two apples in the shop, then goes to room 1 where their count of 2 shows.
		Juego.Tocar(100, 170);
		Juego.Elegir("Food");
		Juego.Elegir("Apple");
		Juego.Elegir("Apple");
		Juego.Tocar(550, 236);
		Juego.Tocar(400, 180);
		Assert.NotNull(Juego.Dibujado("2"));
		foreach (int quedan in new[] { 1, 0 })
		{
			UsarObjeto();
			// Each apple opens the mouth, moves the bar after 30 frames, starts chewing after 15
			// more and takes one off the stored count.
			Assert.Equal((int)global::Dragon.estado.abriendoBoca, Dragon.estadoActual);
			Motor.Fotogramas(30);
			Assert.True(Juego.Script<InterfazPrincipal>("InterfazPrincipal").rectaMoviendose);
			Motor.Fotogramas(15);
			Assert.Equal("masticando", Dragon.GetComponent<Animation>().Actual);
			Assert.Equal(quedan, PlayerPrefs.GetInt("CompradosCodigo10"));
			Assert.NotNull(Juego.Dibujado("" + quedan));
		}
		// Each apple adds 20 hunger: 50 + 2×20 = 90.
		Assert.Equal(90, PlayerPrefs.GetInt("hambreDragon"));
		Motor.Fotogramas(25);
		// With none left, using the item leaves the dragon idle.
		UsarObjeto();
		Assert.Equal((int)global::Dragon.estado.Quieto1, Dragon.estadoActual);
		Assert.Equal(0, PlayerPrefs.GetInt("CompradosCodigo10"));
	}

	[Fact]
	public void LaDuchaYLaMedicinaSubenSusBarrasYSeGastan()
	{
		Juego.Menu(("CompradosCodigo30", 1), ("felicidadDragon", 50), ("energiaDragon", 50), ("hambreDragon", 50));
		// Three right taps from room 0 reach room 3, where the shower is used.
		for (int i = 0; i < 3; i++) Juego.Tocar(400, 180);
		UsarObjeto();
		Motor.Fotogramas(30);
		Assert.Equal((int)global::Dragon.estado.duchandose, Dragon.estadoActual);
		Assert.NotNull(GameObject.Find("DuchaAgua"));
		Assert.NotNull(GameObject.Find("Espuma"));
		Motor.Fotogramas(60);
		Assert.Null(GameObject.Find("DuchaAgua"));
		Assert.Equal((int)global::Dragon.estado.terminarDucha, Dragon.estadoActual);
		// The shower adds 30 to happiness and energy, leaves hunger and spends the item.
		Assert.Equal(new[] { 80, 80, 50, 0 }, new[] { "felicidadDragon", "energiaDragon", "hambreDragon", "CompradosCodigo30" }.Select(k => PlayerPrefs.GetInt(k)));

		Juego.Menu(("CompradosCodigo40", 1), ("felicidadDragon", 40), ("energiaDragon", 40), ("hambreDragon", 40));
		// Three left taps go 0→6→5→4, the medicine room; medicine adds 50 to all three bars.
		for (int i = 0; i < 3; i++) Juego.Tocar(200, 180);
		UsarObjeto();
		Motor.Fotogramas(50);
		Assert.Equal(new[] { 90, 90, 90, 0 }, new[] { "felicidadDragon", "energiaDragon", "hambreDragon", "CompradosCodigo40" }.Select(k => PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void LaLamparaDuermeAlDragonYRecargaSuEnergia()
	{
		Juego.Menu(("energiaDragon", 50));
		Lampara();
		// The lamp toggles estadoLampara at once; sleep and the unfolding wings follow within 25
		// frames.
		Assert.Equal(1, PlayerPrefs.GetInt("estadoLampara"));
		Motor.Fotogramas(25);
		Assert.Equal((int)global::Dragon.estado.dormir, Dragon.estadoActual);
		Assert.Equal((int)Alas.estado.desplegandose, Alas.estadoActual);
		// 864 seconds asleep recharges energy by 8, from 50 to 58.
		PlayerPrefs.SetInt("UltimoTiempoEnergia", Juego.Ahora() - 864);
		Motor.Fotogramas(1);
		Assert.Equal(58, PlayerPrefs.GetInt("energiaDragon"));
		// Turning the lamp off sets the waking state at once; by 25 frames the dragon is idle with
		// wings folded.
		Lampara();
		Assert.Equal(0, PlayerPrefs.GetInt("estadoLampara"));
		Assert.Equal((int)global::Dragon.estado.despertar, Dragon.estadoActual);
		Motor.Fotogramas(25);
		Assert.Equal((int)global::Dragon.estado.Quieto1, Dragon.estadoActual);
		Assert.Equal((int)Alas.estado.iddlePlegadas, Alas.estadoActual);
	}

	[Fact]
	public void LaCamaraGiraAlArrastrarSinVentanaAbierta()
	{
		Juego.Menu();
		Transform camara = GameObject.Find("CamaraGiratoria").transform;
		Input.Tocar(TouchPhase.Began, 300, 500);
		Motor.Fotogramas(1);
		Input.Tocar(TouchPhase.Moved, 340, 500);
		Motor.Fotogramas(1);
		// The drag turns on from the heading that the hatched dragon gave the rig, and keeps its tilt.
		Assert.Equal(43.47261f + 2, camara.eulerAngles.y, 2);
		Assert.Equal(camara.rotation.y, Camera.main.transform.rotation.y, 4);
		// A tilt of 10 set by hand survives the next drag, which only changes the heading.
		camara.rotation = Quaternion.Euler(10, camara.eulerAngles.y, 0);
		Input.Tocar(TouchPhase.Moved, 380, 500);
		Motor.Fotogramas(1);
		Assert.Equal(43.47261f + 4, camara.eulerAngles.y, 2);
		Assert.Equal(10, camara.eulerAngles.x, 2);
		// With window 12 open, dragging does not turn the camera.
		Juego.Tocar(500, 180);
		Input.Tocar(TouchPhase.Moved, 400, 500);
		Motor.Fotogramas(1);
		Assert.Equal(43.47261f + 4, camara.eulerAngles.y, 2);
	}
}
