// Stand-in for the analytics SDK wrapper: the analytics service is not rebuilt, so the call only
// prints what it would send.
using System;

public static class FlurryAnalyticsCheck
{
    public static void EndSessionFlurry() => Console.WriteLine("[analytics] end session");
}
