/*
 * Enums used with the external interface handler: how ads are spaced out (by time delay or by
 * counter), the build type that MenuMainScreen reads to show or hide buttons, whether full-screen
 * background ads are active, and every kind of request screens pass to SendRequest. Those requests
 * cover initialization, in-app purchases, banner, full-screen and video ads, scores, achievements,
 * sharing, analytics and quitting.
 */
using UnityEngine;

public enum eADS_DISPLAY_INTERVAL_TYPE
{
	TimeDelay = 0,
	Counter
}

public enum eEXTERNAL_Build_Type
{
	Free = 0,
   	Premium,
    Custom
};

public enum eEXTERNAL_BackGround_FullAds
{
	Activate = 0,
    Deactivate
};

public enum eEXTERNAL_REQ_TYPE
{
	Initialize = 0,
	GetInAppData,
	InAppConsumable,
	InAppNonConsumable,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Show_FullScreen_Ads,
	Hide_FullScreen_Ads,	
	Hide_Banner_Ads,
	Show_Video_Ads,	
	
	Send_Score,
	Send_Achievement,
	Send_Flurry,
	Show_Score,
	Show_Achievement,
	RateApplication,
	ShowPopup,
	LikeOnFacebook,
	ShareOnTwitter,
	MoreGames,
	ApplicationQuit,
	ShareScreen,
	StartLoadingScreen,
	StopLoadingScreen,
	GoogleAnalyticsScreen,
	GoogleAnalyticsEvent,	
	ShareScore,	
	sendLiveTileNotify
};
