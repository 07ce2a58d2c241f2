/*
 * Drives the language choice and the profile create and edit screens with pressed elements, taps,
 * typed text and keys. It then checks the loaded scene, the saved prefs and the drawn warnings.
 * Elements are found by their drawn text, and a text field is reached as the element numbered one
 * after its label.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InicioTests
{
	/// <summary>
	/// Matches by prefix, so a long instruction text is found from its first words.
	/// </summary>
	static bool Dibujado(string inicio) { return GUI.Dibujado.Any(e => e.Texto != null && e.Texto.StartsWith(inicio)); }

	[Fact]
	public void ElOtroIdiomaCambiaLosTextosYElElegidoSigueAlPerfil()
	{
		Juego.Empezar("SeleccionarIdioma");
		Motor.Fotogramas(1);
		// English texts are drawn at first. Element 5 switches them to Spanish and saves espaniol
		// while the scene stays; pressed again, it moves on to CrearPerfil.
		Assert.True(Dibujado("To continue use the up arrow."));
		GUI.Pulsar(5);
		Motor.Fotogramas(5);
		Assert.Equal("SeleccionarIdioma", Application.loadedLevelName);
		Assert.True(Dibujado("Para continuar utiliza la flecha de arriba."));
		Assert.True(Dibujado("Selecciona el idioma del juego"));
		Assert.Equal("espaniol", PlayerPrefs.GetString("idiomaId"));
		GUI.Pulsar(5);
		Motor.Fotogramas(6);
		Assert.Equal("CrearPerfil", Application.loadedLevelName);
	}

	[Fact]
	public void ConPerfilElIdiomaElegidoVaAlMenuYArribaAEditar()
	{
		Juego.Empezar("SeleccionarIdioma", ("perfilCreado", 1));
		Motor.Fotogramas(1);
		// With a profile, element 6 goes to the main menu. The tap at (600, 30) goes to
		// PerfilEditar with a profile and to CrearPerfil without one.
		GUI.Pulsar(6);
		Motor.Fotogramas(1);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Juego.Empezar("SeleccionarIdioma", ("perfilCreado", 1));
		Motor.Fotogramas(1);
		GUI.Tocar(600, 30);
		Motor.Fotogramas(6);
		Assert.Equal("PerfilEditar", Application.loadedLevelName);
		Juego.Empezar("SeleccionarIdioma");
		Motor.Fotogramas(1);
		GUI.Tocar(600, 30);
		Motor.Fotogramas(6);
		Assert.Equal("CrearPerfil", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeSaleSinPerfilYConPerfilVaAlMenu()
	{
		Juego.Empezar("SeleccionarIdioma");
		// Without a profile, Escape reports Quit to Motor.Informes; with one, it loads the menu
		// instead.
		Input.Pulsar(KeyCode.Escape);
		Motor.Fotogramas(2);
		Assert.Contains("Quit", Motor.Informes);
		Juego.Empezar("SeleccionarIdioma", ("perfilCreado", 1));
		Input.Pulsar(KeyCode.Escape);
		Motor.Fotogramas(2);
		Assert.DoesNotContain("Quit", Motor.Informes);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
	}

	[Fact]
	public void JugarSinConexionBorraElLoginYVaAlMenu()
	{
		Juego.Empezar("CrearPerfil", ("correo", "Draco"), ("contrasena", "clave"));
		Motor.Fotogramas(1);
		// The tap at (300, 700) enters without connecting: email and password are emptied, while
		// the saved-data and profile flags are set to 1.
		GUI.Tocar(300, 700);
		Motor.Fotogramas(6);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal("", PlayerPrefs.GetString("correo"));
		Assert.Equal("", PlayerPrefs.GetString("contrasena"));
		Assert.Equal(1, PlayerPrefs.GetInt("datosGuardados"));
		Assert.Equal(1, PlayerPrefs.GetInt("perfilCreado"));
	}

	[Fact]
	public void AtrasVuelveAlIdiomaSoloSinDatosGuardados()
	{
		Juego.Empezar("CrearPerfil", ("datosGuardados", 1));
		Motor.Fotogramas(1);
		// With saved data, the back tap at (50, 30) keeps CrearPerfil; without saved data, it
		// returns to language selection.
		GUI.Tocar(50, 30);
		Motor.Fotogramas(3);
		Assert.Equal("CrearPerfil", Application.loadedLevelName);
		Juego.Empezar("CrearPerfil");
		Motor.Fotogramas(1);
		GUI.Tocar(50, 30);
		Motor.Fotogramas(1);
		Assert.Equal("SeleccionarIdioma", Application.loadedLevelName);
	}

	[Fact]
	public void CrearPerfilConCamposMalosAvisaYNoEnvia()
	{
		Juego.Empezar("CrearPerfil");
		Motor.Fotogramas(1);
		GUI.Tocar(300, 350);
		Motor.Fotogramas(2);
		// A pipe in the dragon name counts as an invalid character.
		GUI.Escribir(Juego.Dibujado("Dragon Name: ").Numero + 1, "Dra|co");
		Motor.Fotogramas(1);
		Assert.True(Juego.Pulsar("\nCreate!"));
		Motor.Fotogramas(1);
		// The warning puts each problem on its own newline-ended line, the password first, and the
		// email stays unsaved.
		string aviso = GUI.Dibujado[Juego.Dibujado("Creating profile").Numero].Texto;
		Assert.Equal("- Enter your correct password\n- There are Invalid Characters on Dragon Name\n", aviso);
		Assert.Equal("", PlayerPrefs.GetString("correo"));
		// A hyphen in the password is invalid too. The tap at (600, 30) runs the same checks as
		// the Create! button.
		GUI.Escribir(Juego.Dibujado("Password: ").Numero + 1, "cla-ve");
		Motor.Fotogramas(1);
		GUI.Tocar(600, 30);
		Motor.Fotogramas(2);
		aviso = GUI.Dibujado[Juego.Dibujado("Creating profile").Numero].Texto;
		Assert.Equal("- There are Invalid Characters on Password\n- There are Invalid Characters on Dragon Name\n", aviso);
		Assert.Equal(0, PlayerPrefs.GetInt("perfilCreado"));
	}

	[Fact]
	public void EditarPerfilConCamposVaciosAvisaYNoEnvia()
	{
		// Email and password are saved but the user name and country are empty, so Modify! warns
		// about both and the scene stays.
		Juego.Empezar("PerfilEditar", ("datosGuardados", 1), ("correo", "Draco"), ("contrasena", "clave"));
		Motor.Fotogramas(1);
		Assert.True(Juego.Pulsar("\nModify!"));
		Motor.Fotogramas(1);
		string aviso = GUI.Dibujado[Juego.Dibujado("Edit profile").Numero].Texto;
		Assert.Equal("- Enter your user name\n- Enter your Country / State\n", aviso);
		Assert.Equal("PerfilEditar", Application.loadedLevelName);
	}
}
