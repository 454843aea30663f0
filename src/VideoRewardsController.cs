/*
 * Defines a video reward item keyed by App.VideoRewards, with completion and error event names,
 * and a controller listing them.
 */
using System;

using UnityEngine;

using System.Collections.Generic;

[Serializable]
public class VideoReward {

	#region  EVENTS

	public static string COMPLETE 		= "VideoReward.COMPLETE";

	public static string ERROR 			= "VideoReward.ERROR";

	#endregion

	[HideInInspector]
	public string name;

	public App.VideoRewards id;

}

public class VideoRewardsController : Controller
{

	//items
	public List<VideoReward> items;

}
