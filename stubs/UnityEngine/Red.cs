// Stand-in for the Unity engine (not Unity itself): WWW and WWWForm over real HTTP.
// HTTP_PROXY, when set, is the proxy every request goes through; no URL is rewritten.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
		public void AddField(string nombre, string valor) { campos.Add(new KeyValuePair<string, string>(nombre, valor)); }
	}

	public class WWW
	{
		static HttpClient cliente;
		static string proxyCliente;
		static int pendientes;
		internal static int Pendientes { get { return pendientes; } }

		volatile bool hecho;
		public bool isDone { get { return hecho; } }
		public string text { get; private set; } = string.Empty;
		public string error { get; private set; }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm formulario)
		{
			Interlocked.Increment(ref pendientes);
			Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage r = formulario == null ? await Cliente().GetAsync(url)
						: await Cliente().PostAsync(url, new FormUrlEncodedContent(formulario.campos));
					text = await r.Content.ReadAsStringAsync();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
				finally { hecho = true; Interlocked.Decrement(ref pendientes); }
			});
		}

		static HttpClient Cliente()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
			lock (typeof(WWW))
			{
				if (cliente == null || proxy != proxyCliente)
				{
					HttpClientHandler manejador = new HttpClientHandler();
					if (!string.IsNullOrEmpty(proxy)) manejador.Proxy = new WebProxy(proxy);
					cliente = new HttpClient(manejador) { Timeout = TimeSpan.FromSeconds(10) };
					proxyCliente = proxy;
				}
				return cliente;
			}
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s ?? string.Empty); }
	}
}
