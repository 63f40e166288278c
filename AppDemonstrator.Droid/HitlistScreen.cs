/*
 * Shows a leaderboard from the "Ranking" intent extra, which holds "nickname,score" entries joined
 * by '|' with the player's rank as the last segment. OnCreate splits that text into two parallel
 * lists and passes them to the nested adapter, together with the player's zero-based row index.
 * The adapter builds each row with a staggered animation, and the last row's animation end calls
 * back into HitlistScreen. When the player ranks outside the list, that callback reveals the dots
 * and a separate row with the player's own name and score.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Misc;
using Android.Views.Animations;

namespace AppDemonstrator.Droid
{
	[Activity (Theme = "@style/DefaultTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class HitlistScreen : Activity
	{
		/// <summary>
		/// Number of leaderboard places; a rank above this is shown in the separate player row
		/// instead of being highlighted in the list.
		/// </summary>
		private const int RANKING_COUNT = 10;
		private const string TAG = "HitlistScreen";
		private List<string> nicknames = new List<string>();
		private List<string> scores = new List<string>();
		/// <summary>
		/// One-based rank taken from the last segment of the extra; the initial value is replaced
		/// in OnCreate.
		/// </summary>
		private int playerRank = 1;

		private ListView lvRanking;
		private ImageView ivDots;
		private LinearLayout llPlayerRank;


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Create your application here
			SetContentView (Resource.Layout.HitlistDialog);
			LinearLayout llMain = this.FindViewById<LinearLayout>(Resource.Id.ll_hitlistdialog);
			llMain.SetBackgroundDrawable (Settings.BG);

			TextView tvTitel = this.FindViewById<TextView>(Resource.Id.tv_hitlist_titel);
			tvTitel.SetText (Resource.String.hitlist_titel);

			//extract extras
			string ranking = Intent.GetStringExtra ("Ranking");
			// Example: "Anna,120|Ben,90|12" splits into three segments; the first two become rows
			// and "12" becomes the rank.
			string[] rankingResults = ranking.Split (new Char [] { '|' });
			// Stops one short of the end because the last segment is the rank, not a row; a
			// segment without a comma makes rankingResult[1] throw.
			for (int i = 0; i < rankingResults.Length - 1; i++) {
				string[] rankingResult = rankingResults[i].Split (new Char [] { ',' });
				nicknames.Add (rankingResult[0]);
				scores.Add (rankingResult[1]);
			}

			playerRank = Convert.ToInt32(rankingResults[rankingResults.Length - 1]);
						
			this.lvRanking = FindViewById<ListView> (Resource.Id.lv_hitlist);
			// Converts the rank to a row index: rank 3 highlights row 2, and a rank of 0 or less
			// becomes -1 so no row matches. Rank 12 gives 11, which no row reaches when only ten
			// rows are sent.
			lvRanking.Adapter = new HitlistAdapter (this, nicknames, scores, (playerRank > 0 ? playerRank - 1 : -1));
			// The list only displays results, so disabling it stops rows from reacting to taps.
			lvRanking.Enabled = false;

			this.ivDots = FindViewById<ImageView> (Resource.Id.iv_hitlist_dots);
			// Stays hidden until HitlistAnimationFinished runs after the last row has animated.
			ivDots.Visibility = ViewStates.Invisible;

			this.llPlayerRank = FindViewById<LinearLayout> (Resource.Id.ll_hitlist_playerrank);
			llPlayerRank.Visibility = ViewStates.Invisible;

			// Fills the separate player row only for ranks past the list, e.g. rank 12; it stays
			// invisible until the row animations end.
			if (playerRank > RANKING_COUNT) {
				TextView tvRankingPos = FindViewById<TextView>(Resource.Id.tv_hitlist_nmb);
				tvRankingPos.Text = playerRank.ToString() + ".";

				TextView tvRankingName = FindViewById<TextView>(Resource.Id.tv_hitlist_name);
				tvRankingName.Text = AppDemoManager.ThisPlayerInfo.Nickname;

				TextView tvRankingScore = FindViewById<TextView>(Resource.Id.tv_hitlist_score);
				tvRankingScore.Text = AppDemoManager.GetScoreFormatted();
			}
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

		/// <summary>
		/// Disposes the adapter and list view and clears the field, so the managed wrappers are
		/// released together with the activity.
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			if (lvRanking != null) {
				if (lvRanking.Adapter != null) {
					lvRanking.Adapter.Dispose();
					lvRanking.Adapter = null;
				}
				lvRanking.Dispose();
				lvRanking = null;
			}
		}

		#region Hitlist Adapter
		/// <summary>
		/// Builds rows from the parallel nickname and score lists and marks the row at playerIndex
		/// with the alternate layout.
		/// </summary>
		private class HitlistAdapter : BaseAdapter<string>
		{
			private HitlistScreen context;
			private List<string> nicknames;
			private List<string> scores;
			/// <summary>
			/// Zero-based row to highlight, or -1 when none.
			/// </summary>
			private int playerIndex;

			public HitlistAdapter(HitlistScreen context, List<string> nicknames, List<string> scores, int playerIndex) : base()
			{
				this.context = context;
				this.nicknames = nicknames;
				this.scores = scores;
				this.playerIndex = playerIndex;
			}


			public override long GetItemId (int position)
			{
				return position;
			}

			/// <summary>
			/// Returns null for every position; GetView reads the lists directly instead of going
			/// through this indexer.
			/// </summary>
			public override string this[int position]  {
				get { return null; }
			}

			public override int Count {
				get { return this.nicknames.Count; }
			}
			
			//ViewGroup ist Eltern Layout
			//ConvertView: Wenn es vorher existierte, aber jetzt kein Sichtbarer ist, dann hier referenziert, ansonsten null.
			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				View view = null;
				// A new view is inflated on every call, so each row gets its layout and a fresh
				// animation.
				if (position == playerIndex) view = context.LayoutInflater.Inflate (Resource.Layout.rankinglist_item2, null);
				else view = context.LayoutInflater.Inflate (Resource.Layout.rankinglist_item, null);

				TextView tvRankingPos = view.FindViewById<TextView>(Resource.Id.tv_hitlist_nmb);
				tvRankingPos.Text = (position + 1).ToString() + ".";
				TextView tvRankingName = view.FindViewById<TextView>(Resource.Id.tv_hitlist_name);
				tvRankingName.Text = nicknames[position];
				TextView tvRankingScore = view.FindViewById<TextView>(Resource.Id.tv_hitlist_score);
				// Scores are kept as text and converted here; a non-numeric score throws
				// FormatException.
				tvRankingScore.Text = AppDemoManager.FormatScore(Convert.ToInt32(scores[position]));

				var listViewAnimator = AnimationUtils.LoadAnimation (context, Resource.Animation.hitlist_dots);
				// Staggers the rows by 150 ms each, so row 0 starts at once and row 3 starts after
				// 450 ms.
				listViewAnimator.StartOffset = position * 150;
				// Only the last row reports the end, after the whole cascade; with an empty list
				// no row is built and the callback never fires.
				if (position == nicknames.Count - 1) {
					listViewAnimator.AnimationEnd += (sender, e) => {
						context.HitlistAnimationFinished ();
					};
				}
				view.StartAnimation (listViewAnimator);
				return view;
			}
		}
		#endregion

		/// <summary>
		/// Runs once the last row has animated; for a rank inside the list there is nothing more to
		/// show.
		/// </summary>
		public void HitlistAnimationFinished()
		{
			if (playerRank > RANKING_COUNT) {
				ivDots.Visibility = ViewStates.Visible;
				var animation = AnimationUtils.LoadAnimation(this, Resource.Animation.hitlist_dots);
				// Delays the player row by 100 ms after the list so it appears as the final step.
				animation.StartOffset = 100;

				llPlayerRank.Visibility = ViewStates.Visible;
				llPlayerRank.StartAnimation(animation);
			}

		}
	}
}
