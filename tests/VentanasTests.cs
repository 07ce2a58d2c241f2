/*
 * Tests that drive the game's windows the way a player would, then check PlayerPrefs, the window
 * number and the loaded scene. Each test opens the menu with Juego.Menu and the given key-value
 * pairs, which the assertions later read back through PlayerPrefs. It then taps screen points with
 * Juego.Tocar, presses labelled buttons with Juego.Elegir and looks for drawn text with
 * Juego.Dibujado. Opened links are checked through the lines collected in Motor.Informes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class VentanasTests
{
	/// <summary>
	/// The object named VentanasInterfaz is looked up again on every access, so after each
	/// Juego.Menu the property finds the current window script and not one kept from earlier.
	/// </summary>
	static VoxelBusters.NativePlugins.VentanasInterfaz Ventanas { get { return Juego.Script<VoxelBusters.NativePlugins.VentanasInterfaz>("VentanasInterfaz"); } }

	/// <summary>
	/// The tap at (100, 170) opens the shop, and the shop room is then chosen by its label.
	/// </summary>
	static void Tienda(string sala) { Juego.Tocar(100, 170); Juego.Elegir(sala); }
	static void Atras() { Juego.Tocar(150, 750); }

	[Fact]
	public void TiendaCompraConOroNivelYBilletes()
	{
		// Worked gold: the apple takes 100 down to 95, and Blue Eyes takes 95 down to 45. Each
		// purchase sets its CompradosCodigo key to 1, and a bought accessory drops out of its
		// list.
		Juego.Menu(("oroDragon", 100));
		Tienda("Food");
		Juego.Elegir("Apple");
		Assert.Equal(95, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(1, PlayerPrefs.GetInt("CompradosCodigo10"));
		Assert.NotNull(Juego.Dibujado("  Apple - 1"));
		Atras();
		Juego.Elegir("Accessories");
		Juego.Elegir("Eyes");
		Assert.Null(Juego.Dibujado("Scales (Body)"));
		Juego.Elegir("Blue Eyes (Eyes)");
		// Window 10 is the item detail. After a purchase the game returns to window 2.
		Assert.Equal(10, Ventanas.ventanaActual);
		Juego.Elegir("Buy Item");
		Assert.Equal(45, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(1, PlayerPrefs.GetInt("CompradosCodigo00"));
		Assert.Equal(2, Ventanas.ventanaActual);
		Assert.Null(Juego.Dibujado("Blue Eyes (Eyes)"));

		// At level 1 an item that needs level 2 stays on window 10 and is not recorded as bought.
		// At level 2 the same press goes to window 4 and leaves the gold at 500.
		Juego.Menu(("oroDragon", 500), ("nivelDragon", 1));
		Tienda("Accessories");
		Juego.Elegir("Head");
		Juego.Elegir("Goddess Shadow (Head)");
		Assert.NotNull(Juego.Dibujado("    Nivel Requerido: 2"));
		Juego.Elegir("Buy Item");
		Assert.Equal(10, Ventanas.ventanaActual);
		Assert.Equal(0, PlayerPrefs.GetInt("CompradosCodigo02"));

		Juego.Menu(("oroDragon", 500), ("nivelDragon", 2));
		Tienda("Accessories");
		Juego.Elegir("Head");
		Juego.Elegir("Goddess Shadow (Head)");
		Juego.Elegir("Buy Item");
		Assert.Equal(4, Ventanas.ventanaActual);
		Assert.Equal(500, PlayerPrefs.GetInt("oroDragon"));
	}

	[Fact]
	public void ElObjetoDeExperienciaSumaCienYNoSeGuarda()
	{
		// All 100 gold is spent and the dragon reaches level 1. CompradosCodigo50 stays 0, so this
		// item is never kept as owned.
		Juego.Menu(("oroDragon", 100), ("felicidadDragon", 50));
		Tienda("Skills");
		Juego.Elegir("+100 Experience");
		Juego.Elegir("Buy Item");
		Assert.Equal(0, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(0, PlayerPrefs.GetInt("CompradosCodigo50"));
		Assert.Equal(1, PlayerPrefs.GetInt("nivelDragon"));
	}

	[Fact]
	public void EquiparAlasDeHieloCambiaElFuegoYSoloUnasAlas()
	{
		// Two wings are owned and the pair 06 is equipped. Choosing Frozen Wings sets 05 to 1 and
		// 06 to 0, leaves only the Frozen Wings object in the scene, and makes the dragon's
		// objetoFuego the second entry of objetosFuegos.
		Juego.Menu(("CompradosCodigo05", 1), ("CompradosCodigo06", 1), ("EquipadoObjetos06", 1));
		Assert.NotNull(GameObject.Find("Fire Wings"));
		Juego.Tocar(100, 240);
		Juego.Elegir("Wings");
		Juego.Elegir("Frozen Wings");
		Motor.Fotogramas(1);
		Assert.Equal(1, PlayerPrefs.GetInt("EquipadoObjetos05"));
		Assert.Equal(0, PlayerPrefs.GetInt("EquipadoObjetos06"));
		Assert.NotNull(GameObject.Find("Frozen Wings"));
		Assert.Null(GameObject.Find("Fire Wings"));
		Dragon dragon = Juego.Script<Dragon>("Dragon");
		Assert.Same(dragon.objetosFuegos[1], dragon.objetoFuego);
	}

	[Fact]
	public void UnJuegoDeLaSala2PideCincoDeEnergia()
	{
		// With 4 energy the Penaltis choice leaves the scene on MenuPrincipal. With 5 it loads
		// Penaltis, so 5 is the lowest amount that works.
		Juego.Menu(("energiaDragon", 4));
		Juego.Tocar(400, 180);
		Juego.Tocar(400, 180);
		Juego.Tocar(100, 240);
		Juego.Elegir("Penaltis");
		Motor.Fotogramas(5);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		PlayerPrefs.SetInt("energiaDragon", 5);
		Juego.Elegir("Penaltis");
		Motor.Fotogramas(5);
		Assert.Equal("Penaltis", Application.loadedLevelName);
	}

	[Fact]
	public void LaPiedraReviveAlDragonMuertoPorCienCadaMuerte()
	{
		// The dragon has died twice, so reviving costs 200. With 150 gold the press goes to window
		// 4 and takes nothing. With 250 gold, 50 is left, the death flag clears, energy rises from
		// 50 to 100 and the dragon enters the revivir state.
		Juego.Menu(("YaSeHaMuerto", 1), ("vecesMuerto", 2), ("oroDragon", 150));
		Assert.Equal(9, Ventanas.ventanaActual);
		Assert.DoesNotContain(GUI.Dibujado, e => e.Rect.HasValue && e.Rect.Value.x == 515);
		Juego.Elegir("PiedraRenacer");
		Assert.Equal(4, Ventanas.ventanaActual);
		Assert.Equal(150, PlayerPrefs.GetInt("oroDragon"));

		Juego.Menu(("YaSeHaMuerto", 1), ("vecesMuerto", 2), ("oroDragon", 250), ("energiaDragon", 50));
		Juego.Elegir("PiedraRenacer");
		Assert.Equal(0, Ventanas.ventanaActual);
		Assert.Equal(50, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(0, PlayerPrefs.GetInt("YaSeHaMuerto"));
		Assert.Equal(100, PlayerPrefs.GetInt("energiaDragon"));
		Assert.Equal((int)Dragon.estado.revivir, Juego.Script<Dragon>("Dragon").estadoActual);
	}

	[Fact]
	public void SeguirEnFacebookYTwitterDaOroUnaSolaVez()
	{
		// Every Follow press opens the page, so the URL is logged twice. Gold rises by 100 only
		// once for Facebook, and Twitter adds its own 100 for a total of 200.
		Juego.Menu();
		Tienda("Friends");
		Juego.Elegir("Facebook");
		Assert.Equal(13, Ventanas.ventanaActual);
		Juego.Elegir("Follow");
		Juego.Elegir("Follow");
		Assert.Equal(100, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(new[] { "OpenURL https://www.facebook.com/mascotadragon", "OpenURL https://www.facebook.com/mascotadragon" }, Motor.Informes);
		Juego.Elegir("Cancel");
		Juego.Elegir("Twitter");
		Juego.Elegir("Follow");
		Assert.Equal(200, PlayerPrefs.GetInt("oroDragon"));
	}

	[Fact]
	public void AtrasSigueElHistorialYLaXCierra()
	{
		// Each back tap undoes one step: from Eyes to the accessory list, then to the room list,
		// where ventanaTiendaActual returns to -1. The tap at (550, 236) closes everything back to
		// window 0.
		Juego.Menu();
		Tienda("Accessories");
		Juego.Elegir("Eyes");
		Atras();
		Assert.NotNull(Juego.Dibujado("Eyes"));
		Atras();
		Assert.NotNull(Juego.Dibujado("Food"));
		Assert.Equal(-1, Ventanas.ventanaTiendaActual);
		Juego.Tocar(550, 236);
		Assert.Equal(0, Ventanas.ventanaActual);
	}

	[Fact]
	public void VentanasDeNivelEnlacesTextoYBloqueo()
	{
		// Each window is opened by setting ventanaActual directly, and one frame is run so it gets
		// drawn before any check or press. Rate It! and Upgrade each open one Google Play link,
		// which makes two. Window 19 stays open when the close point is tapped.
		Juego.Menu(("nivelDragon", 1), ("experienciaDragon", 30));
		Ventanas.ventanaActual = 11;
		Motor.Fotogramas(1);
		Assert.NotNull(Juego.Dibujado("  Scales "));
		Assert.NotNull(Juego.Dibujado("  Fire Wings"));
		Ventanas.ventanaActual = 14;
		Motor.Fotogramas(1);
		Juego.Elegir("Rate It!");
		Ventanas.ventanaActual = 15;
		Motor.Fotogramas(1);
		Juego.Elegir("Upgrade");
		Assert.Equal(2, Motor.Informes.Count(l => l.StartsWith("OpenURL https://play.google.com/")));
		Ventanas.ventanaActual = 19;
		Motor.Fotogramas(1);
		Juego.Tocar(550, 236);
		Assert.Equal(19, Ventanas.ventanaActual);
	}

	[Fact]
	public void LosRegalosRecibidosSeMuestranUnaVez()
	{
		// The gift string holds key-amount pairs separated by '|'. Both gifts appear on window 16,
		// and the string is emptied so they are not shown a second time.
		Juego.Menu(("regalosRealizados", "CompradosCodigo03-2|oroDragon-50"));
		Assert.Equal(16, Ventanas.ventanaActual);
		Assert.NotNull(Juego.Dibujado("  Long Horns "));
		Assert.NotNull(Juego.Dibujado("  Oro Dragon"));
		Assert.NotNull(Juego.Dibujado("    Cantidad: 50"));
		Assert.Equal("", PlayerPrefs.GetString("regalosRealizados"));
	}

	[Fact]
	public void ComprarMonedasSinPagarNoSumaYPagandoSi()
	{
		Juego.Menu();
		// The tap at (50, 390) opens window 20, the choice between gold and notes. The first
		// DineroOro opens window 7. Pressing it again without a payment set up leaves the gold at
		// 0. After Billing.PagarSiguiente the next press adds 300 gold and also records it in
		// OroComprado.
		Juego.Tocar(50, 390);
		Assert.Equal(20, Ventanas.ventanaActual);
		Juego.Elegir("DineroOro");
		Assert.Equal(7, Ventanas.ventanaActual);
		Juego.Elegir("DineroOro");
		Assert.Equal("The purchase was not completed.", VoxelBusters.NativePlugins.VentanasInterfaz.estadoDeLaCompra);
		Assert.Equal(0, PlayerPrefs.GetInt("oroDragon"));
		VoxelBusters.NativePlugins.Billing.PagarSiguiente();
		Juego.Elegir("DineroOro");
		Assert.Equal(300, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(300, PlayerPrefs.GetInt("OroComprado"));

		Atras();
		Assert.Equal(20, Ventanas.ventanaActual);
		Juego.Elegir("DineroBilletes");
		Assert.Equal(8, Ventanas.ventanaActual);
		VoxelBusters.NativePlugins.Billing.PagarSiguiente();
		Juego.Elegir("DineroBilletes");
		Assert.Equal(100, PlayerPrefs.GetInt("dineroDragon"));
		Assert.Equal(100, PlayerPrefs.GetInt("BilletesComprados"));

		// Closing the windows clears their history, so it never outgrows its ten places.
		for (int i = 0; i < 10; i++) { Juego.Tocar(550, 236); Juego.Tocar(50, 390); Juego.Elegir("DineroOro"); }
		// After ten rounds of closing, reopening and choosing, the history index is 1, the same as
		// after a single round.
		Assert.Equal(7, Ventanas.ventanaActual);
		Assert.Equal(1, Ventanas.navegadorVentanaActual);
	}

	[Fact]
	public void ComentarGuardaElPrimerIntentoYPideDiezDiasDespues()
	{
		// The stamp is in yyMMddHH form, so subtracting 1000 from it as a number lowers only the
		// day digits by ten. The first run stores the current stamp and stays on window 0. A stamp
		// ten days old opens window 14 and replaces it with the current stamp.
		string ahora = DateTime.Now.ToString("yyMMddHH");
		Juego.Menu();
		Assert.Equal(ahora, PlayerPrefs.GetString("FechaIntentoComentar"));
		Assert.Equal(0, Ventanas.ventanaActual);
		Juego.Menu(("FechaIntentoComentar", "" + (int.Parse(ahora) - 1000)));
		Assert.Equal(14, Ventanas.ventanaActual);
		Assert.Equal(ahora, PlayerPrefs.GetString("FechaIntentoComentar"));
	}

	[Fact]
	public void ElRegistroGuardaCadaEntradaConSuFecha()
	{
		Juego.Empezar(Escenas.Inicio);
		GuardarLog.EnterLog("uno");
		GuardarLog.EnterLog("dos");
		// Each EnterLog call adds one line, which starts with the day in dd/MM/yyyy form and ends
		// with the text.
		string[] lineas = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "log.txt"));
		Assert.Equal(2, lineas.Length);
		Assert.EndsWith(" dos", lineas[1]);
		Assert.StartsWith(DateTime.Now.ToString("dd/MM/yyyy"), lineas[0]);
	}

	[Fact]
	public void AnuncioPantallaEncendidaYComillas()
	{
		StringWriter salida = new StringWriter();
		// Console output is captured only while the menu starts, and the finally block puts the
		// old writer back even if Menu throws. The ad events are then searched for in the captured
		// text.
		TextWriter antes = Console.Out;
		Console.SetOut(salida);
		try { Juego.Menu(); }
		finally { Console.SetOut(antes); }
		Assert.Contains("HandleAdOpened event received", salida.ToString());
		Assert.Contains("HandleAdClosed event received", salida.ToString());
		Assert.Contains("HandleAdLoaded event received", salida.ToString());
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// ReemplazarCaracteres turns a single quote into a double quote.
		Assert.Equal("it\"s", HerramientasSistema.ReemplazarCaracteres("it's"));
	}
}
