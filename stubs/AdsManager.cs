// Stand-in for the ad networks behind AdsManager: no ad is fetched or shown, each call prints the
// ad it stands for.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void HideBanner() => Console.WriteLine("[ad] banner hidden");
    public void ShowBannerAtTop() => Console.WriteLine("[ad] banner at top");
    public void ShowCustomBannerAtRight() => Console.WriteLine("[ad] banner at right");
    public void ShowHeyzappUnity() => Console.WriteLine("[ad] Heyzap interstitial");
    public void ShowUnityAddAndHeyzapp() => Console.WriteLine("[ad] Unity video and Heyzap interstitial");
    public void ShowInterstitial() => Console.WriteLine("[ad] interstitial");
}
