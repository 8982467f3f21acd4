/*
 * Local notifications are scheduled with a delay given in hours, minutes and seconds, and an
 * on/off status is stored in PlayerPrefs. EnableNotification schedules the daily-bonus reminder
 * for the time still left on DataHadler.Delay.
 */
using UnityEngine;
using System;

public class NotificationHandler 
{
	public static int NotificationStaus
	{
		get{return PlayerPrefs.GetInt("NotificationStaus");}
		set{PlayerPrefs.SetInt("NotificationStaus",value);}
	}
	
	public static void Notification(String str,float hours,float min,float sec)
	{
		LocalNotification.Schedule(str, TimeSpan.FromSeconds(hours * 3600 + min * 60 + sec));
	}
		
	public static void DisableNotification()
	{
		LocalNotification.CancelAll();
	}
	
	public static void EnableNotification()
	{
		
		// This is the number of seconds since the time saved under "StartTime".
		double diffrenece = ((System.DateTime.Now) - DateTime.Parse(PlayerPrefs.GetString("StartTime"))).TotalSeconds;
		
		// The remaining wait is the delay minus the elapsed time. For example, a 24-hour delay
		// with 20 hours elapsed leaves 4 hours, and a negative result schedules the reminder 3
		// seconds from now.
		TimeSpan s =  DataHadler.Delay - TimeSpan.FromSeconds(diffrenece);
		
		if(s < new TimeSpan(0,0,0,0))
		{
			Notification("Hey there, Your daily Bonus is ready to claim. Break the crate!!!!",0,0,3);
		}
		else
		{
			// The whole hours, days included, then the minutes and seconds left over.
			Notification("Hey there, Your daily Bonus is ready to claim. Break the crate!!!!",(int)s.TotalHours,s.Minutes,s.Seconds);
		}
	}
}
