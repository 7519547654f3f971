// Stand-in for the game's ad layer (AdsManager and the UnityEngine.Advertisements package), which
// is not rebuilt: it shows no ad. It keeps whether the banner and the native ad are up and counts
// the interstitials asked for, so that a caller's effect can be seen.
public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public bool bannerShown;
	public bool nativeShown;
	public int interstitialsAsked;

	public void ShowBannerAtTop() => bannerShown = true;

	public void HideBanner() => bannerShown = false;

	public void nativeadd() => nativeShown = true;

	public void nativeadddestroy() => nativeShown = false;

	public void ShowInterstitial() => interstitialsAsked++;

	public void ShowHeyzapAdmobUnityStartapp() => interstitialsAsked++;
}

// playUI imports this namespace and calls nothing in it.
namespace UnityEngine.Advertisements
{
}
