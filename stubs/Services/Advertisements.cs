// Stand-in for the Unity Ads service: every ad is ready and ends as the host says (Engine.adResult).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) => true;

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("ad " + placementId);
			options.resultCallback?.Invoke(Engine.adResult);
		}
	}
}
