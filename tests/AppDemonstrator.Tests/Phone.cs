using System;
using System.IO;
using Android.StandIn;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Misc;
using Xunit;

namespace AppDemonstrator.Tests
{
	/// <summary>The app on the device stand-in, started as a user starts it; closed after each test.</summary>
	public abstract class PhoneTest : IDisposable
	{
		/// <summary>Starts the app (MainApp, then SplashScreen); fresh removes the saved player data first.</summary>
		protected static void Start (bool fresh = true)
		{
			if (fresh)
				File.Delete (Path.Combine (DataManager.GetDataDir (), AppDemoManager.PLAYER_DATA_FILE));
			Device.Start (typeof (AppDemonstrator.Droid.MainApp).Assembly);
			Shows (fresh ? "== AcceptAGBScreen ==" : "== MainScreen ==");
		}

		/// <summary>Waits until the screen (or the HUD) shows the text.</summary>
		protected static void Shows (string text, int timeoutMs = 15000)
		{
			Assert.True (Device.WaitFor (text, timeoutMs), "Not shown: " + text + "\n" + Device.Screen ());
		}

		/// <summary>First start: accepts the terms and lands on MainScreen.</summary>
		protected static void StartAccepted ()
		{
			Start ();
			Device.Check ("cbAccept");
			Device.Tap ("btnAccept");
			Shows ("== MainScreen ==");
		}

		public void Dispose ()
		{
			Device.Stop ();
		}
	}
}
