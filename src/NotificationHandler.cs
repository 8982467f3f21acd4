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
	}
		
	public static void DisableNotification()
	{
	}
	
	public static void EnableNotification()
	{
		
		// StartTime must be stored in a format DateTime.Parse can read, or this throws.
		double diffrenece = ((System.DateTime.Now) - DateTime.Parse(PlayerPrefs.GetString("StartTime"))).TotalSeconds;
		
		TimeSpan s =  DataHadler.Delay - TimeSpan.FromSeconds(diffrenece);
		
		// A delay that has already passed gives a 3 second reminder instead of a negative one.
		if(s < new TimeSpan(0,0,0,0))
		{
			Notification("Hey there, Your daily Bonus is ready to claim. Break the crate!!!!",0,0,3);
		}
		else
		{
			// Only the Hours part of the span is passed on, not the whole days, so a delay over 24
			// hours loses its days.
			Notification("Hey there, Your daily Bonus is ready to claim. Break the crate!!!!",s.Hours,s.Minutes,s.Seconds);
		}
	}
}
