// Stand-in for the OUYA Unity plugin's OuyaSDK class: its nested types and a store that is never reached (the game stays locked).
using System.Collections.Generic;

public static class OuyaSDK
{
	public enum OuyaPlayer
	{
		none = 0,
		player1 = 1,
		player2 = 2,
		player3 = 3,
		player4 = 4,
		human1 = player1,
		human2 = player2,
		human3 = player3,
		human4 = player4,
	}

	// Both SDK generations' names: the names of one physical control share one value.
	public enum KeyEnum
	{
		AXIS_LSTICK_X = 1,
		AXIS_LS_X = AXIS_LSTICK_X,
		AXIS_LSTICK_Y = 2,
		AXIS_LS_Y = AXIS_LSTICK_Y,
		AXIS_RSTICK_X = 3,
		AXIS_RSTICK_Y = 4,
		AXIS_LT = 5,
		BUTTON_LT = AXIS_LT,
		AXIS_RT = 6,
		AXIS_TRIGGER_RIGHT = AXIS_RT,
		BUTTON_O = 7,
		BUTTON_U = 8,
		BUTTON_Y = 9,
		BUTTON_A = 10,
		BUTTON_LB = 11,
		BUTTON_L1 = BUTTON_LB,
		BUTTON_RB = 12,
		BUTTON_R1 = BUTTON_RB,
		BUTTON_R3 = 13,
		BUTTON_MENU = 14,
	}

	public class Product
	{
		public string identifier;
		public int priceInCents;

		public string getIdentifier ()
		{
			return identifier;
		}
	}

	public class Purchasable
	{
		/// <summary>
		/// The product id is dropped here, while the plugin's Purchasable keeps it for the purchase
		/// request.
		/// </summary>
		public Purchasable (string productId)
		{
		}
	}

	public class Receipt
	{
		public string identifier;
	}

	public interface IMenuButtonUpListener
	{
		void OuyaMenuButtonUp ();
	}

	/// <summary>
	/// This listener and the next two declare only the callback this stub calls, while the plugin's
	/// listeners also declare the other outcomes: success or failure, and cancel.
	/// </summary>
	public interface IGetProductsListener
	{
		void OuyaGetProductsOnFailure (int errorCode, string errorMessage);
	}

	public interface IPurchaseListener
	{
		void OuyaPurchaseOnFailure (int errorCode, string errorMessage);
	}

	public interface IGetReceiptsListener
	{
		void OuyaGetReceiptsOnSuccess (List<Receipt> receipts);
	}

	const int STORE_UNREACHABLE = -1;
	static bool unlocked;
	static List<IMenuButtonUpListener> menuButtonUpListeners = new List<IMenuButtonUpListener> ();
	static List<IGetProductsListener> getProductsListeners = new List<IGetProductsListener> ();
	static List<IPurchaseListener> purchaseListeners = new List<IPurchaseListener> ();
	static List<IGetReceiptsListener> getReceiptsListeners = new List<IGetReceiptsListener> ();

	static OuyaSDK ()
	{
		UnityEngine.EngineHost.Resetting += delegate {
			unlocked = false;
			menuButtonUpListeners.Clear ();
			getProductsListeners.Clear ();
			purchaseListeners.Clear ();
			getReceiptsListeners.Clear ();
		};
	}

	public static bool IsGameUnlocked ()
	{
		return unlocked;
	}

	// Only a successful purchase or receipt unlocks the game; here only a test calls it.
	public static void UnlockGame ()
	{
		unlocked = true;
	}

	public static void registerMenuButtonUpListener (IMenuButtonUpListener l) { menuButtonUpListeners.Add (l); }
	public static void unregisterMenuButtonUpListener (IMenuButtonUpListener l) { menuButtonUpListeners.Remove (l); }
	public static void registerGetProductsListener (IGetProductsListener l) { getProductsListeners.Add (l); }
	public static void unregisterGetProductsListener (IGetProductsListener l) { getProductsListeners.Remove (l); }
	public static void registerPurchaseListener (IPurchaseListener l) { purchaseListeners.Add (l); }
	public static void unregisterPurchaseListener (IPurchaseListener l) { purchaseListeners.Remove (l); }
	public static void registerGetReceiptsListener (IGetReceiptsListener l) { getReceiptsListeners.Add (l); }
	public static void unregisterGetReceiptsListener (IGetReceiptsListener l) { getReceiptsListeners.Remove (l); }

	// The console's menu button, released: the host forwards it here.
	public static void MenuButtonUp ()
	{
		foreach (IMenuButtonUpListener l in menuButtonUpListeners.ToArray ())
			l.OuyaMenuButtonUp ();
	}

	// There is no store here: product and purchase requests fail, the receipt list is empty.
	public static void requestProductList (List<Purchasable> purchasables)
	{
		foreach (IGetProductsListener l in getProductsListeners.ToArray ())
			l.OuyaGetProductsOnFailure (STORE_UNREACHABLE, "store unreachable");
	}

	public static void requestPurchase (Purchasable purchasable)
	{
		foreach (IPurchaseListener l in purchaseListeners.ToArray ())
			l.OuyaPurchaseOnFailure (STORE_UNREACHABLE, "store unreachable");
	}

	public static void requestReceiptList ()
	{
		foreach (IGetReceiptsListener l in getReceiptsListeners.ToArray ())
			l.OuyaGetReceiptsOnSuccess (new List<Receipt> ());
	}
}
