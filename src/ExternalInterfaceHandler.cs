using UnityEngine;

/// <summary>
/// Shape of a request's receiver: the request, its id and the status the services answered.
/// </summary>
public delegate void ExternalRequestReceiver(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

/// <summary>
/// Hands the game's requests to the phone's services and passes their answer to the receiver, if
/// one was given.
/// </summary>
public class ExternalInterfaceHandler
{
	static ExternalInterfaceHandler msInstance = new ExternalInterfaceHandler();
	
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public eEXTERNAL_Build_Type BuildType;
	
	public static ExternalInterfaceHandler Instance
	{
		get{ return msInstance;}
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE pReqType)
	{
		SendRequest(pReqType, "", null);
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE pReqType, string pstrId)
	{
		SendRequest(pReqType, pstrId, null);
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE pReqType, string pstrId, ExternalRequestReceiver pReceiver)
	{
		string strStatus = PhoneServices.Request(pReqType.ToString(), pstrId);
		if(pReceiver != null)
		{
			pReceiver(pReqType, pstrId, strStatus);
		}
	}
}
