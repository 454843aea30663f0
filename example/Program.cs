using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Does the engine's part and no more: builds the scene that the framework looks up, fills
/// Settings as the inspector would, sends Start and runs a few frames.
/// </summary>
public class Program
{

	#region START

	public static void Main(string[] args){

		//build scene with the external data url
		AppControllerBase controller = BuildScene<AppControllerBase> (args.Length > 0 ? args[0] : string.Empty);

		//start app
		Run (controller);

	}

	public static void Run(AppControllerBase controller){

		//start, as the engine does
		controller.gameObject.SendMessage ("Start");

		//run frames so what started at start finishes
		for (int i = 0; i < 10; i++) {

			MonoBehaviour.RunFrame (0.1f);

		}

	}

	#endregion

	#region SCENE

	/// <summary>
	/// Root with one child, RootSounds with music and click, and the object with Settings and the
	/// app's controller.
	/// </summary>
	public static T BuildScene<T>(string externalDataURL) where T : AppControllerBase, new(){

		//root with one child
		GameObject root = new GameObject ("Root");
		new GameObject ("Menu").transform.SetParent (root.transform, false);

		//sounds
		GameObject rootSounds = new GameObject ("RootSounds");
		foreach (string soundName in new string[] { "music", "click" }) {

			GameObject sound = new GameObject (soundName);
			sound.AddComponent<AudioSource> ();
			sound.transform.SetParent (rootSounds.transform, false);

		}

		//settings, as the inspector fills them
		GameObject main = new GameObject ("Main");
		Settings settings = main.AddComponent<Settings> ();
		settings.music = true;
		settings.sound = true;
		settings.externalDataURL = externalDataURL;
		settings.BankItems = new List<BankItem> { new BankItem { id = App.BankItems.COINS_100, price = 0.99f, androidID = "coins_100" } };
		settings.AdmobBanners = new List<AdmobBanner> { new AdmobBanner { id = App.AdmobBanners.MAIN_BANNER, type = AdmobBanner.AdmobBannerType.BANNER_BOTTOM, androidID = "main_banner" } };
		settings.NotificationsItems = new List<Notification> { new Notification { id = App.Notifications.COME_BACK, message = "Come back and play!", delay = 86400 } };
		settings.VideoRewards = new List<VideoReward> { new VideoReward { id = App.VideoRewards.EXTRA_LIFE } };
		settings.FacebookRewards = new List<FacebookReward> { new FacebookReward { id = App.FacebookRewards.LIKE } };

		//app controller with its app
		T controller = main.AddComponent<T> ();
		controller.app = new App ();
		controller.app.AppID = "example";

		return controller;
	}

	#endregion
}
