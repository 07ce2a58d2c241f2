using com.soomla.unity;

namespace com.soomla.unity.example {

	/// <summary>The store's assets: six gold packs, then six bill packs, as the windows list them.</summary>
	public class ControlTienda : IStoreAssets {

		private int[] cantidadesOro = new int[6] {300, 500, 1000, 3000, 5000, 10000};
		private int[] cantidadesBilletes = new int[6] {100, 350, 600, 925, 1500, 3500};

		public VirtualCurrencyPack[] GetCurrencyPacks () {
			VirtualCurrencyPack[] paquetes = new VirtualCurrencyPack[cantidadesOro.Length + cantidadesBilletes.Length];
			for (int i = 0; i < cantidadesOro.Length; i++) {
				paquetes[i] = new VirtualCurrencyPack("producto.oro_" + (i + 1), cantidadesOro[i]);
				paquetes[cantidadesOro.Length + i] = new VirtualCurrencyPack("producto.billetes_" + (i + 1), cantidadesBilletes[i]);
			}
			return paquetes;
		}
	}

	/// <summary>The store's event handler; the store stand-in raises no event.</summary>
	public class ControlEventos {
	}

	public static class InformacionTienda {

		public static VirtualCurrencyPack[] VirtualCurrencyPacks;

		public static void Init () {
			VirtualCurrencyPacks = new ControlTienda().GetCurrencyPacks();
		}
	}
}
