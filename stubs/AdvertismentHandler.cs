// Stand-in for the ad service that the game shows its ads through: it only remembers whether it
// was set up and whether an ad shows. No network, no ad.
public static class AdvertismentHandler
{
    public static bool initialized, showing;

    public static void Init() => initialized = true;

    public static void ShowAds() => showing = true;

    public static void HideAds() => showing = false;
}
