/*
 * Draws an in-game gold coin store with Unity's immediate-mode GUI and passes purchase requests to
 * platform store code. Awake starts the iOS or Android payment manager, Start loads a skin chosen
 * by Memory.ScreenWidth, and OnGUI draws only while the shared Memory.GameScreen value is "Gold".
 * The screen has four framed panels, one per coin pack. Each panel has a large image button and an
 * "Order" button, and both request the same product. On iOS the request goes to
 * PaymentManagerExample.buyItem and on Android to GooglePaymentManager.purchase; on other
 * platforms the store is drawn but clicks do nothing.
 */
using UnityEngine;
public class GoldMenu : MonoBehaviour
{
		
		/// <summary>
		/// Assigned in Start and applied on every OnGUI call; it is null when no GUISkin asset
		/// matches the built resource name.
		/// </summary>
		private GUISkin gSkin;
		
		/// <summary>
		/// Awake runs before Start and before the first OnGUI, so payment setup is requested as
		/// early as possible. Only iOS or Android initialise a manager; any other platform sets
		/// nothing up.
		/// </summary>
		void Awake()
		{

				if (Application.platform == RuntimePlatform.IPhonePlayer)
				PaymentManager.init ();
				else if (Application.platform == RuntimePlatform.Android) {
						GooglePaymentManager.init ();
				}
		}

