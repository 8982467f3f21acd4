// Stand-in for the phone's local notification service (outside this project): it keeps what is
// scheduled, the text and the wait, and drops it all when cancelled. Nothing is shown.
using System;
using System.Collections.Generic;

public static class LocalNotification
{
	/// <summary>The reminders scheduled and not cancelled.</summary>
	public static readonly List<KeyValuePair<string, TimeSpan>> Scheduled = new List<KeyValuePair<string, TimeSpan>>();

	public static void Schedule(string text, TimeSpan wait)
	{
		Scheduled.Add(new KeyValuePair<string, TimeSpan>(text, wait));
	}

	public static void CancelAll()
	{
		Scheduled.Clear();
	}
}
