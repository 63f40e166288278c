/*
 * Login screen that reuses the registration layout, hiding the nickname fields and relabelling the
 * title and button. A valid email address, together with the entered password, is written into the
 * shared player info and sent through NetworkingManager.Register. On success the screen returns
 * Result.Ok with a "Register" extra of false and closes, otherwise an error message is shown. A
 * link opens the forgot-password screen.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AppDemonstrator.Core.Misc;
using AppDemonstrator.Core;
using AndroidHUD;

namespace AppDemonstrator.Droid
{
	[Activity (Theme = "@style/DefaultTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class LoginDialog : Activity
	{
		private EditText etEmail;
		private EditText etPassword;
		private Button btnLogin;


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Create your application here
			SetContentView (Resource.Layout.RegisterDialog);
			LinearLayout llMain = this.FindViewById<LinearLayout>(Resource.Id.ll_registerdialog);
			// Uses the dimmed background so the screen looks like a dialog over the previous one.
			llMain.SetBackgroundDrawable (Settings.BG_Dimm);

			//Titel auf Login stellen
			TextView tvTitel = this.FindViewById<TextView>(Resource.Id.tv_register_titel);
			tvTitel.Text = "Login";

			//Nick-Felder verstecken
			TextView tvNickname = this.FindViewById<TextView>(Resource.Id.tv_register_nick2);
			tvNickname.Visibility = ViewStates.Gone;
			EditText etNickname = this.FindViewById<EditText>(Resource.Id.et_register_nick);
			etNickname.Visibility = ViewStates.Gone;

			//EditTexts einstellen
			etEmail = this.FindViewById<EditText>(Resource.Id.et_register_email);
			etPassword = this.FindViewById<EditText>(Resource.Id.et_register_password);

			//Passwort vergessen Button
			TextView tvForgotLogin = this.FindViewById<TextView>(Resource.Id.tv_register_forgotlogindata);
			// Opens the forgot-password screen with a slide-up transition while this screen holds
			// its place.
			tvForgotLogin.Click += (object sender, EventArgs e) => {
				var intent = new Intent (this, typeof(ForgotPasswordDialog));
				this.StartActivity (intent);
				OverridePendingTransition (Resource.Animation.slide_in_up, Resource.Animation.hold);
			};

			//Login-Button
			this.btnLogin = FindViewById<Button>(Resource.Id.btn_register_register);
			btnLogin.Text = "Login";
			this.btnLogin.Click += (object sender, EventArgs e) => {
				// Only the email field is validated; an empty password is sent as entered.
				if (!InputValid()) return;

				// A progress value of -1 shows an indefinite spinner that stays until it is
				// dismissed or replaced by the error message.
				AndHUD.Shared.Show(this, "Logge ein...", -1, MaskType.Black);

				// The credentials are stored on the shared player info before the request, so they
				// remain there whether the login succeeds or fails.
				AppDemoManager.ThisPlayerInfo.Email = etEmail.Text;
				AppDemoManager.ThisPlayerInfo.Password = etPassword.Text;

				NetworkingManager.Register(AppDemoManager.ThisPlayerInfo, false, result => {
					//Erfolgreich
					if (result == NetworkingManager.RegisterOk)
					{
						AndHUD.Shared.Dismiss();

						Intent returnIntent = new Intent();
						// The false "Register" flag tells the calling screen that this result came
						// from a login rather than a registration.
						returnIntent.PutExtra("Register", false);
						
						SetResult(Result.Ok, returnIntent);        
						Finish();
					}
					else
					{
						// Replaces the spinner with an error for 2.5 seconds and keeps the screen
						// open so the user can try again.
						AndHUD.Shared.ShowErrorWithStatus(this, "Login fehlgeschlagen !\nDie Kombination aus E-Mail und Passwort existiert nicht !", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(2.5));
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
			// Fades this screen out while the previous one holds, matching the dialog-style entry.
			OverridePendingTransition (Resource.Animation.hold, Resource.Animation.fadeout);
		}

		private bool InputValid()
		{
			// Fails on an empty or malformed email and shows a short error; the caller then
			// returns without sending anything.
			if (String.IsNullOrEmpty(etEmail.Text) || !Utils.IsValidEmailAddress(etEmail.Text))
			{
				AndHUD.Shared.ShowErrorWithStatus(this, "Bitte geben Sie eine korrekte E-Mail-Adresse an !", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(1.5));
				return false;
			}

			return true;
		}
	}
}
