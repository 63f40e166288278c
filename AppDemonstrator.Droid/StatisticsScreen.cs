/*
 * Shows the player's score and answer statistics for one of three modes, and publishes the score
 * to a server leaderboard. After the score animation ends, UpdateStatsBars animates a bar for
 * total answers and a bar for correct answers scaled to the correct ratio, then labels and a
 * percentage. Three mode buttons switch the statistics source and replay the bars. The publish
 * button checks connectivity and registration and starts a request guarded by isPublishing and
 * publishRun. A reply containing '|' is passed as the "Ranking" extra to HitlistScreen.
 * SqlLiteDBHelper copies the bundled SQLite database from the app assets into the data directory.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AppDemonstrator.Core;
using Android.Graphics;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Net;
using AppDemonstrator.Core.Misc;
using AppDemonstrator.Core.Data;
using Android.Views.Animations;
using Android.Util;
using AndroidHUD;

namespace AppDemonstrator.Droid
{
	[Activity (Theme = "@style/DefaultTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class StatisticsScreen : Activity
	{
		private const string TAG = "StatisticsScreen";

		private TextView tvScore;
		private TextView tvScoreLabel;
		private ImageView ivTotalAnswersBar;
		private ImageView ivCorrectAnswersBar;
		private TextView tvTotalAnswersLabel;
		private TextView tvCorrectAnswersLabel;
		private TextView tvPercents;
		private ProgressBar pbPublishProgress;
		private TextView tvPublishBtnLabel;
		/// <summary>
		/// Mode buttons indexed by statsMode, so a mode value selects its button directly.
		/// </summary>
		private ImageView[] ivStatsButtons;

		private Animation scoreAnim;
		private Animation scaleBarAnim1;
		private Animation scalePercentAnim;
		private ScaleAnimation scaleBarAnim2;

		/// <summary>
		/// Set while a publish request is open; blocks further taps and is cleared by the result or
		/// by OnPause.
		/// </summary>
		private bool isPublishing = false;
		/// <summary>
		/// Counts the publish requests, so that only the latest one's result is handled.
		/// </summary>
		private int publishRun = 0;
		private int statsMode = 0; //(0 * LERNEN | 1  * SINGLE | 2 * MULTI)

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Create your application here
			SetContentView(Resource.Layout.StatsDialog);
			LinearLayout llMain = this.FindViewById<LinearLayout>(Resource.Id.ll_statsdialog);
			llMain.SetBackgroundDrawable (Settings.BG_Dimm);

			tvScore = FindViewById<TextView>(Resource.Id.tv_statsdialog_score);
			tvScoreLabel = FindViewById<TextView>(Resource.Id.tv_statsdialog_score_label);
			tvScoreLabel.Visibility = ViewStates.Invisible;

			tvPercents = FindViewById<TextView>(Resource.Id.tv_statsdialog_percents);
			tvPercents.Visibility = ViewStates.Invisible;

			//ImageButtons
			ivStatsButtons = new ImageView[3];
			ivStatsButtons[0] = FindViewById<ImageView>(Resource.Id.iv_statsdialog_lernenbtn);
			// Each mode button does nothing when its mode is already active; otherwise it
			// unhighlights the old button, highlights the new one and replays the bars for that
			// mode.
			ivStatsButtons[0].Click += (sender, e) =>
			{
				if (statsMode == 0) return;

				ChangeButtonColor(ivStatsButtons[statsMode], false);
				statsMode = 0;
				ChangeButtonColor(ivStatsButtons[statsMode], true);

				UpdateStatsBars();
			};

			ivStatsButtons[1] = FindViewById<ImageView>(Resource.Id.iv_statsdialog_singlebtn);
			ivStatsButtons[1].Click += (sender, e) =>
			{
				if (statsMode == 1) return;

				ChangeButtonColor(ivStatsButtons[statsMode], false);
				statsMode = 1;
				ChangeButtonColor(ivStatsButtons[statsMode], true);

				UpdateStatsBars();
			};

			ivStatsButtons[2] = FindViewById<ImageView>(Resource.Id.iv_statsdialog_multibtn);
			ivStatsButtons[2].Click += (sender, e) =>
			{
				if (statsMode == 2) return;

				ChangeButtonColor(ivStatsButtons[statsMode], false);
				statsMode = 2;
				ChangeButtonColor(ivStatsButtons[statsMode], true);

				UpdateStatsBars();
			};

			//first button select
			ChangeButtonColor(ivStatsButtons[0], true);

			ivTotalAnswersBar = FindViewById<ImageView>(Resource.Id.iv_statsdialog_totalanswersbar);
			ivCorrectAnswersBar = FindViewById<ImageView>(Resource.Id.iv_statsdialog_correctanswersbar);
			ivTotalAnswersBar.Visibility = ViewStates.Invisible;
			ivCorrectAnswersBar.Visibility = ViewStates.Invisible;

			tvTotalAnswersLabel = FindViewById<TextView>(Resource.Id.tv_statsdialog_totalanswerslabel);
			tvTotalAnswersLabel.Visibility = ViewStates.Invisible;

			tvCorrectAnswersLabel = FindViewById<TextView>(Resource.Id.tv_statsdialog_correctanswerslabel);
			tvCorrectAnswersLabel.Visibility = ViewStates.Invisible;

			tvPublishBtnLabel = FindViewById<TextView>(Resource.Id.tv_statsdialog_publishbtnlabel);
			pbPublishProgress = FindViewById<ProgressBar>(Resource.Id.pb_statsdialog_publishbtnprogress);
			pbPublishProgress.Visibility = ViewStates.Gone;

			ImageView ivPublishBtn = FindViewById<ImageView>(Resource.Id.iv_statsdialog_publishscore);
			// Runs only when no request is open, a network is connected and the player is
			// registered; each missing condition shows its own message instead.
			ivPublishBtn.Click += (object sender, EventArgs e) => {

				if (isPublishing) return;

				ConnectivityManager connectivity = (ConnectivityManager)GetSystemService (Context.ConnectivityService);
				NetworkInfo activeNetwork = connectivity.ActiveNetworkInfo;
				if (activeNetwork != null && activeNetwork.IsConnected) {

					if (AppDemoManager.ThisPlayerInfo.IsRegistered) {
						isPublishing = true;
						// Captures the run number so the callback can tell whether it still
						// belongs to the latest request.
						int run = ++publishRun;
						pbPublishProgress.Visibility = ViewStates.Visible;
						NetworkingManager.PublishScore (result => {

							// If the screen was paused after the request started, isPublishing is
							// already false, or a later publish has started, so a late result is dropped.
							if (!isPublishing || run != publishRun) return;

							if (result != null) {
								// A reply not starting with "err" and containing '|' is taken as
								// the ranking text that HitlistScreen splits; any other reply
								// counts as an unknown error, and null as an unreachable server.
								if (!result.StartsWith ("err") && result.Contains ("|")) {
									// Score wurde erfolgreich gesendet -> Hitliste wird gestartet !
									Intent i = new Intent (this, typeof(HitlistScreen));
									i.PutExtra ("Ranking", result);
									this.StartActivity (i);
								} else {
									// Error messages and the spinner change are posted through
									// RunOnUiThread before they touch views.
									RunOnUiThread (() => {
										AndHUD.Shared.ShowErrorWithStatus (this, "Ein unbekannter Fehler ist aufgetreten !", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds (2));
									});
								}
							} else {
								RunOnUiThread (() => {
									AndHUD.Shared.ShowErrorWithStatus (this, "Der Server ist nicht erreichbar !", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds (2));
								});
							}
							RunOnUiThread (() => {
								pbPublishProgress.Visibility = ViewStates.Gone;
							} );
							// Cleared after any reply, so the next tap can publish again.
							isPublishing = false;
						});
					}
					else
					{
						AlertDialog.Builder d = new AlertDialog.Builder(this).SetTitle("Sie sind nicht registriert !")
						.SetPositiveButton("Jetzt registrieren", (s, args) =>
						{
							// Opens settings so the player can register before publishing.
							StartActivity(typeof(SettingsScreen));
						}).SetNegativeButton("Schließen", (s, args) =>
						{

						});
						d.Show();
					}

				} else {
					AndHUD.Shared.ShowErrorWithStatus(this, "Keine Verbindung zum Internet !", AndroidHUD.MaskType.Clear, TimeSpan.FromSeconds(2));
				}
			};

			//Refresh Stats
			#region hide all
			tvPercents.Visibility = ViewStates.Invisible;
			tvTotalAnswersLabel.Visibility = ViewStates.Invisible;
			tvCorrectAnswersLabel.Visibility = ViewStates.Invisible;
			ivTotalAnswersBar.Visibility = ViewStates.Invisible;
			ivCorrectAnswersBar.Visibility = ViewStates.Invisible;
			#endregion

			// Shows the score at once; the bars wait until the score animation has finished.
			tvScore.Text = AppDemoManager.GetScoreFormatted ();
			tvScoreLabel.Visibility = ViewStates.Invisible;

			scoreAnim = AnimationUtils.LoadAnimation (this, Resource.Animation.playerscore_anim);
			scoreAnim.Duration = 800;
			// The score starts after 500 ms and runs 800 ms, so the bars begin about 1.3 seconds
			// after the screen opens.
			scoreAnim.StartOffset = 500L;
			scoreAnim.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) => {
				UpdateStatsBars();
				tvScoreLabel.Visibility = ViewStates.Visible;
			};
			tvScore.StartAnimation (scoreAnim);
		}
		protected override void OnStart ()
		{
			base.OnStart ();
		}
		/// <summary>
		/// Clears the open-request flag and hides the spinner; a reply arriving later is then
		/// dropped by the callback guard.
		/// </summary>
		protected override void OnPause ()
		{
			base.OnPause ();
			isPublishing = false;
			pbPublishProgress.Visibility = ViewStates.Gone;
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			// Refreshes the score text on return in case it changed while another screen was
			// shown.
			tvScore.Text = AppDemoManager.GetScoreFormatted ();
		}

		/// <summary>
		/// Cancels and disposes the animations that are still referenced; the bar fields hold only
		/// those from the latest UpdateStatsBars call.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			if (scaleBarAnim1 != null) {
				scaleBarAnim1.Cancel();
				scaleBarAnim1.Dispose();
				scaleBarAnim1 = null;
			}
			if (scaleBarAnim2 != null) {
				scaleBarAnim2.Cancel();
				scaleBarAnim2.Dispose();
				scaleBarAnim2 = null;
			}
			if (scalePercentAnim != null) {
				scalePercentAnim.Cancel();
				scalePercentAnim.Dispose();
				scalePercentAnim = null;
			}
			if (scoreAnim != null) {
				scoreAnim.Cancel();
				scoreAnim.Dispose();
				scoreAnim = null;
			}

			Console.WriteLine ("Statistics: OnDestroy() called !");
		}

		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			OverridePendingTransition (Resource.Animation.hold, Resource.Animation.fadeout);
		}

		/// <summary>
		/// Reads total and correct answers for the current mode, resets the labels to hidden and
		/// replays the bar sequence: total bar at 100 ms, correct bar from 1200 ms for one second,
		/// and the percentage at 2300 ms.
		/// </summary>
		private void UpdateStatsBars()
		{
			int totalAnswers = 0;
			int correctAnswers = 0;
			float ratio = 0f;

			if (statsMode == 0)
			{
				totalAnswers = AppDemoManager.StatsLearn.TotalAnswers;
				correctAnswers = AppDemoManager.StatsLearn.TotalCorrectAnswers;
			}
			else if (statsMode == 1)
			{
				totalAnswers = AppDemoManager.StatsTestSingle.TotalAnswers;
				correctAnswers = AppDemoManager.StatsTestSingle.TotalCorrectAnswers;
			}
			else
			{
				totalAnswers = AppDemoManager.StatsTestMulti.TotalAnswers;
				correctAnswers = AppDemoManager.StatsTestMulti.TotalCorrectAnswers;
			}

			// Dividing only when there are correct answers keeps the ratio at 0 when the total is
			// 0.
			if (correctAnswers > 0)
			{
				ratio = (float)correctAnswers / totalAnswers;
			}

			tvPercents.Visibility = ViewStates.Invisible;
			// Example: 7 correct of 9 gives 0.777…, shown as "78%".
			tvPercents.Text = ((int)Math.Round(ratio * 100)) + "%";

			tvTotalAnswersLabel.Text = totalAnswers.ToString ();
			tvTotalAnswersLabel.Visibility = ViewStates.Invisible;

			tvCorrectAnswersLabel.Text = correctAnswers.ToString ();
			tvCorrectAnswersLabel.Visibility = ViewStates.Invisible;

			ivTotalAnswersBar.Visibility = ViewStates.Visible;
			ivCorrectAnswersBar.Visibility = ViewStates.Visible;



			scaleBarAnim1 = AnimationUtils.LoadAnimation(this, Resource.Animation.appear);
			scaleBarAnim1.StartOffset = 100;
			scaleBarAnim1.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) => {
				tvTotalAnswersLabel.Visibility = ViewStates.Visible;
			};
			ivTotalAnswersBar.StartAnimation(scaleBarAnim1);

			// Scales only the width, from 0 to the ratio, anchored on the left edge, so 0.5 fills
			// half the bar's width; FillAfter keeps that width after the animation ends.
			scaleBarAnim2 = new ScaleAnimation(0f, ratio, 1f, 1f, Dimension.RelativeToSelf, 0f, Dimension.RelativeToSelf, 0f);
			scaleBarAnim2.Duration = 1000;
			scaleBarAnim2.StartOffset = 1200;
			scaleBarAnim2.FillAfter = true;
			scaleBarAnim2.Interpolator = new DecelerateInterpolator();
			// Labels and percentage appear only once the correct bar has stopped growing.
			scaleBarAnim2.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) => {
				tvCorrectAnswersLabel.Visibility = ViewStates.Visible;
				tvPercents.Visibility = ViewStates.Visible;
			};
			ivCorrectAnswersBar.StartAnimation(scaleBarAnim2);

			scalePercentAnim = AnimationUtils.LoadAnimation(this, Resource.Animation.playerscore_anim);
			scalePercentAnim.StartOffset = 2300;
			tvPercents.StartAnimation(scalePercentAnim);

		}

		/// <summary>
		/// Highlights a selected mode button and makes an unselected one blank.
		/// </summary>
		private void ChangeButtonColor(ImageView button, bool selected)
		{
			if (selected)
				button.SetBackgroundResource(Resource.Drawable.blue_button1);
			else
				button.SetBackgroundResource(Resource.Drawable.blue_invisible);
		}
	}

	/// <summary>
	/// Copies the bundled SQLite file from the APK assets to the app's data directory.
	/// </summary>
	public static class SqlLiteDBHelper
	{
		private const string TAG = "SqlLiteDBHelper";

		public static void CopyDatabase (Activity context, bool overwriteIfExists)
		{
			string dbDir = DataManager.GetDataDir ();
			// The destination always has the asset's name, and an existing file is replaced
			// because the copy opens it with FileMode.Create.
			string dest = System.IO.Path.Combine (dbDir, "appdemo.sqlite");
			CopyFromAssets (context, "appdemo.sqlite", dest);
		}

		// Copy the file from asset to a destination file system
		private static bool CopyFromAssets (Activity context, string filename, string destPath)
		{
			try {
				using (Stream source = context.Assets.Open (filename)) {
					using (FileStream dest = new FileStream (destPath, FileMode.Create)) {
						// Buf == 1k buffer
						byte[] buf = new byte[1024];
						int len;
						// Read one block from the source, if the block is empty (0), were done!
						while ((len = source.Read (buf, 0, buf.Length)) > 0) {
							dest.Write (buf, 0, len);
						}
					}
				}
			} catch (Exception ex) {
				// Any failure in opening, reading or writing is logged under TAG and reported as
				// false rather than thrown.
				Log.Debug(TAG, "Copy Error: " + ex.ToString());
				return false;
			}
			return true;
		}
	}
}
