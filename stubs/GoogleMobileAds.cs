// Stand-in for the AdMob SDK (namespace GoogleMobileAds.Api), which can't be had here: no network
// and no ad service. LoadAd loads a blank ad at once, and each call logs what a device would show.
using System;

using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner,
		SmartBanner
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build(){
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		string adUnitId;
		AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position){
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request){
			Debug.Log("banner " + adUnitId + " at " + position);
		}

		public void Destroy(){
			Debug.Log("destroy banner " + adUnitId);
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		bool shown;

		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId){
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request){

			loaded = true;

			//tell the listeners
			if (OnAdLoaded != null) {
				OnAdLoaded(this, EventArgs.Empty);
			}

		}

		public bool IsLoaded(){
			return loaded;
		}

		/// <summary>
		/// A loaded ad shows once.
		/// </summary>
		public void Show(){

			if (loaded && !shown) {
				shown = true;
				Debug.Log("interstitial " + adUnitId);
			}

		}

		public void Destroy(){
			Debug.Log("destroy interstitial " + adUnitId);
		}
	}
}
