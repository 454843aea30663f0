using System;

using UnityEngine;
using UnityEngine.UI;


using GoogleMobileAds.Api;

/// <summary>
/// Holds at most one banner and one interstitial at a time.
/// </summary>
public class AdmobStaticController
{
	
	#region  VARS
	static private GoogleMobileAds.Api.InterstitialAd interstitial;
	static private GoogleMobileAds.Api.BannerView bannerView;
	#endregion 

	#region  SETUP
	
	public static void Setup()
	{

	}
	
	#endregion

	#region SHOW ADMOB BANNERS


	/// <summary>
	/// Destroys any earlier banner or interstitial first, so only one ad is held.
	/// </summary>
	public static void ShowTop(string id){
		
		//destroy last
		DestroyAll();
		
		//create banner
		bannerView = new BannerView( id  , AdSize.Banner, AdPosition.Top );
		
		//create add request
		AdRequest request = new AdRequest.Builder().Build();
		
		//load add
		bannerView.LoadAd(request);

	}

	public static void ShowBottom(string id){
		
		//destroy last
		DestroyAll();
		
		//create banner
		bannerView = new BannerView( id  , AdSize.SmartBanner, AdPosition.Bottom );
		
		//create add request
		AdRequest request = new AdRequest.Builder().Build();

		//load add
		bannerView.LoadAd(request);
		
	}

	/// <summary>
	/// Also shows from OnAdLoaded, since the ad is usually not loaded yet when Show runs right
	/// after LoadAd.
	/// </summary>
	public static void ShowInterstitial(string id){
		
		//destroy last
		DestroyAll();

		//create banner
		interstitial = new GoogleMobileAds.Api.InterstitialAd( id );


		//create add request
		AdRequest request =  new AdRequest.Builder().Build();


		//register on request load
		interstitial.OnAdLoaded += _ShowInterstitial;


		//load add
		interstitial.LoadAd(request);

		//show banner
		interstitial.Show();
		
	}

	static void OnError(object sender, EventArgs args){
		MonoBehaviour.print (args);
	}


	public static void DestroyAll(){

		if (bannerView != null) {

			bannerView.Destroy();

			bannerView = null;

		}

		if (interstitial != null) {

			interstitial.Destroy();

			interstitial = null;

		}

	}

	/// <summary>
	/// Guards against an ad destroyed or not loaded before the load callback fires.
	/// </summary>
	public static void _ShowInterstitial(object sender, EventArgs args){

		if (interstitial != null && interstitial.IsLoaded()) {

			//show banner
			interstitial.Show();

		} 
	}



	#endregion


}
