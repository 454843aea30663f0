using System;

using UnityEngine;

/// <summary>
/// The game's app: the ids of its items and its sounds.
/// </summary>
[Serializable]
public class App : AppBase
{

	#region  IDS

	public enum AdmobBanners{
		MAIN_BANNER,
		GAME_BANNER,
		INTERSTITIAL
	}

	public enum BankItems{
		COINS_100,
		COINS_500,
		NO_ADS
	}

	public enum VideoRewards{
		EXTRA_LIFE,
		EXTRA_COINS
	}

	public enum FacebookRewards{
		LIKE,
		SHARE
	}

	public enum Notifications{
		COME_BACK,
		DAILY_BONUS
	}

	#endregion

	public App(){

		//set shared access point
		Instance = this;

	}

	#region CREATION

	/// <summary>
	/// One sound for each child of RootSounds; music where its name contains "music".
	/// </summary>
	public override void CreateSounds(){

		//loop all children
		for (int i = 0; i < RootSounds.transform.childCount; i++) {

			//get child
			GameObject child = RootSounds.transform.GetChild (i).gameObject;

			//add sound
			SoundsData.Add( new Sound { name = child.name, source = child, music = child.name.IndexOf("music") > -1 } );

		}

	}

	#endregion
}
