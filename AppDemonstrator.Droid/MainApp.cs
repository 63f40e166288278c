/*
 * Android application class that decodes two background images into static drawables on Settings
 * when the process starts, then loads player data through AppDemoManager.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System;
using AppDemonstrator.Core;

namespace AppDemonstrator.Droid
{
    /// <summary>
    /// ManageSpaceActivity makes the system's manage-space action open MainScreen.
    /// </summary>
    [Application(Debuggable=false,ManageSpaceActivity=typeof(MainScreen))]
	public class MainApp : Application //If the application class extends from Android.App.Application to overwrites lifecycle methods 
    {
		public Settings MySettings {get;set;}
		public AppDemoManager MyAppDemoManager {get;set;}

		/// <summary>
		/// Xamarin calls this constructor to wrap the existing Java-side application instance.
		/// </summary>
		public MainApp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			//This constructor is neccessary for Xamarin 
		}

		public override void OnCreate ()
		{			
			base.OnCreate ();
			// Decode images by scaling 
			using (var bitmap = ImageHelper.DecodeSampledBitmapFromResource(Resources, Resource.Drawable.background, 480, 800)) {
				Settings.BG = new Android.Graphics.Drawables.BitmapDrawable(bitmap);
			}
			using (var bitmap1 = ImageHelper.DecodeSampledBitmapFromResource(Resources, Resource.Drawable.background_dimm, 480, 800)) {
				Settings.BG_Dimm = new Android.Graphics.Drawables.BitmapDrawable(bitmap1);
			}
			// Player data loads only after both backgrounds are set.
			AppDemoManager.LoadPlayerData();
			Console.WriteLine("APP INIT COMPLETE !");
		}

	}
}
