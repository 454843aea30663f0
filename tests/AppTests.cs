/*
 * Drives the app through Launch.Start and checks the outcome through the AppBase controllers,
 * Settings.Instance and PlayerPrefs. PlayerPrefs is a static in-memory dictionary, so a value
 * saved by one start is read by a later start in the same process, and the save tests depend on
 * that. GameObjects also stay in the static scene list across starts, so name lookups reach the
 * newest ones.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

using Xunit;

/// <summary>
/// The start, the event bus, music and sound, and the save data.
/// </summary>
public class AppTests
{

	#region START

	[Fact]
	public void StartBuildsEveryControllerWithItsItemsHidesRootAndSaves(){

		// Removes any profile left by earlier tests, so the later check sees only what this start
		// saved.
		PlayerPrefs.DeleteKey ("example_savedata");

		AppControllerBase controller = Launch.Start<AppControllerBase> ();
		Settings settings = Settings.Instance;

		//items from settings
		Assert.Same (settings.BankItems, AppBase.bankController.items);
		// Assert.Same checks reference identity, so each controller must hold the Settings list
		// itself and not a copy.
		Assert.Same (settings.AdmobBanners, AppBase.admobController.items);
		Assert.Same (settings.NotificationsItems, AppBase.notificationsController.items);
		Assert.Same (settings.VideoRewards, AppBase.videoRewardsController.items);
		Assert.Same (settings.FacebookRewards, AppBase.facebookController.items);
		Assert.Same (controller.app.EventsData, AppBase.eventsController);
		Assert.NotNull (AppBase.scenesController.items);

		//sounds from RootSounds, music by name
		Assert.Equal (new[] { "music", "click" }, AppBase.soundsController.items.Select (s => s.name));
		// CreateSounds marks a sound as music when its name contains "music", so music is true and
		// click is false.
		Assert.Equal (new[] { true, false }, AppBase.soundsController.items.Select (s => s.music));

		//root's children hidden
		Assert.False (AppBase.Root.transform.GetChild (0).gameObject.activeSelf);

		//profile saved
		Assert.Contains ("\"music\":true", PlayerPrefs.GetString ("example_savedata"));

	}

	#endregion

	#region EVENTS

	[Fact]
	public void EventsReachEveryListenerAndTheAppsHooks(){

		Recorder controller = Launch.Start<Recorder> ();

		//two listeners of one event
		List<object> calls = new List<object> ();
		// Both listeners go into one list that SendEvent walks in order, so the calls appear in
		// registration order.
		controller.RegisterEvent ("Test.EVENT", calls.Add);
		controller.RegisterEvent ("Test.EVENT", p => calls.Add ("second " + p));
		controller.SendEvent ("Test.EVENT", 7);
		// No listener is registered for this id, so SendEvent returns early and 8 is never
		// recorded.
		controller.SendEvent ("Test.NOBODY", 8);
		Assert.Equal (new object[] { 7, "second 7" }, calls);

		//each hook receives its event
		Dictionary<string, string> hooks = new Dictionary<string, string> {
			{ AppBase.CLICK, "OnClick" },
			{ Scene.SHOW, "OnSceneShow" },
			{ Scene.DISPOSED, "OnSceneDisposed" },
			{ VideoReward.COMPLETE, "OnVideoReward" },
			{ VideoReward.ERROR, "OnVideoRewardError" },
			{ FacebookReward.ACTION_COMPLETE, "OnFacebookActionCompleted" },
			{ FacebookReward.ACTION_ERROR, "OnFacebookActionError" },
			{ BankItem.BOUGHT, "OnBankItemBought" },
		};
		foreach (KeyValuePair<string, string> hook in hooks) {
			// Each id is also sent as the parameter, so the recorded value shows which event
			// reached which hook.
			controller.SendEvent (hook.Key, hook.Key);
		}
		foreach (KeyValuePair<string, string> hook in hooks) {
			Assert.Equal (hook.Key, controller.received[hook.Value]);
		}

	}

	#endregion

	#region MUSIC AND SOUND

	[Theory]
	[InlineData ("App.SET_MUSIC", "music", "click")]
	[InlineData ("App.SET_SOUND", "click", "music")]
	public void SwitchMutesItsSoundsAndSavesTheFlag(string eventID, string switched, string other){

		AppControllerBase controller = Launch.Start<AppControllerBase> (s => s.clearData = true);
		Func<bool> status = () => eventID == AppBase.SET_MUSIC ? AppBase.myProfile.GetMusicStatus () : AppBase.myProfile.GetSoundStatus ();
		// GameObject.Find scans newest first, so after a restart it returns the objects of the
		// latest start.
		Func<string, bool> muted = name => GameObject.Find (name).GetComponent<AudioSource> ().mute;

		//mute
		controller.SendEvent (eventID, true);
		Assert.True (muted (switched));
		Assert.False (muted (other));
		// Muting by event turns the profile flag off, and unmuting below turns it back on.
		Assert.False (status ());

		//unmute
		controller.SendEvent (eventID, false);
		Assert.False (muted (switched));
		Assert.True (status ());

		//a second start reads the saved flag
		controller.SendEvent (eventID, true);
		// Restarting without clearData after muting must read the saved flag back as off.
		Launch.Start<AppControllerBase> ();
		Assert.False (status ());

	}

	#endregion

	#region SAVE DATA

	[Fact]
	public void StoredValuesWinOnLoadAndClearingKeepsTheDefaults(){

		//store music off
		Launch.Start<AppControllerBase> (s => s.clearData = true);
		AppBase.myProfile.SetMusicStatus (false);
		AppBase.myProfile.Save ();

		//stored value wins, the other keeps its default
		Launch.Start<AppControllerBase> ();
		Assert.False (AppBase.myProfile.GetMusicStatus ());
		Assert.True (AppBase.myProfile.GetSoundStatus ());

		//clearing leaves the defaults
		Launch.Start<AppControllerBase> (s => s.clearData = true);
		// Starting again with clearData brings music back to on even though off was saved.
		Assert.True (AppBase.myProfile.GetMusicStatus ());

		//update event
		bool updated = false;
		// The listener is registered after the start, so it sees the UpdateEvent call below.
		AppBase.eventsController.RegisterEvent (ProfileBase.UPDATE, p => updated = true);
		AppBase.myProfile.UpdateEvent ();
		Assert.True (updated);

	}

	#endregion
}
