/*
 * Launch activity that copies the database in, holds the splash for 1.5 seconds, then opens
 * MainScreen when AppDemoManager.AGBAccepted is set, otherwise AcceptAGBScreen, and finishes.
 */
using System.Threading;

using Android.App;
using Android.Content.PM;
using Android.Util;
using Android.OS;

using AppDemonstrator.Core;

namespace AppDemonstrator.Droid
{
	[Activity (MainLauncher = true, NoHistory = true, Theme = "@style/Theme.Splash", ScreenOrientation = ScreenOrientation.Portrait)]		
	public class SplashScreen : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);            
			// create DB
			SqlLiteDBHelper.CopyDatabase(this, true);
			// Sleeping inside OnCreate blocks the UI thread, so the splash theme stays visible for
			// this delay.
			Thread.Sleep (1500);

			if (AppDemoManager.AGBAccepted)
			{
				StartActivity (typeof(MainScreen));
			}
			else
			{
				StartActivity (typeof(AcceptAGBScreen));
			}
			// Together with NoHistory, finishing keeps the splash off the back stack, so Back
			// never returns here.
			this.Finish ();
		}

		protected override void OnStart ()
		{
			base.OnStart ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
		}

		protected override void OnDestroy ()
		{			
			base.OnDestroy ();
		}
	}
}
