/*
 * Settings screen for sound, player account and password change. OnCreate hides the player-info
 * block. OnResume reloads player data and, for a registered player, swaps the register/login block
 * for the player's name and email; OnPause saves player data again. The register and login dialogs
 * are both started for a result with request code 0, and OnActivityResult tells them apart by the
 * Register extra to show a short success message.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Business;
using AppDemonstrator.Core.Business.Managers;
using AndroidHUD;

namespace AppDemonstrator.Droid
{
    [Activity(Theme="@style/DefaultTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SettingsScreen : Activity
    {
        private Button btnRegister, btnLogin;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.SettingsLayout);

            LinearLayout llMainLayout = FindViewById<LinearLayout>(Resource.Id.llMainLayout);
            llMainLayout.SetBackgroundDrawable(Settings.BG_Dimm);

            // Hidden by default; only OnResume shows it, and only for a registered player.
            FindViewById<LinearLayout>(Resource.Id.linPlayerInfoLayout).Visibility = ViewStates.Gone;

            // The button with this id opens the password change screen.
            Button btnChangePassword = FindViewById<Button>(Resource.Id.btnDeleteAllPlayerData);
            btnChangePassword.Click += (sender, e) =>
            {
                StartActivity(typeof(ChangePwdScreen));
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            btnRegister = FindViewById<Button>(Resource.Id.btnRegisterPlayer);
            btnRegister.Click += (sender, e) =>
            {
                // Request code 0 is shared with the login dialog, so OnActivityResult cannot use
                // the code to tell the two apart.
                StartActivityForResult(typeof(RegisterDialog), 0);
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            btnLogin = FindViewById<Button>(Resource.Id.btnLogin);
            btnLogin.Click += (sender, e) => 
            { 
                StartActivityForResult(typeof(LoginDialog), 0); 
                OverridePendingTransition(Resource.Animation.ScreenTransitionFadeIn, Resource.Animation.ScreenTransitionFadeOut);
            };

            ImageButton btnToggleSound = FindViewById<ImageButton>(Resource.Id.btnToggleSound);
            // The icon is set from the current SoundOn value before the first tap and again after
            // each toggle, which keeps it in step with the flag.
            btnToggleSound.SetImageResource(AppDemoManager.SoundOn ? Resource.Drawable.settings_sound_on : Resource.Drawable.settings_sound_off);
            btnToggleSound.Click += (sender, e) =>
            {
                AppDemoManager.SoundOn = !AppDemoManager.SoundOn;
                btnToggleSound.SetImageResource(AppDemoManager.SoundOn ? Resource.Drawable.settings_sound_on : Resource.Drawable.settings_sound_off);
            };
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Activity im Vordergrund
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Runs each time this screen leaves the foreground, including when one of its dialogs
            // opens on top.
            AppDemoManager.SavePlayerData();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Data is reloaded on every resume, so a registration or login finished in a dialog
            // shows here once the dialog returns.
            AppDemoManager.LoadPlayerData();

            // There is no else branch, so for an unregistered player both blocks keep the
            // visibility set in OnCreate.
            if (AppDemoManager.ThisPlayerInfo.IsRegistered)
            {
                FindViewById<LinearLayout>(Resource.Id.linRegisterLoginLayout).Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.linPlayerInfoLayout).Visibility = ViewStates.Visible;
                FindViewById<TextView>(Resource.Id.tvPlayerName).Text = AppDemoManager.ThisPlayerInfo.Nickname;
                FindViewById<TextView>(Resource.Id.tvPlayerEmail).Text = AppDemoManager.ThisPlayerInfo.Email;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == 0 && resultCode == Result.Ok)
            {
                // Register defaults to true, so an Ok result whose intent lacks the extra shows
                // the registration message; a false value shows the login message.
                if (data.GetBooleanExtra("Register", true))
                {
                    AndroidHUD.AndHUD.Shared.ShowSuccessWithStatus(this, "Registrierung erfolgreich !", 
                                                                   MaskType.Clear, TimeSpan.FromSeconds(1.5));
                }
                else
                {
                    AndroidHUD.AndHUD.Shared.ShowSuccessWithStatus(this, "Login erfolgreich !",
                                                                                    MaskType.Clear, TimeSpan.FromSeconds(1.5));
                }
            }
        }
    }
}
