using System;

using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using GoogleMobileAds.Api;

#region AdmobBanner Description
[Serializable]
public class AdmobBanner{

	public enum AdmobBannerType{
		BANNER_TOP,
		BANNER_BOTTOM,
		INTERSTITIAL
	}

	[HideInInspector]
	public string name;
	
	//using AppAdmobBanners as ID
	public App.AdmobBanners id;

	//type
	public AdmobBannerType type;
	
	//Android info
	public string androidID = string.Empty;
	
	//IOS info
	public string iosID = string.Empty;

	//Windows info
	public string windowsID = string.Empty;
	
}
#endregion

public class AdMobController : Controller
{
	
	#region  VARS

	App.AdmobBanners currentItem;

	public static bool FAKE_BANNER = false;
	public static bool CAN_SHOW_BANNER = true;

	//items
	public List<AdmobBanner> items;

	#endregion 

	#region  GENERAL

	public override void Setup(){

		AdmobStaticController.Setup ();

		//call base setup
		base.Setup();

	}
	#endregion

	#region  REWARDS ADMOB BANNERS


	public void ExecuteAction(App.AdmobBanners itemID){
		
		//set current banner
		currentItem = itemID;

		//get current item
		AdmobBanner item = GetItemByID( itemID );

		string platformID = item.androidID; 

		//compile plataform
		#if UNITY_IOS 
		platformID = item.iosID;
		#endif
		
		#if UNITY_ANDROID
		platformID = item.androidID;
		#endif

		if( FAKE_BANNER){
			//print
			AppControllerBase.Print("show banner "+item.id);
		}else{
			if (CAN_SHOW_BANNER && item.type != AdmobBanner.AdmobBannerType.INTERSTITIAL)
			{
				CAN_SHOW_BANNER = false;

				//check type bottom
				if (item.type == AdmobBanner.AdmobBannerType.BANNER_BOTTOM) {
					AdmobStaticController.ShowBottom(platformID);
				}
				
				//check type top
				else if (item.type == AdmobBanner.AdmobBannerType.BANNER_TOP) {
					AdmobStaticController.ShowTop(platformID);
				}
			}
			
			//check type interstitial
			if (item.type == AdmobBanner.AdmobBannerType.INTERSTITIAL) {

				//the interstitial destroys the banner, so a banner can show again
				CAN_SHOW_BANNER = true;

				AdmobStaticController.ShowInterstitial(platformID);
			}
			
		}

	}

	public void DestroyAll(){

		CAN_SHOW_BANNER = true;

		AdmobStaticController.DestroyAll();

	}

	public AdmobBanner GetItemByID(App.AdmobBanners itemID){
		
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

	public AdmobBanner GetCurrentItem(){
		
		//return item
		return GetItemByID( currentItem );
	}

	#endregion
}
