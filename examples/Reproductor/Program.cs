/*
 * Runs the game as a console loop: it registers the scenes, loads the first one, then reads one
 * command per line from standard input. Each command goes through Ejecutar to Motor, GUI, Input or
 * PlayerPrefs. Commands that simulate input also run one frame, so their effect shows right away.
 * The loop ends on "salir", at the end of input, or once Motor.SalirPedido is set.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game at the splash scene and reads one command a line from standard input.
/// </summary>
public static class Program
{
	public const string Ayuda =
		"fotogramas N | esperar | ver | pulsar N | tocar X Y | escribir N TEXTO | toque FASE X Y | tecla Escape | prefs | cargar ESCENA | salir";

	public static void Main()
	{
		Escenas.Registrar();
		Motor.CargarEscena(Escenas.Inicio);
		Console.WriteLine("Escena " + Application.loadedLevelName + ". Ordenes: " + Ayuda);
		string linea;
		// SalirPedido is tested before reading, so a quit request stops the loop without waiting
		// for another line; ReadLine returns null at the end of input.
		while (!Motor.SalirPedido && (linea = Console.ReadLine()) != null)
		{
			if (!Ejecutar(linea.Trim())) break;
		}
	}

	/// <summary>
	/// Invariant culture makes "1.5" parse the same whatever the machine's locale is.
	/// </summary>
	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one typed command; false to end.</summary>
	public static bool Ejecutar(string linea)
	{
		// Splitting with RemoveEmptyEntries tolerates runs of spaces; a blank line leaves nothing
		// to run and keeps the loop going.
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return true;
		try
		{
			switch (p[0])
			{
				case "fotogramas": Motor.Fotogramas(p.Length > 1 ? int.Parse(p[1]) : 1); break;
				case "esperar": Motor.EsperarPeticiones(); break;
				case "ver":
					foreach (Elemento e in GUI.Dibujado) Console.WriteLine(e);
					break;
				case "pulsar": GUI.Pulsar(int.Parse(p[1])); Motor.EjecutarFotograma(); break;
				case "tocar": GUI.Tocar(Num(p[1]), Num(p[2])); Motor.EjecutarFotograma(); break;
				case "escribir":
					// The text is the rest of the words joined by single spaces, so any repeated
					// spaces the user typed are collapsed.
					GUI.Escribir(int.Parse(p[1]), string.Join(" ", p.Skip(2)));
					Motor.EjecutarFotograma();
					break;
				case "toque":
					// Phase names are matched case-insensitively, e.g. "toque began 10 20".
					Input.Tocar(Enum.Parse<TouchPhase>(p[1], true), Num(p[2]), Num(p[3]));
					Motor.EjecutarFotograma();
					break;
				case "tecla": Input.Pulsar(Enum.Parse<KeyCode>(p[1], true)); Motor.EjecutarFotograma(); break;
				case "prefs":
					foreach (var par in PlayerPrefs.Todas()) Console.WriteLine(par.Key + " = " + par.Value);
					break;
				case "cargar": Motor.CargarEscena(p[1]); break;
				case "salir": return false;
				default: Console.WriteLine("Ordenes: " + Ayuda); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// Missing arguments, e.g. "pulsar" alone, raise IndexOutOfRangeException and land
			// here; any other exception is not caught.
			Console.WriteLine("Orden no valida: " + linea + ". Ordenes: " + Ayuda);
		}
		// The scene and frame line is printed after every command except "salir".
		Console.WriteLine("[" + Application.loadedLevelName + ", fotograma " + Motor.Fotograma + "]");
		return true;
	}
}
