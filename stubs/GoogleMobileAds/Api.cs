// Stand-in for the Google Mobile Ads plug-in's types that the ad interfaces name. The ad service is
// not rebuilt: these carry nothing, and nothing in the game calls the loader interfaces.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
