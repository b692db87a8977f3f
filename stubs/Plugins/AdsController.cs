// Stand-in for the ad SDK wrapper: the ad service is not rebuilt, so each call only prints the ad
// it would show.
using System;

public class AdsController
{
    public static AdsController _adsController = new AdsController();

    void Show(string ad) => Console.WriteLine("[ad] " + ad);
    public void MAIN_MENU() => Show("MAIN_MENU");
    public void callAddOnLoading(int adID) => Show("loading " + adID);
    public void LOADING_2() => Show("LOADING_2");
    public void REWARDED_VIDEO() => Show("REWARDED_VIDEO");
    public void ON_SUCCESS() => Show("ON_SUCCESS");
    public void ON_FAIL() => Show("ON_FAIL");
    public void ON_PAUSE() => Show("ON_PAUSE");
}
