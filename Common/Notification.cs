using System;
using System.Collections.Generic;

namespace DYMO.Common
{
	/// <summary>
	/// A named message with its sender and an optional user data object.
	/// </summary>
	public class Notification
	{
		public string Name { get; private set; }
		public object Sender { get; private set; }
		public object UserData { get; private set; }

		public Notification(string name, object sender, object userData)
		{
			Name = name;
			Sender = sender;
			UserData = userData;
		}
	}

	/// <summary>
	/// Delivers notifications synchronously to the observers registered for their name (and
	/// sender, where one is given). Every observer of one send gets the same notification object,
	/// so a flag one of them sets in UserData is seen by the sender afterwards.
	/// </summary>
	public class NotificationManager
	{
		private class Observer
		{
			public object Target;
			public Action<Notification> Handler;
			public string Name;
			public object Sender;
		}

		private static readonly NotificationManager _defaultManager = new NotificationManager();
		private readonly List<Observer> _observers = new List<Observer>();

		public static NotificationManager DefaultManager
		{
			get { return _defaultManager; }
		}

		/// <summary>
		/// Registers the handler for notifications of that name; a null sender means any sender.
		/// </summary>
		public void AddObserver(object observer, Action<Notification> handler, string name, object sender)
		{
			_observers.Add(new Observer { Target = observer, Handler = handler, Name = name, Sender = sender });
		}

		/// <summary>
		/// Removes every registration of the observer.
		/// </summary>
		public void RemoveObserver(object observer)
		{
			_observers.RemoveAll(o => ReferenceEquals(o.Target, observer));
		}

		public void SendNotification(string name, object sender)
		{
			SendNotification(name, sender, null);
		}

		public void SendNotification(string name, object sender, object userData)
		{
			Notification notification = new Notification(name, sender, userData);
			// A handler may add or remove observers, so the matching ones are taken first.
			foreach (Observer o in _observers.FindAll(o => o.Name == name && (o.Sender == null || ReferenceEquals(o.Sender, sender))))
				o.Handler(notification);
		}
	}
}
