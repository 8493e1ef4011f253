// Stand-in for the ConsoliAds ad mediation SDK, an ad service that is not rebuilt: no ad is shown.

/// <summary>
/// Ad calls that the game makes; an interstitial counts as shown while an ad is loaded.
/// </summary>
public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	/// <summary>
	/// The stand-in has an ad loaded unless a test clears this.
	/// </summary>
	public bool adLoaded = true;

	public void HideBanner () { }

	public void ShowSequence (int index) { }

	public bool ShowAdmobInterstitial () => adLoaded;
}
