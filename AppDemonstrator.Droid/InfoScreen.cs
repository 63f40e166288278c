/*
 * Shows the bundled Info.html asset in a WebView with JavaScript enabled. Each time the screen
 * resumes, it reloads the player data. The other lifecycle overrides only call the base class.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;

namespace AppDemonstrator.Droid
{
	[Activity (Theme="@style/DefaultTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class InfoScreen : Activity
	{	
		protected override void OnCreate (Bundle bundle)
		{			
			base.OnCreate (bundle);		
			SetContentView (Resource.Layout.InfoScreen);

			WebView wvInfo = FindViewById<WebView> (Resource.Id.infoScreenWeb);
			WebSettings webSettings = wvInfo.Settings;
			webSettings.JavaScriptEnabled = true;						
			wvInfo.LoadUrl ("file:///android_asset/html/Info.html");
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
			// Runs on every resume, including the first, so the player data is reloaded whenever
			// this screen comes back to the foreground.
			AppDemonstrator.Core.AppDemoManager.LoadPlayerData ();
		}

		protected override void OnDestroy ()
		{			
			base.OnDestroy ();
		}
		
		public override void OnBackPressed ()
		{
			base.OnBackPressed();
		}		
	}	
}
