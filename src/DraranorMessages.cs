using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The notifications that the messages screen lists.
/// </summary>
public static class DraranorMessages
{
	public class Notification
	{
		public string id;
		public string title;
		public string sub;
		public Icon icon = new Icon();
		public bool persist;
		public Action onTap;
	}

	public class Icon
	{
		public string url;
		public Color color = Color.white;
	}

	public static readonly List<Notification> notifications = new List<Notification>();

	/// <summary>
	/// A notification with the same id is replaced in its place.
	/// </summary>
	public static void AddNotification(Notification notification)
	{
		int index = notifications.FindIndex(n => n.id == notification.id);
		if (index >= 0)
		{
			notifications[index] = notification;
		}
		else
		{
			notifications.Add(notification);
		}
	}
}
