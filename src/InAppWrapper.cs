/*
 * Connects the menu to Google Play in-app billing through the Prime31 GoogleIAB plugin. Start
 * initialises billing with a key, and once billing is reported as supported the inventory is
 * queried for a fixed list of product ids. The inventory callback re-applies an earlier hypertaxi
 * purchase and writes store prices into MainMenu. PurchaseProduct starts a purchase, and
 * purchaseSucceededEvent grants gold or flags by product id. Handlers are attached in OnEnable and
 * detached in OnDisable, so each enable adds them once and a disabled object gets no callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
public class InAppWrapper : MonoBehaviour
{
	public MainMenu mainMenu;


	void OnEnable()
	{
		// Listen to the billing events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		}


	void OnDisable()
		
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		
	}

	void Start(){
		string publicKey = string.Empty;
		publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		
		// Remember, IAB purchases can only be tested on Android devices or emulator
		GoogleIAB.init( publicKey );
	}

	public void PurchaseProduct(string p_id){
		GoogleIAB.purchaseProduct(p_id);		
	}

	public void RestorePurchases(){
	}

	#region MarketPlace Callbacks

	void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
		// These ids must match the ones tested in both handlers below; a product left out here
		// gets no price from queryInventorySucceededEvent.
		string[] skus = new string[] {"coins_0", "coins_1", "coins_2", "coins_3", "coins_4", "removeads", "hypertaxi"};
		GoogleIAB.queryInventory(skus);
	}

	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		// Each coin pack adds a fixed amount to the stored gold (coins_2 turns 40 gold into 540)
		// and is consumed so it can be bought again; coins_4 also sets the remove-ads flag.
		if(purchase.productId == "coins_0"){
			Level.SetGold(Level.GetGold() + 100);
			GoogleIAB.consumeProduct("coins_0");
			mainMenu.RefreshCoins();
		}
		if(purchase.productId == "coins_1"){
			Level.SetGold(Level.GetGold() + 250);
			GoogleIAB.consumeProduct("coins_1");
			mainMenu.RefreshCoins();
		}
		if(purchase.productId == "coins_2"){
			Level.SetGold(Level.GetGold() + 500);
			GoogleIAB.consumeProduct("coins_2");
			mainMenu.RefreshCoins();
		}
		if(purchase.productId == "coins_3"){
			Level.SetGold(Level.GetGold() + 1000);
			GoogleIAB.consumeProduct("coins_3");
			mainMenu.RefreshCoins();
		}
		if(purchase.productId == "coins_4"){
			Level.SetRemoveAds(1);
			Level.SetGold(Level.GetGold() + 2500);
			GoogleIAB.consumeProduct("coins_4");
			mainMenu.RefreshCoins();
		}
		// removeads and hypertaxi are not consumed, so they come back in later inventory queries,
		// where only hypertaxi is re-applied.
		if(purchase.productId == "removeads"){
			Level.SetRemoveAds(1);
		}
		if(purchase.productId == "hypertaxi"){
			Level.SetPurchasedVehicle(7,0,1);
			mainMenu.vehChooser.ChangeVehiclePrice();
		}
	}

	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Utils.logObject( purchases );
		Utils.logObject( skus );
		
		// Check for previous purchases
	    for (int i = 0; i < purchases.Count; ++i) { 
	      if (purchases[i].productId == "hypertaxi") { 
				Level.SetPurchasedVehicle(7,0,1);
				mainMenu.vehChooser.ChangeVehiclePrice();
	      } 
	    } 
		
		// Prices are the store's formatted strings; the hypercar price goes into a string field
		// instead of a label.
		if(mainMenu != null){
			for(int i = 0; i < skus.Count; ++i) { 
		       if(skus[i].productId == "coins_0") { 
					mainMenu.price_coins0.text = skus[i].price;
		      }
		       if(skus[i].productId == "coins_1") { 
					mainMenu.price_coins1.text = skus[i].price;
		      }
		       if(skus[i].productId == "coins_2") { 
					mainMenu.price_coins2.text = skus[i].price;
		      }
		       if(skus[i].productId == "coins_3") { 
					mainMenu.price_coins3.text = skus[i].price;
		      }
		       if(skus[i].productId == "coins_4") { 
					mainMenu.price_coins4.text = skus[i].price;
		      }
		       if(skus[i].productId == "removeads") { 
					mainMenu.price_ads.text = skus[i].price;
		      }
		       if(skus[i].productId == "hypertaxi") { 
					mainMenu.price_hypercar = skus[i].price;
		      } 
		    }
		}	
	}
	#endregion

}
