// Stand-in for the Soomla Profile social SDK (Soomla.Profile, Soomla rewards): a social sign-in
// service, not rebuilt. Login and uploads are printed and give their rewards, kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile
{
	public enum Provider { TWITTER }

	public static class SoomlaProfile
	{
		static readonly HashSet<Provider> loggedIn = new HashSet<Provider>();
		static SoomlaProfile() { Engine.reset += loggedIn.Clear; }

		public static void Initialize() { }

		public static bool IsLoggedIn(Provider provider) { return loggedIn.Contains(provider); }

		/// <summary>
		/// Login here marks the provider signed in at once and gives the reward, with no sign-in
		/// screen or events, unlike Soomla's, which runs the provider's sign-in.
		/// </summary>
		public static void Login(Provider provider, string payload, Reward reward)
		{
			loggedIn.Add(provider);
			Console.WriteLine("[profile] logged in to " + provider);
			reward?.Give();
		}

		public static void UploadImage(Provider provider, string message, string fileName, Texture2D texture, string payload, Reward reward)
		{
			if (!IsLoggedIn(provider)) return;
			Console.WriteLine("[profile] " + provider + " upload \"" + message + "\" with " + fileName + " (" + texture.width + "x" + texture.height + ")");
			reward?.Give();
		}
	}
}

namespace Soomla
{
	public abstract class Reward
	{
		static readonly HashSet<string> given = new HashSet<string>();
		static Reward() { Engine.reset += given.Clear; }
		public readonly string ID, Name;

		protected Reward(string id, string name)
		{
			ID = id;
			Name = name;
		}

		public bool Owned { get { return given.Contains(ID); } }

		public void Give()
		{
			given.Add(ID);
			Console.WriteLine("[profile] reward \"" + Name + "\" given");
		}
	}

	public class BadgeReward : Reward
	{
		public BadgeReward(string id, string name) : base(id, name) { }
	}
}
