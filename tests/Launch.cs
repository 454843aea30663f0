using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;

using Xunit;

// The framework holds static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app as the example does, after the test's changes to Settings.
/// </summary>
static class Launch
{

	public static T Start<T>(Action<Settings> settle = null, string externalDataURL = "") where T : AppControllerBase, new(){

		//build the example's scene
		T controller = Program.BuildScene<T> (externalDataURL);

		//change settings
		if (settle != null) {
			settle (Settings.Instance);
		}

		//start as the example does
		Program.Run (controller);

		return controller;
	}

	/// <summary>
	/// What the app logs while the action runs.
	/// </summary>
	public static string Log(Action action){

		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();

		Console.SetOut (log);
		action ();
		Console.SetOut (console);

		return log.ToString ();
	}

	public static GameObject Child(GameObject parent, string name){

		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform, false);

		return child;
	}

}

/// <summary>
/// An app controller that keeps what each hook received.
/// </summary>
class Recorder : AppControllerBase
{

	public Dictionary<string, object> received = new Dictionary<string, object> ();

	void Record(object param, [CallerMemberName] string hook = null){
		received[hook] = param;
	}

	public override void OnClick(object param){ Record (param); }
	public override void OnSceneShow(object param){ Record (param); }
	public override void OnSceneDisposed(object param){ Record (param); }
	public override void OnVideoReward(object param){ Record (param); }
	public override void OnVideoRewardError(object param){ Record (param); }
	public override void OnFacebookActionCompleted(object param){ Record (param); }
	public override void OnFacebookActionError(object param){ Record (param); }
	public override void OnBankItemBought(object param){ Record (param); }
	public override void OnEBannersDataLoaded(object param){ Record (param); }
	public override void OnEBannersDataError(object param){ Record (param); }

}
