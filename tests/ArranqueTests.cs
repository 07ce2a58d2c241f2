/*
 * Checks where the start scene sends a launch. With no saved data it waits, then loads language
 * selection and records a started game. With saved data it goes to the main menu if an email is
 * set or the online flag is on, and to profile creation if the email is blank.
 */
using UnityEngine;
using Xunit;

public class ArranqueTests
{
	[Fact]
	public void SinDatosVaASeleccionarIdiomaTrasDosSegundos()
	{
		Juego.Empezar(Escenas.Inicio);
		// The scene is unchanged after 38 frames and changed after 3 more, so the wait ends in
		// frames 39 to 41.
		Motor.Fotogramas(38);
		Assert.Equal(Escenas.Inicio, Application.loadedLevelName);
		Motor.Fotogramas(3);
		Assert.Equal("SeleccionarIdioma", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("partidaIniciada"));
	}

	[Fact]
	public void ConPerfilYSinConexionEntraAlMenuYSeConecta()
	{
		Juego.Empezar(Escenas.Inicio, ("datosGuardados", 1), ("correo", "Draco"));
		Motor.Fotogramas(41);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("conectadoOnline"));
	}

	[Fact]
	public void ConDatosSinPerfilVaACrearPerfilYConectadoVaAlMenu()
	{
		Juego.Empezar(Escenas.Inicio, ("datosGuardados", 1), ("correo", " "));
		Motor.Fotogramas(41);
		Assert.Equal("CrearPerfil", Application.loadedLevelName);
		Juego.Empezar(Escenas.Inicio, ("datosGuardados", 1), ("conectadoOnline", 1));
		Motor.Fotogramas(41);
		Assert.Equal("MenuPrincipal", Application.loadedLevelName);
	}
}