		void Start ()
		{
				// Appends the screen width to the resource name, so a 1024-pixel-wide screen loads
				// "GUI_Gold1024". The "as" cast returns null instead of throwing when the asset is
				// missing or is not a GUISkin.
				gSkin = Resources.Load ("GUI_Gold" + Memory.ScreenWidth)as GUISkin;
				
				
		}
		
		
		void OnGUI ()
		{	
				// OnGUI runs for every GUI event while the component is enabled, so this string
				// check is what keeps the store hidden on other screens.
				if (Memory.GameScreen != "Gold")
						return;
				
				GUI.skin = gSkin;
				
				// A lower GUI.depth draws on top, so GUI scripts that set a depth below 2 appear
				// over this store.
				GUI.depth = 2;
		
				// While the iOS store is still loading, a message over the top 82% of the screen
				// replaces the whole store, and the return skips every buy button.
				if (!IOSInAppPurchaseManager.Instance.IsStoreLoaded && Application.platform == RuntimePlatform.IPhonePlayer) {
			
						GUI.Label (new Rect (0 * Screen.width, 0 * Screen.height, Screen.width, 0.82f * Screen.height), "Store Not Loaded", "BigText");
						return;
				}
				// Same guard for Android, keyed on the inventory flag instead of the store flag.
				if (!AndroidInAppPurchaseManager.Instance.IsInventoryLoaded && Application.platform == RuntimePlatform.Android) {
			
						GUI.Label (new Rect (0 * Screen.width, 0 * Screen.height, Screen.width, 0.82f * Screen.height), "Store Not Loaded", "BigText");
						return;
				}
				
		
				
				// At widths 1024 or 2048, the layout is squeezed to 80% height and shifted down by
				// 10% of the screen height. For example, a rect at 0.088h ends up at 0.1h + 0.8 ×
				// 0.088h ≈ 0.170h. The matrix also affects button hit-testing for the rest of this
				// call.
				if (Screen.width == 1024 || Screen.width == 2048)
						GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0.1f * Screen.height, 0), Quaternion.identity, new Vector3 (1, 0.8f, 1));
				
				// First panel, a 3×3 grid of frame pieces. The columns start at 0.024, 0.094 and
				// 0.164 with widths 0.07, 0.07 and 0.08, so the panel spans to 0.244w. The rows
				// start at 0.088, 0.308 and 0.445 with heights 0.22, 0.137 and 0.21, so the panel
				// ends at 0.655h.
				GUI.Label (new Rect (0.024f * Screen.width, 0.088f * Screen.height, 0.07f * Screen.width, 0.22f * Screen.height), "", "Frame1");
				GUI.Label (new Rect (0.094f * Screen.width, 0.088f * Screen.height, 0.07f * Screen.width, 0.22f * Screen.height), "", "Frame2");
				GUI.Label (new Rect (0.164f * Screen.width, 0.088f * Screen.height, 0.08f * Screen.width, 0.22f * Screen.height), "", "Frame3");
				
				GUI.Label (new Rect (0.024f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame4");
				GUI.Label (new Rect (0.094f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame5");
				GUI.Label (new Rect (0.164f * Screen.width, 0.308f * Screen.height, 0.08f * Screen.width, 0.137f * Screen.height), "", "Frame6");
				
				GUI.Label (new Rect (0.024f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame7");
				GUI.Label (new Rect (0.094f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame8");
				GUI.Label (new Rect (0.164f * Screen.width, 0.445f * Screen.height, 0.08f * Screen.width, 0.21f * Screen.height), "", "Frame9");
				
				
				// Second panel, offset 0.244w from the first. Its top row uses widths 0.097, 0.07
				// and 0.053 with the A styles, while its lower rows match the first panel.
				GUI.Label (new Rect (0.268f * Screen.width, 0.088f * Screen.height, 0.097f * Screen.width, 0.22f * Screen.height), "", "Frame1");
				GUI.Label (new Rect (0.365f * Screen.width, 0.088f * Screen.height, 0.07f * Screen.width, 0.22f * Screen.height), "", "Frame2A");
				GUI.Label (new Rect (0.435f * Screen.width, 0.088f * Screen.height, 0.053f * Screen.width, 0.22f * Screen.height), "", "Frame3A");
				
				GUI.Label (new Rect (0.268f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame4");
				GUI.Label (new Rect (0.338f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame5");
				GUI.Label (new Rect (0.408f * Screen.width, 0.308f * Screen.height, 0.08f * Screen.width, 0.137f * Screen.height), "", "Frame6");
				
				GUI.Label (new Rect (0.268f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame7");
				GUI.Label (new Rect (0.338f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame8");
				GUI.Label (new Rect (0.408f * Screen.width, 0.445f * Screen.height, 0.08f * Screen.width, 0.21f * Screen.height), "", "Frame9");
				
				// Third panel at 0.512w. Its top row reverses the second panel's widths (0.053,
				// 0.07, 0.097) and uses the R styles.
				GUI.Label (new Rect (0.512f * Screen.width, 0.088f * Screen.height, 0.053f * Screen.width, 0.22f * Screen.height), "", "Frame1AR");
				GUI.Label (new Rect (0.565f * Screen.width, 0.088f * Screen.height, 0.07f * Screen.width, 0.22f * Screen.height), "", "Frame2AR");
				GUI.Label (new Rect (0.635f * Screen.width, 0.088f * Screen.height, 0.097f * Screen.width, 0.22f * Screen.height), "", "Frame3R");
				
				GUI.Label (new Rect (0.512f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame4R");
				GUI.Label (new Rect (0.582f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame5R");
				GUI.Label (new Rect (0.652f * Screen.width, 0.308f * Screen.height, 0.08f * Screen.width, 0.137f * Screen.height), "", "Frame6R");
				
				GUI.Label (new Rect (0.512f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame7R");
				GUI.Label (new Rect (0.582f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame8R");
				GUI.Label (new Rect (0.652f * Screen.width, 0.445f * Screen.height, 0.08f * Screen.width, 0.21f * Screen.height), "", "Frame9R");
				
				// Fourth panel at 0.756w, using R styles throughout.
				GUI.Label (new Rect (0.756f * Screen.width, 0.088f * Screen.height, 0.07f * Screen.width, 0.22f * Screen.height), "", "Frame1R");
				GUI.Label (new Rect (0.826f * Screen.width, 0.088f * Screen.height, 0.07f * Screen.width, 0.22f * Screen.height), "", "Frame2R");
				GUI.Label (new Rect (0.896f * Screen.width, 0.088f * Screen.height, 0.08f * Screen.width, 0.22f * Screen.height), "", "Frame3R");
				
				GUI.Label (new Rect (0.756f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame4R");
				GUI.Label (new Rect (0.826f * Screen.width, 0.308f * Screen.height, 0.07f * Screen.width, 0.137f * Screen.height), "", "Frame5R");
				GUI.Label (new Rect (0.896f * Screen.width, 0.308f * Screen.height, 0.08f * Screen.width, 0.137f * Screen.height), "", "Frame6R");
				
				GUI.Label (new Rect (0.756f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame7R");
				GUI.Label (new Rect (0.826f * Screen.width, 0.445f * Screen.height, 0.07f * Screen.width, 0.21f * Screen.height), "", "Frame8R");
				GUI.Label (new Rect (0.896f * Screen.width, 0.445f * Screen.height, 0.08f * Screen.width, 0.21f * Screen.height), "", "Frame9R");
				
				// Full-width note placed below the panels.
				GUI.Label (new Rect (0 * Screen.width, 0.625f * Screen.height, 1 * Screen.width, 0.16f * Screen.height), "To Restore Your Cars On A New Device, Please See Help Menu Under The Account Section", "Text");
				
				
				
				// Image buttons are 0.208w wide and spaced 0.244w apart to sit over each panel's
				// upper area. GUI.Button returns true only for the event in which the click
				// completes, so each click sends one request. The product id strings differ per
				// platform and must match the ids registered with each store.
				if (GUI.Button (new Rect (0.030f * Screen.width, 0.070f * Screen.height, 0.208f * Screen.width, 0.36f * Screen.height), "", "Gold5")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("1GoldModCoin");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("1gold");
				}
				}
				// Second pack: "5GoldModCoins" on iOS, "5gold" on Android.
				if (GUI.Button (new Rect (0.274f * Screen.width, 0.070f * Screen.height, 0.208f * Screen.width, 0.36f * Screen.height), "", "Gold20")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("5GoldModCoins");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("5gold");
				}
				}
				// Third pack: "20GoldModCoins" on iOS, "20gold" on Android.
				if (GUI.Button (new Rect (0.518f * Screen.width, 0.070f * Screen.height, 0.208f * Screen.width, 0.36f * Screen.height), "", "Gold75")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("20GoldModCoins");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("20gold");
				}
				}
				// Fourth pack: "50GoldModCoins" on iOS, "50gold" on Android.
				if (GUI.Button (new Rect (0.762f * Screen.width, 0.070f * Screen.height, 0.208f * Screen.width, 0.36f * Screen.height), "", "Gold100")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("50GoldModCoins");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("50gold");
				}
				}
				
				
				// Each caption is split over two labels 0.05h apart. The prices are fixed text,
				// not read from either store, so a price change on a store also needs these
				// strings edited.
				GUI.Label (new Rect (0.024f * Screen.width, 0.38f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Purchase 1 Gold", "Text");			
				GUI.Label (new Rect (0.024f * Screen.width, 0.43f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Coin for $0.99 USD", "Text");
				
				GUI.Label (new Rect (0.268f * Screen.width, 0.38f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Purchase 5 Gold", "Text");			
				GUI.Label (new Rect (0.268f * Screen.width, 0.43f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Coins for $1.99 USD", "Text");
				
				GUI.Label (new Rect (0.512f * Screen.width, 0.38f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Purchase 20 Gold", "Text");			
				GUI.Label (new Rect (0.512f * Screen.width, 0.43f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Coins for $4.99 USD", "Text");
				
				GUI.Label (new Rect (0.756f * Screen.width, 0.38f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Purchase 50 Gold", "Text");			
				GUI.Label (new Rect (0.756f * Screen.width, 0.43f * Screen.height, 0.22f * Screen.width, 0.16f * Screen.height), "Coins for $9.99 USD", "Text");
				
				// The Order buttons repeat the product ids of the image buttons above them. When
				// changing a pack, edit both places together, or the two buttons will buy
				// different items.
				if (GUI.Button (new Rect (0.044f * Screen.width, 0.547f * Screen.height, 0.18f * Screen.width, 0.075f * Screen.height), "Order", "PurchaseButton")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("1GoldModCoin");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("1gold");
				}
				}
				if (GUI.Button (new Rect (0.288f * Screen.width, 0.547f * Screen.height, 0.18f * Screen.width, 0.075f * Screen.height), "Order", "PurchaseButton")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("5GoldModCoins");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("5gold");
				}
				}
				if (GUI.Button (new Rect (0.532f * Screen.width, 0.547f * Screen.height, 0.18f * Screen.width, 0.075f * Screen.height), "Order", "PurchaseButton")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("20GoldModCoins");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("20gold");
				}
				}
				// Last Order button, 0.244w to the right of the previous one like the others,
				// buying the 50-coin pack.
				if (GUI.Button (new Rect (0.776f * Screen.width, 0.547f * Screen.height, 0.18f * Screen.width, 0.075f * Screen.height), "Order", "PurchaseButton")) {
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				PaymentManagerExample.buyItem ("50GoldModCoins");
				} else if (Application.platform == RuntimePlatform.Android) {
				GooglePaymentManager.purchase ("50gold");
				}
				}
		}
}
