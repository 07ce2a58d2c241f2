// Stand-in for the game's web server (not the real server): a plain ASP.NET Core app on
// 127.0.0.1 that answers the game's pages (…/VirtualPet/*.php) by their path, whatever the host
// name, in the formats the scripts parse. The game reaches it through HTTP_PROXY. Its accounts are
// kept in a JSON file, read for each request, so a test may edit the file between requests.
// Options: --puerto N (8085), --datos FILE (cuentas.json), --version N (1).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public class Cuenta
{
	public string Password { get; set; } = "";
	public string Idioma { get; set; } = "";
	public string Usuario { get; set; } = "";
	public string Pais { get; set; } = "";
	/// <summary>What guardarDatos stored: fields name|type|value joined by '-'.</summary>
	public string Datos { get; set; } = "";
	public bool Bloqueada { get; set; }
	public string MensajeAdmin { get; set; } = "";
	public List<string> MeGusta { get; set; } = new List<string>();
}

public static class ServidorJuego
{
	public static void Main(string[] args) { Crear(args).Run(); }

	public static WebApplication Crear(string[] args)
	{
		string Opcion(string nombre, string defecto)
		{
			int i = Array.IndexOf(args, "--" + nombre);
			return i >= 0 && i + 1 < args.Length ? args[i + 1] : defecto;
		}
		string archivo = Opcion("datos", "cuentas.json");
		string version = Opcion("version", "1");
		WebApplication app = WebApplication.Create();
		app.Urls.Add("http://127.0.0.1:" + Opcion("puerto", "8085"));
		app.MapMethods("/VirtualPet/{pagina}", new[] { "GET", "POST" }, async (HttpContext c, string pagina) =>
		{
			IFormCollection form = c.Request.HasFormContentType ? await c.Request.ReadFormAsync() : null;
			string P(string k) { string v = form != null && form.ContainsKey(k) ? form[k].ToString() : c.Request.Query[k].ToString(); return v ?? ""; }
			lock (typeof(ServidorJuego))
			{
				Dictionary<string, Cuenta> cuentas = File.Exists(archivo)
					? JsonSerializer.Deserialize<Dictionary<string, Cuenta>>(File.ReadAllText(archivo)) : new Dictionary<string, Cuenta>();
				string respuesta = Responder(pagina, P, cuentas, version, out bool cambiado);
				if (cambiado) File.WriteAllText(archivo, JsonSerializer.Serialize(cuentas, new JsonSerializerOptions { WriteIndented = true }));
				return respuesta;
			}
		});
		return app;
	}

	// The account's fields as the game reads them back: what it stored, then its name.
	static string Campos(string nombre, Cuenta cuenta) { return "1-" + cuenta.Datos + "correo|string|" + nombre; }

	public static string Responder(string pagina, Func<string, string> p, Dictionary<string, Cuenta> cuentas, string version, out bool cambiado)
	{
		cambiado = false;
		Cuenta cuenta;
		switch (pagina)
		{
			case "registrarUsuario.php":
				if (cuentas.ContainsKey(p("correo"))) return "1";
				cuentas[p("correo")] = new Cuenta { Password = p("password"), Idioma = p("idioma") };
				cambiado = true;
				return "2";
			case "verificarUsuario.php":
				return cuentas.TryGetValue(p("correoIS"), out cuenta) && cuenta.Password == p("passwordIS") ? Campos(p("correoIS"), cuenta) : "0";
			case "editarCuentaExistente.php":
				if (!cuentas.TryGetValue(p("correo"), out cuenta)) cuentas[p("correo")] = cuenta = new Cuenta();
				cuenta.Usuario = p("usuario"); cuenta.Password = p("password"); cuenta.Pais = p("pais");
				cambiado = true;
				return "1";
			case "guardarDatos.php":
				// The game escapes the name before the form escapes it again.
				if (!cuentas.TryGetValue(WebUtility.UrlDecode(p("correo")), out cuenta)) return "0";
				cuenta.Datos = p("informacionGuardar");
				cambiado = true;
				return "1";
			case "verificarDatosAmigos.php":
				// This name asks for a dragon chosen at random among the stored ones.
				string amigo = p("correoIS") == "AleatorioDelJuegoAleatorio1234" && cuentas.Count > 0
					? cuentas.Keys.ElementAt(Random.Shared.Next(cuentas.Count)) : p("correoIS");
				return cuentas.TryGetValue(amigo, out cuenta) ? Campos(amigo, cuenta) : "0";
			case "verificarMeGusta.php":
			case "colocarMeGustaAmigo.php":
				if (!cuentas.TryGetValue(p("correoIS"), out cuenta)) return "0";
				if (pagina == "colocarMeGustaAmigo.php" && !cuenta.MeGusta.Contains(p("correo"))) { cuenta.MeGusta.Add(p("correo")); cambiado = true; }
				return (cuenta.MeGusta.Contains(p("correo")) ? "2-" : "1-") + cuenta.MeGusta.Count;
			case "estadoCuenta.php":
				return cuentas.TryGetValue(p("correo"), out cuenta) && cuenta.Bloqueada ? "1" : "0";
			case "estadoAplicacion.php":
				return version;
			case "verificarMensajeAdmin.php":
				return cuentas.TryGetValue(p("correoIS"), out cuenta) && cuenta.Password == p("passwordIS") ? cuenta.MensajeAdmin : "";
			case "enviarRegalo.php":
				return cuentas.ContainsKey(p("dragon")) ? "1" : "0";
		}
		return "0";
	}
}
