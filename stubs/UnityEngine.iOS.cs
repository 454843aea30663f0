// Stand-in for the device's local notification service (namespace UnityEngine.iOS), which can't
// be had here: it keeps and logs what is scheduled; nothing is ever shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.iOS
{
	public class LocalNotification
	{
		public DateTime fireDate;
		public string alertBody;
	}

	public static class NotificationServices
	{
		static List<LocalNotification> scheduled = new List<LocalNotification>();

		public static LocalNotification[] scheduledLocalNotifications { get { return scheduled.ToArray(); } }

		public static void ScheduleLocalNotification(LocalNotification notification){
			scheduled.Add(notification);
			Debug.Log("notification at " + notification.fireDate + ": " + notification.alertBody);
		}

		public static void CancelAllLocalNotifications(){
			scheduled.Clear();
		}
	}
}
