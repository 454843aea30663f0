// Stand-in for the Unity engine's UI, events and event system (namespaces UnityEngine.UI,
// UnityEngine.Events, UnityEngine.EventSystems), which can't be had here: no input device and
// nothing drawn, only the members that src/ calls; a host raises the events itself.
using System.Collections.Generic;

using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction listeners;

		public void AddListener(UnityAction call){
			listeners += call;
		}

		public void RemoveAllListeners(){
			listeners = null;
		}

		public void Invoke(){
			if (listeners != null) {
				listeners();
			}
		}
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> listeners;

		public void AddListener(UnityAction<T0> call){
			listeners += call;
		}

		public void RemoveAllListeners(){
			listeners = null;
		}

		public void Invoke(T0 arg0){
			if (listeners != null) {
				listeners(arg0);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Toggle : Behaviour
	{
		bool on;

		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		/// <summary>
		/// A new value is handed to the listeners, as a click does.
		/// </summary>
		public bool isOn {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public enum EventTriggerType
	{
		PointerDown,
		Drag
	}

	public class EventTrigger : MonoBehaviour
	{
		public class Entry
		{
			public EventTriggerType eventID;
			public UnityEvent<BaseEventData> callback = new UnityEvent<BaseEventData>();
		}

		public List<Entry> triggers = new List<Entry>();

		public void OnPointerDown(BaseEventData eventData){
			Execute(EventTriggerType.PointerDown, eventData);
		}

		public void OnDrag(BaseEventData eventData){
			Execute(EventTriggerType.Drag, eventData);
		}

		//invoke the entries of that event
		void Execute(EventTriggerType id, BaseEventData eventData){
			foreach (Entry entry in triggers) {
				if (entry.eventID == id) {
					entry.callback.Invoke(eventData);
				}
			}
		}
	}
}
