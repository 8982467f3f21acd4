// Stand-in for the phone's ads, purchase and analytics bridge (native code outside this project). Ad
// and analytics requests are only recorded; a purchase is answered unpaid ("false"), so nothing is ever
// bought through it.
using System.Collections.Generic;

public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Bottom_Ads,
	GoogleAnalyticsEvent,
	InAppConsumable
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate
}

public class ExternalInterfaceHandler
{
	public delegate void ResponseCallBack(eEXTERNAL_REQ_TYPE type, string id, string status);

	static ExternalInterfaceHandler sInstance;

	/// <summary>Every request made, in order, as "type:id".</summary>
	public readonly List<string> Requests = new List<string>();

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new ExternalInterfaceHandler();
			return sInstance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string id, ResponseCallBack callBack)
	{
		Requests.Add(type + ":" + id);
		if (type == eEXTERNAL_REQ_TYPE.InAppConsumable && callBack != null)
			callBack(type, id, "false");
	}
}
