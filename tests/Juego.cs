using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one global world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the example's builders, on fresh saved data.</summary>
public static class Juego
{
	static bool registrado;

	public static void Empezar(string escena, params (string clave, object valor)[] prefs)
	{
		if (!registrado) { Escenas.Registrar(); registrado = true; }
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "pruebas-dragon", Guid.NewGuid().ToString("N"));
		foreach (var (clave, valor) in prefs)
		{
			if (valor is int n) PlayerPrefs.SetInt(clave, n); else PlayerPrefs.SetString(clave, (string)valor);
		}
		Time.timeScale = 1;
		// A new launch: the scripts' static state starts again.
		Alas.estadoActual = Alas.estadoSiguiente = AlasBebe.estadoActual = AlasBebe.estadoSiguiente = 0;
		PantallaGeneralAD.dragonNombreColocado = false;
		ControladorTouchBasket.balonCogido = false;
		ControladorTouchBasket.balonCogidoActual = string.Empty;
		Motor.Informes.Clear();
		Motor.CargarEscena(escena);
	}

	/// <summary>Now, in the seconds count of BarrasDeVida.</summary>
	public static int Ahora()
	{
		DateTime n = DateTime.Now;
		return (n.Year - 2000) * 31536000 + n.Month * 2678400 + n.Day * 86400 + n.Hour * 3600 + n.Minute * 60 + n.Second;
	}

	/// <summary>A hatched dragon with full bars, last cared for now.</summary>
	public static (string, object)[] Sano(params (string, object)[] mas)
	{
		int ahora = Ahora();
		return new (string, object)[] { ("DragonNacido", 1), ("felicidadDragon", 100), ("energiaDragon", 100), ("hambreDragon", 100),
			("UltimoTiempoFelicidad", ahora), ("UltimoTiempoEnergia", ahora), ("UltimoTiempoHambre", ahora) }.Concat(mas).ToArray();
	}

	public static Elemento Dibujado(string texto) { return GUI.Dibujado.FirstOrDefault(e => e.Texto == texto); }

	public static bool Pulsar(string texto)
	{
		Elemento e = Dibujado(texto);
		if (e == null) return false;
		GUI.Pulsar(e.Numero);
		Motor.EjecutarFotograma();
		return true;
	}

	/// <summary>The main menu with a healthy hatched dragon, two frames in.</summary>
	public static void Menu(params (string, object)[] prefs)
	{
		Empezar("MenuPrincipal", Sano(prefs));
		Motor.Fotogramas(2);
	}

	/// <summary>A tap on the GUI, and two frames: what it opens is drawn in the second.</summary>
	public static void Tocar(float x, float y) { GUI.Tocar(x, y); Motor.Fotogramas(2); }

	/// <summary>Presses the element that shows this text, then runs one more frame.</summary>
	public static void Elegir(string texto) { Assert.True(Pulsar(texto), texto); Motor.Fotogramas(1); }

	public static T Script<T>(string objeto) where T : class { return GameObject.Find(objeto).GetComponent<T>(); }
}
