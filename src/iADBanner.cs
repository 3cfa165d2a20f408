using UnityEngine;


/// <summary>
/// placement of the ad banner on the screen
/// </summary>
public enum AdMobAdPlacement
{
	/// <summary>
	/// Fixed anchor points for the banner, seven positions in all.
	/// </summary>
	TopLeft,
	TopCenter,
	TopRight,
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight
}


/// <summary>
/// human readable values for the ad sizes
/// </summary>
public enum AdMobAndroidAd
{
	/// <summary>
	/// Sizes are named by pixel width and height; smartBanner adapts to the screen.
	/// </summary>
	phone320x50,
	tablet300x250,
	tablet468x60,
	tablet728x90,
	smartBanner
}
