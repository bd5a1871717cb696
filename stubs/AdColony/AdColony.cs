// Stand-in for the AdColony ad service: there is no ad network here. It remembers the zones it was
// configured with, calls a video available only in those, shows nothing and reports the video finished.
using System.Collections.Generic;

public class AdColony
{
	public delegate void VideoFinishedDelegate(bool ad_shown);
	public static VideoFinishedDelegate OnVideoFinished;
	internal static List<string> zones = new List<string>();

	public static void Configure(string app_version, string app_id, params string[] zone_ids) { zones.AddRange(zone_ids); }
	public static bool IsVideoAvailable(string zone_id) { return zones.Contains(zone_id); }
	public static void ShowVideoAd(string zone_id)
	{
		if (OnVideoFinished != null) OnVideoFinished(false);
	}
}
