/*
 * Asks for an e-mail address and asks the server to send the player's password there. The address
 * is checked locally first, and only a valid one starts the request. A progress dialog stays up
 * until the callback returns a result code, which is mapped to a success or error HUD message.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using AppDemonstrator.Core.Misc;
using AppDemonstrator.Core;

using AndroidHUD;

namespace AppDemonstrator.Droid
{
	[Activity (Theme = "@style/DefaultTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class ForgotPasswordDialog : Activity
	{
		ProgressDialog pdPleaseWait;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
  
			SetContentView (Resource.Layout.ForgotPasswordScreen);

			LinearLayout RootLayout = FindViewById<LinearLayout> (Resource.Id.ForgotPasswordScreenRoot);
			RootLayout.SetBackgroundDrawable (Settings.BG_Dimm);

			EditText etEmail = FindViewById<EditText> (Resource.Id.etForgotMail);

			Button btnSendEmail = FindViewById<Button>(Resource.Id.btnSendPassword);
			btnSendEmail.Click += delegate(object sender, EventArgs e) 
			{
				// An invalid address ends the click here with an error. No request is made and no
				// progress dialog is shown.
				if(!Utils.IsValidEmailAddress(etEmail.Text))
				{
					AndHUD.Shared.ShowErrorWithStatus(this, "Bitte geben Sie eine korrekte E-Mail-Adresse an !", MaskType.Black, 
						TimeSpan.FromSeconds(1.5));

					return;
				}

				// Each valid click creates a new dialog in the field. The callback dismisses
				// whichever dialog the field holds when it runs.
				pdPleaseWait = new ProgressDialog(this);
				pdPleaseWait.SetTitle("Sende...");
				pdPleaseWait.Show();

				NetworkingManager.SendPasswordToUser(etEmail.Text, (result) => 
				{
					pdPleaseWait.Dismiss();

					// 0 means sent. MailErrNoPlayer means no player is registered with that
					// address. Any other code is reported as a generic send failure.
					if(result == 0)
					{
						AndHUD.Shared.ShowSuccessWithStatus(this, "Ihr Passwort wurde an die E-Mail-Adresse gesendet !", MaskType.Black, 
							TimeSpan.FromSeconds(1.5));
					}
					else if(result == NetworkingManager.MailErrNoPlayer)
					{
						AndHUD.Shared.ShowErrorWithStatus(this, "Ein Spieler mit dieser E-Mail-Adresse ist nicht registriert !", MaskType.Black, 
							TimeSpan.FromSeconds(1.5));
					}
					else
					{
						AndHUD.Shared.ShowErrorWithStatus(this, "E-Mail konnte nicht gesendet werden !", MaskType.Black, 
							TimeSpan.FromSeconds(1.5));								
					}
				});
			};
		}

		/// <summary>
		/// These lifecycle overrides only call the base implementation.
		/// </summary>
		protected override void OnStart ()
		{
			base.OnStart ();
		}

		protected override void OnPause()
		{
			base.OnPause();
		}

		protected override void OnResume()
		{
			base.OnResume();
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();		
		}		

		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			// Leaving plays a slide-left and slide-right transition in place of the default one.
			OverridePendingTransition (Resource.Animation.slide_from_left, Resource.Animation.slide_to_right);
		}
	}
}
