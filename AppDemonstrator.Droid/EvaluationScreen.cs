/*
 * Shows the result of a finished round: the counts of right and wrong answers, the percentage,
 * and, outside Learn mode, the base score, bonus and total, revealed one after another by timed
 * animations. OnCreate reads the round's figures from the Intent, works out the score, credits it
 * to the player and adds the correct answers to the statistics for the mode. In TestMulti, the
 * bonus and the trophy wait until the opponent's reply arrives in a callback. OnPause cancels the
 * animations, releases the image views and saves the player data, and the reply callback checks
 * for those released views before it updates the screen.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Views.Animations;
using AndroidHUD;
using Timer = System.Timers.Timer;

namespace AppDemonstrator.Droid
{
	/// <summary>
	/// NoHistory keeps this activity out of the back stack, so navigating away from it ends it and
	/// OnPause is the last place its data is saved.
	/// </summary>
	[Activity (Theme="@style/DefaultTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, NoHistory = true)]			
	public class EvaluationScreen : Activity
	{		
		AppDemonstrator.Core.AppMode mode ;
		/// <summary>
		/// These are fields rather than locals because the TestMulti reply callback reads and
		/// updates them after OnCreate has returned.
		/// </summary>
		int correctAnswers, baseScore, totalScore, bonus;

		/// <summary>
		/// OnPause disposes these views and sets them to null; the reply callbacks use a null
		/// ivTrophy to detect that the screen has gone.
		/// </summary>
		ImageView ivCorrectIcon, ivWrongIcon, ivPointsIcon, ivBonusIcon, ivTrophy, ivTimeIco, ivEule;
		TextView tvBonus, tvTotalScore;
		ProgressDialog pdPleaseWait;		
		ScaleAnimation scaleBarAnim1, scaleBarAnim2;
		Animation scalePercentAnim, scaleBaseAnim, scaleBonusAnim, scaleTotalAnim;

		protected override void OnCreate (Bundle bundle)
		{			
			base.OnCreate (bundle);		
			SetContentView (Resource.Layout.EvaluationScreen);

			LinearLayout viewLayoutEvalScreen = FindViewById<LinearLayout> (Resource.Id.viewEvalScreen);		
			viewLayoutEvalScreen.SetBackgroundDrawable (Settings.BG_Dimm);
			
			ivCorrectIcon = FindViewById<ImageView> (Resource.Id.correctIcon);
			ivWrongIcon = FindViewById<ImageView> (Resource.Id.wrongIcon);		
			ivPointsIcon = FindViewById<ImageView> (Resource.Id.icPoints);
			ivBonusIcon = FindViewById<ImageView> (Resource.Id.icBonus);
			ivEule = FindViewById<ImageView> (Resource.Id.ivEule);

			mode = (AppDemonstrator.Core.AppMode)Intent.GetIntExtra ("Mode", 0);
			int totalQuestions = Intent.GetIntExtra ("TotalQuestions", 0);
			correctAnswers = Intent.GetIntExtra ("CorrectAnswers", 0);
			// Stays 0 when nothing was answered correctly. For 7 of 10 correct it is 0.7, so the
			// green bar scales to 0.7, the red bar to 0.3 and the label reads 70%.
			float correctFactor = 0f;
			if (correctAnswers > 0)
				correctFactor = (float)correctAnswers / totalQuestions;	
			baseScore = AppDemonstrator.Core.AppDemoManager.CalculateBaseScore (mode, correctAnswers);			
			// The bonus is added on top later. Learn mode never adds one, so its total equals
			// the base score.
			totalScore = baseScore;
			
			ivTrophy = FindViewById<ImageView> (Resource.Id.ivTrophy);
			ivTimeIco = FindViewById<ImageView> (Resource.Id.ivTimeIco);
			ivTimeIco.Visibility = ViewStates.Invisible;								
				
			// The bonus in TestMulti depends on the opponent's result, so a wait dialog is shown
			// and the trophy stays hidden until the reply arrives.
			if (mode == AppDemonstrator.Core.AppMode.TestMulti) {
				pdPleaseWait = ProgressDialog.Show (this, "Warte auf Gegner...", "");
				ivTrophy.Visibility = ViewStates.Invisible;			

				int matchDuration = Intent.GetIntExtra("MatchDuration", 0);
				// Sent in the form READY_<correct>,<duration>; for 7 correct answers in 4200 this
				// gives "READY_7,4200", which is the same format parsed from the opponent below.
				string msg = "READY_" + correctAnswers + "," + matchDuration;								
				AppDemonstrator.Core.NetworkingManager.SendMessageToOpponent (msg, (bool success) => {
					//success
				});
				
				AppDemonstrator.Core.NetworkingManager.GetMessageFromOpponent (PlayerConnectionScreen.Opponent.Id, (string msgBack) => {					
					// The dialog is dismissed before the reply is examined, so it closes on every
					// branch, including the error branches.
					pdPleaseWait.Dismiss ();
									
					if (msgBack != null && msgBack.StartsWith ("READY_")) {					
						// Substring(6) drops the "READY_" prefix, so "READY_5,3900" splits into
						// "5" and "3900".
						string[] opponentMsgParams = msgBack.Substring (6).Split (new char[]{','});
						int opponentCorrectAnswers, opponentMatchDuration;
						// A reply with fewer than two fields, or one that isn't numeric, shows an
						// error and returns before any bonus or score is credited.
						if (opponentMsgParams.Length < 2
						    || !int.TryParse (opponentMsgParams [0], out opponentCorrectAnswers)
						    || !int.TryParse (opponentMsgParams [1], out opponentMatchDuration)) {
							AndHUD.Shared.ShowErrorWithStatus (this, "Es ist ein interner Fehler aufgetreten !", MaskType.Clear, TimeSpan.FromSeconds (1.5), null, null);
							return;
						}
				
						bonus = AppDemonstrator.Core.AppDemoManager.CalculateBonusMulti (baseScore, correctAnswers, opponentCorrectAnswers, matchDuration, opponentMatchDuration);
						totalScore += bonus;				
						// The player's score is credited only once the opponent's result is known, and
						// saved here too, since OnPause has already saved if the player left meanwhile.
						AppDemonstrator.Core.AppDemoManager.ThisPlayerInfo.Score += totalScore;						
						AppDemonstrator.Core.AppDemoManager.SavePlayerData ();
												
						RunOnUiThread (() => {
							// OnPause has released the views when the player left before the reply.
							if (ivTrophy == null) return;
							tvBonus.Text = "+ " + bonus.ToString ();
							tvTotalScore.Text = totalScore.ToString ();

							ivTrophy.Visibility = ViewStates.Visible;
							// More correct answers wins the trophy and fewer gets the skull. On a
							// tie the shorter match duration wins and the time icon marks that it
							// decided the result; equal durations also get the skull.
							if (correctAnswers > opponentCorrectAnswers)
								ivTrophy.SetImageResource (Resource.Drawable.ic_Trophy);
							else if (correctAnswers < opponentCorrectAnswers)
								ivTrophy.SetImageResource (Resource.Drawable.ic_GreySkull);	
							else {
								if (matchDuration < opponentMatchDuration) {
									ivTimeIco.Visibility = ViewStates.Visible;
									ivTrophy.SetImageResource (Resource.Drawable.ic_Trophy);
								} else {
									ivTrophy.SetImageResource (Resource.Drawable.ic_GreySkull);							
								}
							}
						});
					} else if (msgBack != null && msgBack.Contains ("ERR_OPPONENT_OFFLINE")) {
						// If the opponent is offline, the bonus is worked out with the opponent
						// counted as having 0 correct answers and a match duration of 9999999. The
						// player is then always shown the trophy.
						bonus = AppDemonstrator.Core.AppDemoManager.CalculateBonusMulti (baseScore, correctAnswers, 0, matchDuration, 9999999);
						totalScore += bonus;				
						AppDemonstrator.Core.AppDemoManager.ThisPlayerInfo.Score += totalScore;						
						AppDemonstrator.Core.AppDemoManager.SavePlayerData ();
					
						RunOnUiThread (() => {
							if (ivTrophy == null) return;
							tvBonus.Text = "+ " + bonus.ToString ();
							tvTotalScore.Text = totalScore.ToString ();

							ivTrophy.Visibility = ViewStates.Visible;							
							ivTrophy.SetImageResource (Resource.Drawable.ic_Trophy);
							
							AndHUD.Shared.ShowToast (this, "Ihr Gegner reagiert nicht !", MaskType.Clear,  TimeSpan.FromSeconds (1.5), true);
						});
					} else {						
						// Any other reply, including null, shows an error and credits no score, so
						// the player's total is left unchanged.
						AndHUD.Shared.ShowErrorWithStatus (this, "Es ist ein interner Fehler aufgetreten !", MaskType.Clear, TimeSpan.FromSeconds (1.5), null, null);
					}
				}, 25, 3);
			} else if (mode == AppDemonstrator.Core.AppMode.TestSingle) {
				// TestSingle needs no partner, so the bonus is added at once. The credited score
				// is saved by OnPause rather than here. Learn mode credits nothing to the player's
				// score.
				bonus = AppDemonstrator.Core.AppDemoManager.CalculateBonus (mode, baseScore, correctAnswers);
				totalScore += bonus;				
				AppDemonstrator.Core.AppDemoManager.ThisPlayerInfo.Score += totalScore;
			}
			
			// Every mode other than Learn and TestSingle counts toward the multiplayer
			// statistics.
			if (mode == AppDemonstrator.Core.AppMode.Learn) {
				AppDemonstrator.Core.AppDemoManager.StatsLearn.TotalCorrectAnswers += correctAnswers;
			} else if (mode == AppDemonstrator.Core.AppMode.TestSingle) {
				AppDemonstrator.Core.AppDemoManager.StatsTestSingle.TotalCorrectAnswers += correctAnswers;
			} else {
				AppDemonstrator.Core.AppDemoManager.StatsTestMulti.TotalCorrectAnswers += correctAnswers;
			}
		
			TextView tvCorrectCount = FindViewById<TextView> (Resource.Id.tvTotalAnswers);
			tvCorrectCount.Text = correctAnswers.ToString ();
			tvCorrectCount.Visibility = ViewStates.Invisible;			
			TextView tvWrongCount = FindViewById<TextView> (Resource.Id.tvCorrectAnswers);
			tvWrongCount.Text = (totalQuestions - correctAnswers).ToString ();
			tvWrongCount.Visibility = ViewStates.Invisible;			
			TextView tvPercentage = FindViewById<TextView> (Resource.Id.tvPercentage);
			tvPercentage.Text = (int)Math.Round (correctFactor * 100) + "%";
			tvPercentage.Visibility = ViewStates.Invisible;
			TextView tvBaseScore = FindViewById<TextView> (Resource.Id.tvBaseScore);
			tvBaseScore.Text = baseScore.ToString ();
			tvBaseScore.Visibility = ViewStates.Invisible;

			tvBonus = FindViewById<TextView> (Resource.Id.tvBonus);
			// The "?" stays until the opponent's reply replaces it with the real bonus.
			if (mode == AppDemonstrator.Core.AppMode.TestMulti)
				tvBonus.Text = "?";
			else
				tvBonus.Text = "+ " + bonus.ToString ();
			tvBonus.Visibility = ViewStates.Invisible;
			tvTotalScore = FindViewById<TextView> (Resource.Id.tvTotalScore);
			tvTotalScore.Text = totalScore.ToString ();
			tvTotalScore.Visibility = ViewStates.Invisible;	

			ImageView ivBarGreen = FindViewById<ImageView> (Resource.Id.barGreen);
			// The bar grows from the left edge (pivot at relative x 0) from zero width to
			// correctFactor. FillAfter keeps it at that width once the animation ends, and the
			// count label appears only after it finishes.
			scaleBarAnim1 = new ScaleAnimation (0f, correctFactor, 1f, 1f, Dimension.RelativeToSelf, 0f, Dimension.RelativeToSelf, 0f);
			scaleBarAnim1.Duration = 1000;
			scaleBarAnim1.StartOffset = 100;
			scaleBarAnim1.FillAfter = true;			
			scaleBarAnim1.Interpolator = new DecelerateInterpolator ();
			scaleBarAnim1.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) => {
				tvCorrectCount.Visibility = ViewStates.Visible;					
			};
			ivBarGreen.StartAnimation (scaleBarAnim1);						
			
			ImageView ivBarRed = FindViewById<ImageView> (Resource.Id.barRed);
			scaleBarAnim2 = new ScaleAnimation (0f, 1f - correctFactor, 1f, 1f, Dimension.RelativeToSelf, 0f, Dimension.RelativeToSelf, 0f);
			scaleBarAnim2.Duration = 1000;
			// Starts at 1200, just after the green bar ends at 100 + 1000, so the two bars fill
			// one after the other.
			scaleBarAnim2.StartOffset = 1200;
			scaleBarAnim2.FillAfter = true;			
			scaleBarAnim2.Interpolator = new DecelerateInterpolator ();
			scaleBarAnim2.AnimationEnd += (object sender, Animation.AnimationEndEventArgs e) => {
				tvWrongCount.Visibility = ViewStates.Visible;
			};			
			ivBarRed.StartAnimation (scaleBarAnim2);

			scalePercentAnim = AnimationUtils.LoadAnimation (this, Resource.Animation.ScaleAnimation);
			// Offsets continue the sequence: percentage at 2400, then base score and bonus
			// together at 3400, then the total at 4400.
			scalePercentAnim.StartOffset = 2400;			
			tvPercentage.StartAnimation (scalePercentAnim);
			
			if (mode != AppDemonstrator.Core.AppMode.Learn) {
				scaleBaseAnim = AnimationUtils.LoadAnimation (this, Resource.Animation.ScaleAnimation);
				scaleBaseAnim.StartOffset = 3400;			
				tvBaseScore.StartAnimation (scaleBaseAnim);
				scaleBonusAnim = AnimationUtils.LoadAnimation (this, Resource.Animation.ScaleAnimation);
				scaleBonusAnim.StartOffset = 3400;				
				tvBonus.StartAnimation (scaleBonusAnim);	
				
				scaleTotalAnim = AnimationUtils.LoadAnimation (this, Resource.Animation.ScaleAnimation);
				scaleTotalAnim.StartOffset = 4400;					
				tvTotalScore.StartAnimation (scaleTotalAnim);					
			} else {		
				// Learn mode has no score, so the bonus row is removed and the owl image is
				// shown in its place.
				LinearLayout llBonusLayout = FindViewById<LinearLayout> (Resource.Id.icBonusLayout);
				llBonusLayout.Visibility = ViewStates.Gone;
				ivEule.Visibility = ViewStates.Visible;
			}
		}		
		
		protected override void OnStart ()
		{			
			base.OnStart ();			
		}

		/// <summary>
		/// Cancels and disposes the animations and image views and sets each field to null. The
		/// null checks mean a second pause does nothing further, and the pending reply callback
		/// sees the cleared views and skips its screen update.
		/// </summary>
		protected override void OnPause ()
		{
			base.OnPause ();

			if (scaleBarAnim1 != null) {
				scaleBarAnim1.Cancel ();
				scaleBarAnim1.Dispose ();
				scaleBarAnim1 = null;
			}
			if (scaleBarAnim2 != null) {
				scaleBarAnim2.Cancel ();
				scaleBarAnim2.Dispose ();
				scaleBarAnim2 = null;
			}
			if (scalePercentAnim != null) {
				scalePercentAnim.Cancel ();
				scalePercentAnim.Dispose ();
				scalePercentAnim = null;
			}
			if (scaleBaseAnim != null) {
				scaleBaseAnim.Cancel ();
				scaleBaseAnim.Dispose ();
				scaleBaseAnim = null;
			}
			if (scaleBonusAnim != null) {
				scaleBonusAnim.Cancel ();
				scaleBonusAnim.Dispose ();
				scaleBonusAnim = null;
			}

			if (ivCorrectIcon != null) {
				ivCorrectIcon.Dispose ();
				ivCorrectIcon = null;
			}
			if (ivWrongIcon != null) {
				ivWrongIcon.Dispose ();
				ivWrongIcon = null;
			}
			if (ivPointsIcon != null) {
				ivPointsIcon.Dispose ();
				ivPointsIcon = null;
			}
			if (ivBonusIcon != null) {
				ivBonusIcon.Dispose ();
				ivBonusIcon = null;
			}
			if (ivTimeIco != null) {
				ivTimeIco.Dispose ();
				ivTimeIco = null;
			}			
			if (ivTrophy != null) {
				ivTrophy.Dispose ();
				ivTrophy = null;
			}	
			if (ivEule != null) {
				ivEule.Dispose ();
				ivEule = null;
			}						
			
			// Saves the score credited in OnCreate for TestSingle. In TestMulti the score is
			// credited later, so the reply callback saves it again itself.
			AppDemonstrator.Core.AppDemoManager.SavePlayerData ();		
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
