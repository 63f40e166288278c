/*
 * Defines three portrait Android activities and a bitmap helper. WebsiteScreen builds a WebView in
 * code inside a layout container and reads the "URL" and "Title" extras. It loads the URL when it
 * resumes, stops loading when it pauses, and destroys the view when it is destroyed.
 * RegisterDialog validates its input, copies it into AppDemoManager.ThisPlayerInfo and calls
 * NetworkingManager.Register. It returns an Ok result with a "Register" extra only when
 * registration succeeds. AcceptAGBScreen needs its checkbox ticked before it records acceptance
 * and opens MainScreen, and ImageHelper decodes a resource once for its size and again at a
 * reduced sample size.
 */
using System;

using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using Android.Webkit;
using Android.Graphics;
using Android.Graphics.Drawables;

using AppDemonstrator.Core;
using AppDemonstrator.Core.Misc;

using AndroidHUD;

namespace AppDemonstrator.Droid
{
	[Activity (
		Theme = "@style/DefaultTheme",
		ScreenOrientation = ScreenOrientation.Portrait
		)]
	public class WebsiteScreen : Activity
	{
		RelativeLayout rlWebContainer;
		WebView wv;

		string url;

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.layout_website);

			rlWebContainer = FindViewById<RelativeLayout> (Resource.Id.rlWebContainer);

			// The WebView is built from the application context and placed inside rlWebContainer,
			// so OnDestroy has to remove it from that container before destroying it.
			wv = new WebView (this.ApplicationContext);
			var webSettings = wv.Settings;
			webSettings.JavaScriptEnabled = true;
			wv.SetInitialScale (100);
			wv.SetWebViewClient(new WebsiteWebViewClient(this));
			rlWebContainer.AddView (wv);

