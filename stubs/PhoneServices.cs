// Stand-in for the phone's services (ads, in-app store, leaderboard, quit), not the services: it
// logs each request and answers it. The store answers every purchase unpaid ("false"); only a
// test's own call sets Paid.
using UnityEngine;

public static class PhoneServices
{
	public static bool Paid;

	public static string Request(string pstrType, string pstrId)
	{
		Debug.Log("Services: " + pstrType + " " + pstrId);
		if(pstrType == "ApplicationQuit")
		{
			Application.Quit();
		}
		return pstrType.StartsWith("InApp") && !Paid ? "false" : "true";
	}
}
