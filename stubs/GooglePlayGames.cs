// Stand-in for the Google Play Games sign-in service (not rebuilt): Activate installs a platform whose
// local player signs in at once; PlayServicesManager records achievements and scores.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		/// <summary>Answers with the achievements unlocked so far.</summary>
		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(PlayServicesManager.Unlocked.ConvertAll(id => (IAchievement)new Achievement { id = id }).ToArray());
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
		}
	}
}

namespace GooglePlayGames.BasicApi
{
}

public static class PlayServicesManager
{
	public static readonly List<string> Unlocked = new List<string>();
	public static readonly Dictionary<string, int> Scores = new Dictionary<string, int>();

	public static void UnlockAchievement(string id)
	{
		if (!Unlocked.Contains(id)) Unlocked.Add(id);
	}

	public static void SubmitScoreXP(int score) { Scores["XP"] = score; }
	public static void SubmitScoreKILLS(int score) { Scores["KILLS"] = score; }
	public static void SubmitScoreHUNTS(int score) { Scores["HUNTS"] = score; }

	internal static void Reset()
	{
		Unlocked.Clear();
		Scores.Clear();
	}
}
