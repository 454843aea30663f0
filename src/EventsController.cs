using System;

using System.Collections.Generic;

/// <summary>
/// More than one function may listen to one event.
/// </summary>
[Serializable]
public class EventsController : Controller
{

	#region VARS

	Dictionary<string, List<AppBase.Function>> events;

	#endregion

	public override void Setup(){

		//no events yet
		events = new Dictionary<string, List<AppBase.Function>>();

		//call base setup
		base.Setup();

	}

	#region EVENTS

	public void RegisterEvent(string eventID, AppBase.Function func){

		//check if event is new
		if (!events.ContainsKey (eventID)) {

			events[eventID] = new List<AppBase.Function>();

		}

		//add function
		events[eventID].Add (func);

	}

	/// <summary>
	/// An event nobody listens to does nothing.
	/// </summary>
	public void SendEvent(string eventID, object param = null){

		List<AppBase.Function> functions;

		//check if someone listens
		if (!events.TryGetValue (eventID, out functions)) {

			return;

		}

		//loop all functions
		for (int i = 0; i < functions.Count; i++) {

			//call function
			functions[i] (param);

		}

	}

	#endregion
}
