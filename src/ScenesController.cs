/*
 * Names the scene show and dispose events; the controller keeps a list of Scene items.
 */
using System;

using System.Collections.Generic;

[Serializable]
public class Scene {

	#region  EVENTS

	public static string SHOW 		= "Scene.SHOW";

	public static string DISPOSED 	= "Scene.DISPOSED";

	#endregion

}

public class ScenesController : Controller
{

	//items
	public List<Scene> items;

}
