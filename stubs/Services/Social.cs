// Stand-in for Unity's Social API and the Google Play Games plug-in: sign-in answers as the host says (Engine.signInSucceeds).
using System;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("achievement " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
			callback(true);
		}

		private class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = Engine.signInSucceeds;
				callback(authenticated);
			}
		}
	}
}

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static bool active { get; private set; }

		public static void Activate() => active = true;
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	// the scripts only import this namespace (and GooglePlayGames.BasicApi)
	internal interface ISavedGameClient
	{
	}
}
