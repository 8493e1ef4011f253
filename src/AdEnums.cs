/// <summary>
/// Integer-backed enums for ad zone types, ad networks, analytics, banner sizes and store
/// platforms. Their values are fixed but not consecutive, so an integer cast must use one of the
/// listed numbers.
/// </summary>
public enum ADCVideoZoneType {
	None = 0,
	Interstitial = 1,
	V4VC = 2,
}

public enum AdNetwork {
	/// <summary>
	/// EMPTY is the only negative value in these enums.
	/// </summary>
	EMPTY = -1,
	ADMOBINTERSTITIAL = 0,
	LEADBOLTINTERSTITIAL = 2,
	CHARTBOOST = 5,
	CHARTBOOSTMOREAPPS = 6,
	HEYZAP = 7,
	REVMOB = 8,
	ADCOLONY = 9,
	UNITYADS = 10,
	REVMOBVIDEO = 11,
	SUPERSONICINTERSTITIAL = 12,
	OGURY = 13,
	SUPERSONICOFFERWALL = 14,
	SUPERSONIREWARDEDVIDEO = 15,
	APPLOVININTERSTITIAL = 18,
}

public enum Analytics {
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17,
}

public enum BannerSize {
	Banner = 0,
	MediumRectangle = 1,
	IABBanner = 2,
	Leaderboard = 3,
	SmartBanner = 4,
}

public enum Platform {
	Google = 41,
	Apple = 42,
	Amazon = 43,
}
