/*
 * Lets the player set a new password: both entry fields are checked for length and equality, the
 * new password is sent to the server, and only on success is it written to the local player record
 * and saved. Every outcome is reported as a HUD message shown for 1.5 s.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using AndroidHUD;

using AppDemonstrator.Core;
using AppDemonstrator.Core.Misc;
using AppDemonstrator.Core.Business.Managers;

namespace AppDemonstrator.Droid
{
	[Activity (Theme = "@style/DefaultTheme", 
		ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class ChangePwdScreen : Activity
	{		
		EditText etNewPwd;
		EditText etNewPwd2;

		ProgressDialog pdPleaseWait;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
  
			SetContentView (Resource.Layout.ChangePasswordScreen);

			LinearLayout RootLayout = FindViewById<LinearLayout> (Resource.Id.ChangePwdScreenRoot);
			RootLayout.SetBackgroundDrawable (Settings.BG_Dimm);

			this.etNewPwd = FindViewById<EditText> (Resource.Id.etNewPwd);
			this.etNewPwd2 = FindViewById<EditText> (Resource.Id.etNewPwd2);

			Button btnChangePassword = FindViewById<Button>(Resource.Id.btnSavePwd);
			btnChangePassword.Click += delegate(object sender, EventArgs e) 
			{				
				// Both fields need at least 6 characters before equality is even tested, so
				// "abc12" (5 characters) is rejected here. Length counts the raw text, spaces
				// included.
				if(this.etNewPwd.Text.Length < 6 || this.etNewPwd2.Text.Length < 6)
				{
					AndHUD.Shared.ShowErrorWithStatus(this, "Das neue Passwort ist zu kurz (min. 6 Zeichen) !", MaskType.Black, 
						TimeSpan.FromSeconds(1.5));	
				}
				else
				{
					if(this.etNewPwd.Text.Equals(this.etNewPwd2.Text))
					{
						// The progress dialog has an empty title and message and is dismissed
						// first in the callback, whatever the result.
						this.pdPleaseWait = ProgressDialog.Show(this, "", "");

						NetworkingManager.ChangePassword(this.etNewPwd.Text, (success) => 
						{
							this.pdPleaseWait.Dismiss();

							if(success)
							{
								// The local copy changes only after the server reports success, so
								// a failed change leaves the stored password as it was.
								// SavePlayerData then persists it.
								AppDemoManager.ThisPlayerInfo.Password = this.etNewPwd.Text;
								AppDemoManager.SavePlayerData();

								AndHUD.Shared.ShowSuccessWithStatus(this, "Passwort erfolgreich geändert !", MaskType.Black, 
									TimeSpan.FromSeconds(1.5));	
							}
							else
							{
								AndHUD.Shared.ShowErrorWithStatus(this, "Passwort konnte nicht geändert werden !", MaskType.Black, 
									TimeSpan.FromSeconds(1.5));	
							}
						});
					}
					else
					{
						AndHUD.Shared.ShowErrorWithStatus(this, "Die Passwörter stimmen nicht überein !", MaskType.Black, 
							TimeSpan.FromSeconds(1.5));	
					}
				}
			};
		}

		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			// Back navigation replaces the default transition with a slide out to the right.
			OverridePendingTransition (Resource.Animation.slide_from_left, Resource.Animation.slide_to_right);
		}
	}
}
