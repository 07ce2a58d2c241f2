/*
 * Runs the game server from ServidorJuego.Crear on a loopback port, found by briefly binding a
 * TcpListener to port 0, and sets HTTP_PROXY to that address. Accounts live in a JSON file under a
 * fresh random name in the temp folder, one per instance. Cuentas reads or rewrites that whole
 * file under a lock on typeof(ServidorJuego), and Cambiar does a read, change and write through
 * it. Dispose stops the server, clears the variable and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;

/// <summary>The game's server stand-in, started on a free port of this machine for one test.</summary>
public sealed class Servidor : IDisposable
{
	public readonly string Archivo = Path.Combine(Path.GetTempPath(), "cuentas-" + Guid.NewGuid().ToString("N") + ".json");
	readonly WebApplication app;

	public Servidor(string version = "1")
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		app = ServidorJuego.Crear(new[] { "--puerto", puerto.ToString(), "--datos", Archivo, "--version", version });
		app.StartAsync().Wait();
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + puerto);
	}

	public Dictionary<string, Cuenta> Cuentas
	{
		// A file that does not exist yet reads as an empty dictionary.
		get { lock (typeof(ServidorJuego)) return File.Exists(Archivo) ? JsonSerializer.Deserialize<Dictionary<string, Cuenta>>(File.ReadAllText(Archivo)) : new Dictionary<string, Cuenta>(); }
		set { lock (typeof(ServidorJuego)) File.WriteAllText(Archivo, JsonSerializer.Serialize(value)); }
	}

	/// <summary>Changes an account in the file, as an administrator would.</summary>
	public void Cambiar(string nombre, Action<Cuenta> cambio)
	{
		Dictionary<string, Cuenta> c = Cuentas;
		// A missing name gets a new Cuenta, so the change always has an account to act on.
		if (!c.ContainsKey(nombre)) c[nombre] = new Cuenta();
		cambio(c[nombre]);
		Cuentas = c;
	}

	public void Parar() { app.StopAsync().Wait(); }

	public void Dispose()
	{
		Parar();
		Environment.SetEnvironmentVariable("HTTP_PROXY", null);
		File.Delete(Archivo);
	}
}
