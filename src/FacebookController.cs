/*
 * Defines a Facebook reward item keyed by App.FacebookRewards, with completion and error event
 * names, and a controller that keeps a list of them.
 */
using System;

using UnityEngine;

using System.Collections.Generic;

[Serializable]
public class FacebookReward {

	#region  EVENTS

	public static string ACTION_COMPLETE 	= "FacebookReward.ACTION_COMPLETE";

	public static string ACTION_ERROR 		= "FacebookReward.ACTION_ERROR";

	#endregion

	[HideInInspector]
	public string name;

	public App.FacebookRewards id;

}

public class FacebookController : Controller
{

	//items
	public List<FacebookReward> items;

}