			// The URL is read only once here, but OnResume loads it on every resume, so coming
			// back to this screen restarts at this URL and not at the last page visited.
			url = this.Intent.GetStringExtra ("URL");
			var title = this.Intent.GetStringExtra ("Title");
			if(!String.IsNullOrEmpty(title))
			{
				FindViewById<TextView>(Resource.Id.tvTitle).Text = title;
			}
		}

		protected override void OnStart ()
		{
			base.OnStart ();

		}

		protected override void OnResume ()
		{
			base.OnResume ();

			// A missing or empty "URL" extra leaves the WebView blank.
			if(!String.IsNullOrEmpty(url))
			{
				wv.LoadUrl (url);
			}
		}

		protected override void OnPause ()
		{
			base.OnPause ();

			// Stops any page load still in progress and clears whatever the shared HUD is showing
			// when the screen leaves the foreground.
			wv.StopLoading();

			AndHUD.Shared.Dismiss();
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();

			// The view is detached from the layout first, and only then is the WebView destroyed.
			rlWebContainer.RemoveAllViews();
			wv.Destroy();
		}

		// WebsiteWebViewClient
		public class WebsiteWebViewClient : WebViewClient
		{
			private Activity context;

			public WebsiteWebViewClient(Activity context)
			{
				this.context = context;
			}

			/// <summary>
			/// Each link is loaded into the same view, and returning true tells the WebView that
			/// navigation has been handled, so followed links stay inside this screen.
			/// </summary>
			public override bool ShouldOverrideUrlLoading(WebView view, string url)
			{
				view.LoadUrl(url);
				return true;
			}

			public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) 
			{
				base.OnPageStarted(view, url, favicon);
			}

			public override void OnPageFinished(WebView view, string url)
			{
				base.OnPageFinished(view, url);
			}
		}

	}

	[Activity (
		Theme = "@style/DefaultTheme",
		ScreenOrientation = ScreenOrientation.Portrait
		)]
	public class RegisterDialog : Activity
	{
		EditText etNickname;
		EditText etEmail;
		EditText etPassword;

		Button btnRegister;

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.layout_loginregister);

			var main = FindViewById<LinearLayout> (Resource.Id.llMainContainer);
			main.SetBackgroundDrawable (Settings.BG_Dimm);

			var title = FindViewById<TextView> (Resource.Id.dialogTitle);
			title.Text = "Registrieren";

			etNickname = FindViewById<EditText> (Resource.Id.etNickname);
			etEmail = FindViewById<EditText>(Resource.Id.etEmail);
			etPassword = FindViewById<EditText> (Resource.Id.etPassword);

			TextView tv = FindViewById<TextView>(Resource.Id.tvEmailHint);
			tv.Visibility = ViewStates.Gone;

			btnRegister = FindViewById<Button> (Resource.Id.btnLogin);
			btnRegister.Text = "Registrieren";
			// Nothing is sent unless InputValid passes, and a HUD with a black mask covers the
			// screen while the request runs.
			btnRegister.Click+= (object sender, EventArgs e) => {
				if(!this.InputValid()) return;
				AndHUD.Shared.Show(this, "Registriere Spieler...", -1, MaskType.Black, null, null, true, null);

				// The shared player info is filled before the request, so these values stay there
				// even if registration fails.
				AppDemoManager.ThisPlayerInfo.Nickname = etNickname.Text;
				AppDemoManager.ThisPlayerInfo.Email = etEmail.Text;
				AppDemoManager.ThisPlayerInfo.Password = etPassword.Text;
				// The callback first dismisses the HUD and then checks the result code. RegisterOk
				// finishes the dialog with an Ok result and "Register" set to true. A taken
				// nickname, a taken email or any other code shows a two-second error and keeps the
				// dialog open for another try.
				NetworkingManager.Register (AppDemoManager.ThisPlayerInfo, true, (result) => {

					AndHUD.Shared.Dismiss();

					if(result == NetworkingManager.RegisterOk)
					{
						var intent = new Intent();
						intent.PutExtra("Register", true);
						this.SetResult(Result.Ok, intent);

						Finish();
					}
					else if(result == NetworkingManager.RegisterErrNickExists)
					{
						AndHUD.Shared.ShowErrorWithStatus(this, "Der Nickname ist bereits vergeben !", MaskType.Clear, TimeSpan.FromSeconds(2), null);
					}
					else if(result == NetworkingManager.RegisterErrEmailExists)
					{
						AndHUD.Shared.ShowErrorWithStatus(this, "Die E-Mail-Adresse ist bereits registriert !", MaskType.Clear, TimeSpan.FromSeconds(2), null, null);
					}
					else
					{
						AndHUD.Shared.ShowErrorWithStatus(this, "Registrierung fehlgeschlagen !", MaskType.Clear, TimeSpan.FromSeconds(2));
					}

				});

			};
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
		
		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			
			// base.OnBackPressed finishes the activity, and the zoom animation is then applied to
			// that closing transition.
			OverridePendingTransition(Resource.Animation.ZoomIn, Resource.Animation.ZoomOut);
		}


		#region Misc

		/// <summary>
		/// Runs the checks in order and stops at the first failure with a 1.5-second error. The
		/// nickname must be non-empty and at most 16 characters, so 17 fails. The email must pass
		/// Utils.IsValidEmailAddress, and the password needs at least 6 characters, so 5 fails.
		/// </summary>
		private bool InputValid()
		{
			if (String.IsNullOrEmpty (etNickname.Text)) 
			{
				AndHUD.Shared.ShowErrorWithStatus(this, "Bitte geben Sie einen Nicknamen an.", MaskType.Clear, TimeSpan.FromSeconds (1.5));
				return false;
			}
			if(etNickname.Text.Length > 16)
			{
				AndHUD.Shared.ShowErrorWithStatus(this, "Der Nickname ist zu lang ! Maximal 16 Zeichen.", 
				                                  MaskType.Clear, TimeSpan.FromSeconds (1.5), null, null);
				return false;
			}
			if (!Utils.IsValidEmailAddress (etEmail.Text)) 
			{
				AndHUD.Shared.ShowErrorWithStatus(this, "Bitte geben Sie eine korrekte E-Mail-Adresse an !", MaskType.Clear, TimeSpan.FromSeconds (1.5), null, null);

				return false;
			}
			if (String.IsNullOrEmpty (etPassword.Text) || etPassword.Text.Length < 6) 
			{
				AndHUD.Shared.ShowErrorWithStatus(this, "Das Passwort muss mindestens aus 6 Zeichen bestehen !", MaskType.Clear, TimeSpan.FromSeconds (1.5), null, null);

				return false;
			}

			return true;
		}

		#endregion
	}

	[Activity (
		Theme = "@style/DefaultTheme",
		ScreenOrientation = ScreenOrientation.Portrait,
		NoHistory = false
	)]
	public class AcceptAGBScreen : Activity
	{
		
		protected override void OnCreate(Bundle bundle) 
		{
			base.OnCreate(bundle);
			
			SetContentView(Resource.Layout.layout_agbscreen);
			
			var main = FindViewById<LinearLayout> (Resource.Id.llMainContainer);
			main.SetBackgroundDrawable (Settings.BG_Dimm);

			// Datenschutz
			var tvPrivacy = FindViewById<TextView> (Resource.Id.tvInfoPrivacy);
			// Opens InfoScreen on top of this screen, which stays on the back stack.
			tvPrivacy.Click += (sender, e) => 
			{
				StartActivity(typeof(InfoScreen));
			};

			var btnAccept = FindViewById<Button> (Resource.Id.btnAccept);
			// An unticked box only shows an error. A ticked box saves the acceptance through
			// SavePlayerData before MainScreen starts, and Finish then removes this screen from
			// the back stack.
			btnAccept.Click += (sender, e) => 
			{
				if(FindViewById<CheckBox>(Resource.Id.cbAccept).Checked)
				{
					AppDemoManager.AGBAccepted = true;
					AppDemoManager.SavePlayerData();

					StartActivity(typeof(MainScreen));
					this.Finish();
				}
				else
				{
					AndHUD.Shared.ShowErrorWithStatus(this, "Bitte akzeptieren Sie die AGB um fortzufahren !", MaskType.Clear, TimeSpan.FromSeconds (2));
				}
			};
		}
		
		public override void OnBackPressed() {
			base.OnBackPressed();
		}
	}

	public class ImageHelper
	{
		/// <summary>
		/// The first decode, with InJustDecodeBounds set, only fills OutWidth and OutHeight.
		/// CalculateInSampleSize uses those values, and the second decode returns the bitmap at the
		/// reduced size.
		/// </summary>
		public static Android.Graphics.Bitmap DecodeSampledBitmapFromResource(Android.Content.Res.Resources res, int resId, int reqWidth, int reqHeight) 
		{
			// First decode with inJustDecodeBounds=true to check dimensions
			var options = new Android.Graphics.BitmapFactory.Options { InJustDecodeBounds = true };
			using (var ignore = Android.Graphics.BitmapFactory.DecodeResource (res, resId, options)) { }
			// Calculate inSampleSize
			options.InSampleSize = CalculateInSampleSize (options, reqWidth, reqHeight);

			// Decode bitmap with inSampleSize set

			options.InJustDecodeBounds = false;
			return Android.Graphics.BitmapFactory.DecodeResource (res, resId, options);
		}

		/// <summary>
		/// When either dimension is larger than requested, the factor divides the shorter side by
		/// its requested size. A 2000x1000 image with 500x500 requested uses height: 1000/500 = 2.
		/// A 400x300 image stays at 1.
		/// </summary>
		public static int CalculateInSampleSize (Android.Graphics.BitmapFactory.Options options, int reqWidth, int reqHeight) 
		{
			// Raw height and width of image
			float height = options.OutHeight;
			float width = options.OutWidth;
			double inSampleSize = 1D;
			if (height > reqHeight || width > reqWidth) {
				inSampleSize = width > height ? height / reqHeight : width / reqWidth;
			}
			// The cast drops the fraction, so a 1200x900 image with 500x500 requested gives
			// 900/500 = 1.8, which becomes 1.
			return (int) inSampleSize;
		}
	}
}
