// Stand-in for the ad services, which are not rebuilt: every call prints one line naming the ad.
using System;
using System.Runtime.CompilerServices;

public static class AdsScript
{
	static void Ad([CallerMemberName] string ad = "") => Console.WriteLine("Ad: " + ad);
	public static void ShowBottomRightNativeAd() => Ad();
	public static void RemoveBottomRightNativeAd() => Ad();
	public static void ShowTopRightBanner() => Ad();
	public static void RemoveTopRightBanner() => Ad();
	public static void ShowCenterNativeAd() => Ad();
	public static void RemoveCenterNativeAd() => Ad();
	public static void ShowStartApp() => Ad();
	public static void ShowAdmob() => Ad();
}
