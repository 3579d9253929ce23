// Stand-in for the ad and analytics plug-ins (not the services): each call is recorded on the
// stand-in, or printed, and nothing is shown or sent.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        /// <summary>
        /// This stub's SmartBanner carries no size data, unlike the Google Mobile Ads AdSize, whose
        /// smart banner spans the screen's width.
        /// </summary>
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top }
}

public class AdMob_Manager : MonoBehaviour
{
    static AdMob_Manager instance;
    public static AdMob_Manager Instance => instance ? instance : instance = new GameObject("AdMob_Manager").AddComponent<AdMob_Manager>();

    public int interstitialsShown;
    public bool bannerShown;

    public void LoadBanner(AdSize size, AdPosition position, bool show) => bannerShown = show;
    public void HideBanner(bool hide) => bannerShown = false;
    public void ShowInterstitial(bool show) => interstitialsShown++;
}

public static class IAS_Manager
{
    public static void RefreshBanners(int bannerSet, int count, bool forced, Action onDone = null) =>
        UnityEngine.Debug.Log("RefreshBanners " + bannerSet + " " + count);
}

public class GoogleAnalytics : MonoBehaviour
{
    static GoogleAnalytics instance;
    public static GoogleAnalytics Instance => instance ? instance : instance = new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();

    public readonly List<string> logged = new List<string>();

    public void LogEvent(string category, string action, string label, long value) => logged.Add(category + ": " + action + label);
    public void LogScreen(string screen) => logged.Add("Screen: " + screen);
}
