/*
 * Tests the bank, ads, notifications, external banners data and settings validation through
 * Launch.Start, which builds the scene, lets the test edit Settings.Instance and then runs the
 * app. Results are read from the Recorder's received dictionary, which keeps the last parameter
 * per hook name, from console output captured by Launch.Log, or from the static controllers on
 * AppBase. Static switches such as FAKE_BUY and FAKE_BANNER are set and reset around a single
 * call, because this state is shared by every test and tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.iOS;

using Xunit;

/// <summary>
/// Bank, ads, notifications, external banners data and the settings' validation.
/// </summary>
public class ControllerTests
{

	#region BANK

	[Fact]
	public void BankBuysOnlyWithFakeBuy(){

		// The settings change runs before Program.Run, so the COINS_500 entry is already in the
		// bank list when the app starts; Add appends it after the entries the built scene holds.
		Recorder controller = Launch.Start<Recorder> (s => s.BankItems.Add (new BankItem { id = App.BankItems.COINS_500 }));
		BankController bank = AppBase.bankController;

		//without fake buy nothing is bought
		bank.BuyItem (App.BankItems.COINS_500);
		// Without FAKE_BUY, BuyItem must not reach the OnBankItemBought hook at all.
		Assert.False (controller.received.ContainsKey ("OnBankItemBought"));

		//with it the item is bought
		BankController.FAKE_BUY = true;
		bank.BuyItem (App.BankItems.COINS_500);
		// The flag is reset right after the call because it is static and would otherwise carry
		// into later tests.
		BankController.FAKE_BUY = false;
		Assert.True (controller.received.ContainsKey ("OnBankItemBought"));
		// The current item is the appended entry itself at index 1, the same object, not a copy.
		Assert.Same (Settings.Instance.BankItems[1], bank.GetCurrentItem ());

		// An id that has no entry in the bank list gives null rather than throwing.
		Assert.Null (bank.GetItemByID (App.BankItems.NO_ADS));

	}

	#endregion

	#region ADS

	[Fact]
	public void AdsShowOneBannerUntilDestroyAllOrAnInterstitialAndEachInterstitialOnce(){

		Launch.Start<AppControllerBase> (s => s.AdmobBanners = new List<AdmobBanner> {
			new AdmobBanner { id = App.AdmobBanners.MAIN_BANNER, type = AdmobBanner.AdmobBannerType.BANNER_BOTTOM, androidID = "bottom_id" },
			new AdmobBanner { id = App.AdmobBanners.GAME_BANNER, type = AdmobBanner.AdmobBannerType.BANNER_TOP, androidID = "top_id" },
			new AdmobBanner { id = App.AdmobBanners.INTERSTITIAL, type = AdmobBanner.AdmobBannerType.INTERSTITIAL, androidID = "interstitial_id" },
		});
		AdMobController ads = AppBase.admobController;
		// Starts from no ad shown, whatever startup did.
		ads.DestroyAll ();

		//bottom banner
		Assert.Contains ("banner bottom_id at Bottom", Launch.Log (() => ads.ExecuteAction (App.AdmobBanners.MAIN_BANNER)));
		Assert.Same (ads.items[0], ads.GetCurrentItem ());

		//one banner until destroy all
		Assert.Equal ("", Launch.Log (() => ads.ExecuteAction (App.AdmobBanners.GAME_BANNER)));
		ads.DestroyAll ();
		Assert.Contains ("banner top_id at Top", Launch.Log (() => ads.ExecuteAction (App.AdmobBanners.GAME_BANNER)));

		//interstitial shows once
		string log = Launch.Log (() => ads.ExecuteAction (App.AdmobBanners.INTERSTITIAL));
		// Exactly one line may equal the interstitial message, so showing it twice in one request
		// fails the test.
		Assert.Single (log.Split ('\n'), line => line.Trim () == "interstitial interstitial_id");

		//the interstitial took the banner down, so a banner shows again
		Assert.Contains ("banner bottom_id at Bottom", Launch.Log (() => ads.ExecuteAction (App.AdmobBanners.MAIN_BANNER)));

		//fake banner only prints
		AdMobController.FAKE_BANNER = true;
		log = Launch.Log (() => ads.ExecuteAction (App.AdmobBanners.MAIN_BANNER));
		AdMobController.FAKE_BANNER = false;
		// With FAKE_BANNER the whole output is one line naming the banner's id.
		Assert.Equal ("show banner MAIN_BANNER", log.Trim ());

	}

	#endregion

	#region NOTIFICATIONS

	[Fact]
	public void StartSchedulesOneNotificationPerItem(){

		Action<Settings> twoItems = s => s.NotificationsItems = new List<Notification> {
			new Notification { id = App.Notifications.COME_BACK, message = "come back", delay = 60 },
			new Notification { id = App.Notifications.DAILY_BONUS, message = "bonus", delay = 3600 },
		};

		//two starts
		Launch.Start<AppControllerBase> (twoItems);
		DateTime before = DateTime.Now;
		// before is taken between the two starts, so with delay 60 the first fire date must fall
		// between before plus 60 s and now plus 60 s, a window only the second start can produce.
		Launch.Start<AppControllerBase> (twoItems);

		//two, each its delay from now
		LocalNotification[] scheduled = NotificationServices.scheduledLocalNotifications;
		// Exactly two notifications, in list order: the first start's pair must not remain
		// alongside the second's.
		Assert.Equal (new[] { "come back", "bonus" }, scheduled.Select (n => n.alertBody));
		Assert.InRange (scheduled[0].fireDate, before.AddSeconds (60), DateTime.Now.AddSeconds (60));
		Assert.InRange (scheduled[1].fireDate, before.AddSeconds (3600), DateTime.Now.AddSeconds (3600));

	}

	#endregion

	#region EXTERNAL BANNERS DATA

	[Fact]
	public void ExternalDataArrivesWithDataLoadedOrDataError(){

		// A fresh temp folder keeps the file apart from other runs, and new Uri turns its path
		// into a file URI for the loader.
		string file = Path.Combine (Directory.CreateTempSubdirectory ().FullName, "banners.json");
		File.WriteAllText (file, "{\"banners\":[]}");

		//loaded
		Recorder controller = Launch.Start<Recorder> (null, new Uri (file).AbsoluteUri);
		// The loaded hook receives the EBannersData object, and its text is the file's raw
		// content.
		EBannersData data = (EBannersData)controller.received["OnEBannersDataLoaded"];
		Assert.Equal ("{\"banners\":[]}", data.text);
		Assert.Same (controller.app.EBannersData, data);
		Assert.Same (AppBase.eBannersController.ebannersData, data);

		//missing file
		controller = Launch.Start<Recorder> (null, new Uri (file + ".missing").AbsoluteUri);
		// A URL to a file that does not exist reaches only the error hook.
		Assert.True (controller.received.ContainsKey ("OnEBannersDataError"));
		Assert.False (controller.received.ContainsKey ("OnEBannersDataLoaded"));

	}

	#endregion

	#region SETTINGS

	[Fact]
	public void OnValidateNamesEachItemAfterItsId(){

		// OnValidate is sent to the built scene without Program.Run, so the names come from
		// validation alone.
		Program.BuildScene<AppControllerBase> ("").gameObject.SendMessage ("OnValidate");
		Settings settings = Settings.Instance;

		// Each item's name becomes the text of its id constant, for example COINS_100.
		Assert.Equal ("COINS_100", settings.BankItems[0].name);
		Assert.Equal ("MAIN_BANNER", settings.AdmobBanners[0].name);
		Assert.Equal ("COME_BACK", settings.NotificationsItems[0].name);
		Assert.Equal ("EXTRA_LIFE", settings.VideoRewards[0].name);
		Assert.Equal ("LIKE", settings.FacebookRewards[0].name);

	}

	#endregion
}
