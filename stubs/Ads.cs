// Stand-ins for the four ad SDKs the levels call: Unity Ads (UnityEngine.Advertisements), the AdMob
// plugin (admob), Heyzap and AppLovin, and StartApp. No ad is ever ready, so the game's chains end
// at StartApp; each show, load and banner call prints one line that names it.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return false;
        }

        public static void Show()
        {
            Console.WriteLine("Advertisement.Show");
        }
    }
}

namespace admob
{
    public enum AdSize { MediumRectangle }

    public enum AdPosition { MIDDLE_LEFT }

    public class Admob
    {
        static Admob instance = new Admob();

        public static Admob Instance()
        {
            return instance;
        }

        public void removeBanner(string name)
        {
            Console.WriteLine("Admob.removeBanner " + name);
        }

        public void removeNativeBanner(string name)
        {
            Console.WriteLine("Admob.removeNativeBanner " + name);
        }

        /// <summary>
        /// Prints its arguments and places no banner, whereas the AdMob plugin shows a banner at
        /// the given position and margin.
        /// </summary>
        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name)
        {
            Console.WriteLine("Admob.showBannerRelative " + size + " " + position + " " + marginY + " " + name);
        }

        public bool isInterstitialReady()
        {
            return false;
        }

        public void showInterstitial()
        {
            Console.WriteLine("Admob.showInterstitial");
        }

        public void loadInterstitial()
        {
            Console.WriteLine("Admob.loadInterstitial");
        }
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool IsAvailable()
        {
            return false;
        }

        public static void show()
        {
            Console.WriteLine("HZInterstitialAd.show");
        }
    }
}

public static class AppLovin
{
    public static bool HasPreloadedInterstitial()
    {
        return false;
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("AppLovin.ShowInterstitial");
    }

    public static void PreloadInterstitial()
    {
        Console.WriteLine("AppLovin.PreloadInterstitial");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void showAd()
        {
            Console.WriteLine("StartAppWrapper.showAd");
        }

        public static void loadAd()
        {
            Console.WriteLine("StartAppWrapper.loadAd");
        }
    }
}
