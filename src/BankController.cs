using System;

using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

/// <summary>
/// Price is kept for display; store ids are chosen per platform.
/// </summary>
[Serializable]
public class BankItem  {

	#region  EVENTS

	public static string BOUGHT 		= "BankItem.BOUGHT";

	#endregion
	
	[HideInInspector]
	public string name;
	
	public  App.BankItems id;
	
	public float price;
	
	public string androidID = string.Empty;

	public string iosID     = string.Empty;

}

public class BankController : Controller
{

	#region VARS
	
	App.BankItems currentItem;

	public static bool FAKE_BUY = false;
	
	#endregion

	//items
	public List<BankItem> items;
	
	public override void Setup(){
		
		//call base setup
		base.Setup();
		
	}

	#region  BANK
	
	/// <summary>
	/// Only the fake path completes a purchase here, so without FAKE_BUY no BOUGHT event is sent.
	/// </summary>
	public void BuyItem(App.BankItems itemID){
		
		//set current item
		currentItem = itemID;
		
		if (FAKE_BUY) {
			
			//itembought
			ItemBought( );
			
		}
		
	}
	
	/// <summary>
	/// Sends no item; listeners read GetCurrentItem.
	/// </summary>
	public void ItemBought(){
		
		//send event
		AppBase.eventsController.SendEvent( BankItem.BOUGHT , null );
		
	}
	
	
	/// <summary>
	/// Returns the first match, or null if the id is absent.
	/// </summary>
	public BankItem GetItemByID(App.BankItems itemID){
		
		//loop all items
		for (int i = 0; i < items.Count; i++) {
			
			//checkd if its our item
			if( items[i].id == itemID ){
				
				//return item
				return items[i];
				
			}
			
		}
		
		//dont found item
		return null;
		
	}
	
	public BankItem GetCurrentItem(){
		
		//return item
		return GetItemByID( currentItem );
	}
	
	#endregion
}
