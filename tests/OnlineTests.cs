/*
 * Drives the online screens against a Servidor object whose accounts tests seed with Cambiar and
 * inspect through Cuentas: profile creation, log-in, cloud save, profile editing, blocked
 * accounts, version and admin notices, and the friends features. Each request is sent from a
 * button press and finished with Motor.EsperarPeticiones before the asserts, and scene changes
 * after a reply take a few more frames. MenuConectado starts the main menu already logged in, so
 * tests that need the server's reactions at startup begin there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>
	/// The text shown when the server is unreachable; the trailing wording is matched exactly.
	/// </summary>
	const string NoResponde = "The server does not respond, try again later. If the error persists, you can select \"Play Offline\" and sing in later.";

	// CrearPerfil's create (y 350) or log-in (y 550) form, filled in and sent.
	static void Formulario(float y, string nombre, string clave, string boton)
	{
		GUI.Tocar(300, y);
		Motor.Fotogramas(2);
		GUI.Escribir(Juego.Dibujado("Dragon Name: ").Numero + 1, nombre);
		Motor.Fotogramas(1);
		GUI.Escribir(Juego.Dibujado("Password: ").Numero + 1, clave);
		Motor.Fotogramas(1);
		Assert.True(Juego.Pulsar(boton));
		Motor.EsperarPeticiones();
	}

	/// <summary>
	/// Used to read the status line the asserts expect after a form heading.
	/// </summary>
	static string Siguiente(string texto) { return GUI.Dibujado[Juego.Dibujado(texto).Numero].Texto; }

	static VoxelBusters.NativePlugins.VentanasInterfaz Ventanas { get { return Juego.Script<VoxelBusters.NativePlugins.VentanasInterfaz>("VentanasInterfaz"); } }

	/// <summary>
	/// Extra pairs are appended after the log-in pairs and the whole set goes through Juego.Sano
	/// before the scene starts.
	/// </summary>
	static void MenuConectado(string nombre, string clave, params (string, object)[] mas)
	{
		Juego.Empezar("MenuPrincipal", Juego.Sano(new (string, object)[] { ("conectadoOnline", 1), ("datosGuardados", 1), ("correo", nombre), ("contrasena", clave) }.Concat(mas).ToArray()));
		Motor.EsperarPeticiones();
	}

	[Fact]
	public void CrearPerfilNuevoEntraConectadoYElRepetidoAvisa()
	{
		using Servidor s = new Servidor();
		Juego.Empezar("CrearPerfil");
		// A new name creates the account with its password and lands in the main menu, online.
		Formulario(350, "Ignis", "clave", "\nCreate!");
		Motor.Fotogramas(6);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("conectadoOnline"));
		Assert.Equal("clave", s.Cuentas["Ignis"].Password);

		Juego.Empezar("CrearPerfil");
		Formulario(350, "Ignis", "otra", "\nCreate!");
		// The same name again is refused with a message.
		Assert.StartsWith("Dragon already exists with the same name", Siguiente("Creating profile"));

		// Once the server stops, the reply is the no-response message and the scene stays put.
		s.Parar();
		Juego.Empezar("CrearPerfil");
		Formulario(350, "Nuevo", "clave", "\nCreate!");
		Assert.Equal(NoResponde, Siguiente("Creating profile"));
		Assert.Equal("CrearPerfil", Application.loadedLevelName);
	}

	[Fact]
	public void GuardadoEnLaNubeYLoginLoDevuelve()
	{
		using Servidor s = new Servidor();
		s.Cambiar("Ignis", c => c.Password = "clave");
		MenuConectado("Ignis", "clave", ("oroDragon", 321), ("nivelDragon", 4), ("CompradosCodigo51", 1), ("EquipadoObjetos05", 1), ("usuario", "Ana-Maria"));
		// Saved data is a run of key|type|value- entries; keys never set, such as
		// EquipadoObjetos68, are still saved as 0.
		string datos = s.Cuentas["Ignis"].Datos;
		Assert.Contains("oroDragon|int|321-", datos);
		Assert.Contains("correo|string|Ignis-", datos);
		Assert.Contains("CompradosCodigo51|int|1-", datos);
		Assert.Contains("EquipadoObjetos05|int|1-", datos);
		Assert.Contains("EquipadoObjetos68|int|0-", datos);

		Juego.Empezar("CrearPerfil");
		Formulario(550, "Ignis", "mala", "\nVerify!");
		// A wrong password shows the error and stays on the form, so the second submit reuses it.
		Assert.Equal("- The email or password are not correct", Siguiente("Start Session"));
		Formulario(550, "Ignis", "clave", "\nVerify!");
		Motor.Fotogramas(6);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal(321, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(4, PlayerPrefs.GetInt("nivelDragon"));
		Assert.Equal(1, PlayerPrefs.GetInt("CompradosCodigo51"));
		// The hyphen inside "Ana-Maria" comes back intact even though entries end in '-'.
		Assert.Equal("Ana-Maria", PlayerPrefs.GetString("usuario"));
	}

	[Fact]
	public void EditarPerfilGuardaYVuelveAlMenu()
	{
		using Servidor s = new Servidor();
		// Starts the edit screen with stored credentials; the new user name is kept locally and
		// the country on the server.
		Juego.Empezar("PerfilEditar", ("datosGuardados", 1), ("correo", "Ignis"), ("contrasena", "clave"));
		Motor.Fotogramas(1);
		GUI.Escribir(Juego.Dibujado("User: ").Numero + 1, "Ana");
		Motor.Fotogramas(1);
		GUI.Escribir(Juego.Dibujado("Country / State: ").Numero + 1, "Peru");
		Motor.Fotogramas(1);
		Assert.True(Juego.Pulsar("\nModify!"));
		Motor.EsperarPeticiones();
		Motor.Fotogramas(6);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal("Peru", s.Cuentas["Ignis"].Pais);
		Assert.Equal("Ana", PlayerPrefs.GetString("usuario"));
	}

	[Fact]
	public void CuentaBloqueadaMuestraLaVentana19HastaQueSeDesbloquea()
	{
		using Servidor s = new Servidor();
		s.Cambiar("Ignis", c => c.Bloqueada = true);
		MenuConectado("Ignis", "clave");
		Motor.Fotogramas(5);
		// A blocked account opens window 19 and sets the temporary block flag.
		Assert.Equal(19, Ventanas.ventanaActual);
		Assert.Equal(1, PlayerPrefs.GetInt("cuentaBloqueadaTemporal"));

		s.Cambiar("Ignis", c => c.Bloqueada = false);
		// After unblocking, a restart through Inicio (41 frames plus requests) reaches the menu
		// with no window and the flag cleared.
		Motor.CargarEscena(Escenas.Inicio);
		Motor.Fotogramas(41);
		Motor.EsperarPeticiones();
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal(0, Ventanas.ventanaActual);
		Assert.Equal(0, PlayerPrefs.GetInt("cuentaBloqueadaTemporal"));
	}

	[Fact]
	public void VersionNuevaAbreLaVentana15UnaVezAlDia()
	{
		using Servidor s = new Servidor("2|1");
		MenuConectado("Ignis", "clave");
		Assert.Equal(15, Ventanas.ventanaActual);
		Assert.Equal(2, Juego.Script<EstadoAplicacion>("VerificarAplicacion").estadoAplicacion);
		Motor.CargarEscena(Escenas.Inicio);
		Motor.Fotogramas(41);
		Motor.EsperarPeticiones();
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal(0, Ventanas.ventanaActual);
	}

	[Fact]
	public void MensajeDelAdministradorEnLaVentana18()
	{
		using Servidor s = new Servidor();
		// An admin message on the account opens window 18 with its heading and text.
		s.Cambiar("Ignis", c => { c.Password = "clave"; c.MensajeAdmin = "Hola Ignis"; });
		MenuConectado("Ignis", "clave");
		Assert.Equal(18, Ventanas.ventanaActual);
		Assert.NotNull(Juego.Dibujado("Message from an Admin"));
		Assert.NotNull(Juego.Dibujado("Hola Ignis"));
	}

	// The room-6 owned items: left arrow from room 0, then the owned-items button.
	static void ObjetosDeAmigos()
	{
		GUI.Tocar(200, 180);
		Motor.Fotogramas(1);
		GUI.Tocar(100, 240);
		Motor.Fotogramas(2);
	}

	[Fact]
	public void AmigosVerUnDragonYDarleMeGustaUnaVez()
	{
		using Servidor s = new Servidor();
		// Owned items 51 and 53 are what later show as Danza and Vuelo.
		s.Cambiar("Amigo", c => c.Datos = "nivelDragon|int|7-CompradosCodigo51|int|1-CompradosCodigo53|int|1-");
		MenuConectado("Ignis", "clave");
		ObjetosDeAmigos();
		Assert.True(Juego.Pulsar("Dragon Friends"));
		Motor.Fotogramas(1);
		Assert.Equal(17, Ventanas.ventanaActual);
		GUI.Escribir(Juego.Dibujado("Dragon Name: ").Numero + 1, "Nadie");
		Motor.Fotogramas(1);
		Assert.True(Juego.Pulsar("See Dragon!"));
		Motor.EsperarPeticiones();
		// An unknown name shows the error and stays in window 17.
		Assert.NotNull(Juego.Dibujado("The Dragon you entered does not exist."));

		GUI.Escribir(Juego.Dibujado("Dragon Name: ").Numero + 1, "Amigo");
		Motor.Fotogramas(1);
		Juego.Pulsar("See Dragon!");
		Motor.EsperarPeticiones();
		Motor.Fotogramas(6);
		Assert.Equal("DragonesAmigos", Application.loadedLevelName);
		// The friend's name is kept in TemporalDragonAmigo for the DragonesAmigos scene, whose own
		// request is waited on again.
		Assert.Equal("Amigo", PlayerPrefs.GetString("TemporalDragonAmigo"));
		Motor.EsperarPeticiones();
		Assert.NotNull(Juego.Dibujado("Amigo"));
		Assert.NotNull(Juego.Dibujado("7"));
		Assert.NotNull(Juego.Dibujado("Danza"));
		Assert.NotNull(Juego.Dibujado("Vuelo"));
		Assert.Null(Juego.Dibujado("Pirueta"));

		// The grey heart means not yet liked; tapping it sends one like, recorded on the friend's
		// account under the liker's name.
		Assert.NotNull(Juego.Dibujado("CorazonGris"));
		GUI.Tocar(40, 180);
		Motor.EsperarPeticiones();
		Assert.Null(Juego.Dibujado("CorazonGris"));
		Assert.Equal(1, Juego.Script<ControlOnline>("ControlOnline").numeroMeGusta);
		Assert.Equal(new[] { "Ignis" }, s.Cuentas["Amigo"].MeGusta);
	}

	[Fact]
	public void DragonAleatorioMuestraUnDragonGuardado()
	{
		using Servidor s = new Servidor();
		s.Cambiar("Amigo", c => c.Datos = "nivelDragon|int|7-");
		MenuConectado("Ignis", "clave");
		ObjetosDeAmigos();
		Assert.True(Juego.Pulsar("Random Dragon"));
		Motor.EsperarPeticiones();
		Motor.Fotogramas(6);
		Motor.EsperarPeticiones();
		Assert.Equal("DragonesAmigos", Application.loadedLevelName);
		Assert.NotNull(Juego.Dibujado("Amigo"));
		Assert.NotNull(Juego.Dibujado("7"));
		Juego.Tocar(50, 470);
		// The capture button also works on a friend's dragon.
		Assert.Matches(@"DragonVirtual\d{12}\.jpg$", Assert.Single(System.IO.Directory.GetFiles(Application.persistentDataPath, "DragonVirtual*.jpg")));
	}

	[Fact]
	public void RegaloConDineroSoloLlegaAUnDragonQueExiste()
	{
		using Servidor s = new Servidor();
		// An empty change still makes the account exist.
		s.Cambiar("Amigo", c => { });
		MenuConectado("Ignis", "clave", ("oroDragon", 500));
		GUI.Tocar(100, 170);
		Motor.Fotogramas(2);
		Assert.True(Juego.Pulsar("Friends"));
		Motor.Fotogramas(1);
		Assert.True(Juego.Pulsar("Gift Box"));
		Motor.Fotogramas(1);
		Assert.Equal(13, Ventanas.ventanaActual);
		GUI.Escribir(Juego.Dibujado("Dragon Name: ").Numero + 1, "Nadie");
		Motor.Fotogramas(1);
		Juego.Pulsar("Award");
		Motor.EsperarPeticiones();
		// A gift to an unknown dragon shows the error and costs no gold.
		Assert.NotNull(Juego.Dibujado("The Dragon you entered does not exist."));
		Assert.Equal(500, PlayerPrefs.GetInt("oroDragon"));

		GUI.Escribir(Juego.Dibujado("Dragon Name: ").Numero + 1, "Amigo");
		Motor.Fotogramas(1);
		Juego.Pulsar("Award");
		Motor.EsperarPeticiones();
		// A gift to an existing dragon takes 50 gold (500→450) and opens window 2.
		Assert.Equal(450, PlayerPrefs.GetInt("oroDragon"));
		Assert.Equal(2, Ventanas.ventanaActual);
		Assert.Null(Juego.Dibujado("The Dragon you entered does not exist."));
	}
}
