using System;

using UnityEngine;
using UnityEngine.iOS;

using System.Collections.Generic;

[Serializable]
public class Notification {

	[HideInInspector]
	public string name;

	public App.Notifications id;

	public string message = string.Empty;

	//seconds from now
	public float delay;

}

public class NotificationsController : Controller
{

	//items
	public List<Notification> items;

	#region NOTIFICATIONS

	/// <summary>
	/// Cancels the earlier ones first, so each item is scheduled once.
	/// </summary>
	public void SendAllNotifications(){

		//cancel last
		NotificationServices.CancelAllLocalNotifications ();

		//loop all items
		for (int i = 0; i < items.Count; i++) {

			//create notification
			LocalNotification notification = new LocalNotification ();

			//fire after delay
			notification.fireDate = DateTime.Now.AddSeconds (items[i].delay);

			//set message
			notification.alertBody = items[i].message;

			//schedule
			NotificationServices.ScheduleLocalNotification (notification);

		}

	}

	#endregion
}
