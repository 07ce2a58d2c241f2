// Stand-in for VoxelBusters' Billing plug-in (billing service; not the real plug-in). A purchase
// answers unpaid; only a test's own call to PagarSiguiente makes the next one paid.
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public class Billing : MonoBehaviour
	{
		static bool pagarSiguiente;

		/// <summary>For tests only: the next purchase is paid.</summary>
		public static void PagarSiguiente() { pagarSiguiente = true; }

		/// <summary>Asks the store for a product; true only when it was paid.</summary>
		protected bool BuyProduct(string producto)
		{
			bool pagado = pagarSiguiente;
			pagarSiguiente = false;
			Debug.Log("Billing " + producto + (pagado ? ": paid" : ": not paid"));
			return pagado;
		}
	}
}
