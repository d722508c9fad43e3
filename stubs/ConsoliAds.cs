// Stand-in for the ConsoliAds ad SDK: an ad is printed as `ad PLACE`, the banner is only a state,
// and the SDK's settings are plain fields.
using System;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();
    public string supportEmail = "support@example.com";
    public string moreFunURL = "https://example.com/more-games";
    public bool bannerShown;

    public void ShowAd(int place) => Console.WriteLine("ad " + place);
    public void ShowBanner() => bannerShown = true;
    public void HideBanner() => bannerShown = false;
    public string MoreFunURL() => moreFunURL;
}
