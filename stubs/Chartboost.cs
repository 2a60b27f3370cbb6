// Stand-in for the Chartboost ad SDK (ChartboostSDK): an ad service, not rebuilt. Its static calls
// act only while a Chartboost object lives; a shown interstitial is printed and closed at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class Chartboost : MonoBehaviour
	{
		static Chartboost instance;
		readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static event Action<CBLocation> didClickInterstitial, didCloseInterstitial, didDismissInterstitial;

		void Awake() { instance = this; }

		public static void cacheInterstitial(CBLocation location) { if (instance) instance.cached.Add(location); }

		public static bool hasInterstitial(CBLocation location) { return instance && instance.cached.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (!hasInterstitial(location)) return;
			instance.cached.Remove(location);
			Console.WriteLine("[chartboost] interstitial shown at " + location + ", closed");
			didCloseInterstitial?.Invoke(location);
		}
	}
}
