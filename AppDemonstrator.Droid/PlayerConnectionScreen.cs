/*
 * Lets a registered player challenge another player by nickname, or receive challenges, and starts
 * a multiplayer game when one side accepts. On resume the player logs in, and a background loop
 * asks the server for invites every 5 s. Sending an invite stops that loop. It restarts it, with a
 * fresh login, when the invite fails, is declined or gets no reply. The accepting side picks 10
 * random questions and sends "ACCEPTED_" followed by their comma-separated ids. The inviter parses
 * that reply, so both sides open CountdownScreen with the same ids. Pausing stops polling and logs
 * out unless a game was started.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;

using AndroidHUD;

using AppDemonstrator.Core;
using AppDemonstrator.Core.Business;
using AppDemonstrator.Core.Business.Managers;
using AppDemonstrator.Core.Misc;

namespace AppDemonstrator.Droid
{
	[Activity (Theme = "@style/DefaultTheme", 
	           ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, NoHistory = true)]			
	public class PlayerConnectionScreen : Activity
	{
		Button btnSendInvite;
		ListView lvLastPlayer;

		/// <summary>
		/// Replaced on every resume and disposed in OnDestroy.
		/// </summary>
		RemotePlayerAdapter rpaAdapter;

		/// <summary>
		/// Set only here, when an invite is accepted on either side, and cleared on every resume.
		/// </summary>
		public static PlayerInfo Opponent { get; private set; }

		ProgressDialog pdPleaseWait;
		EditText etNicknameOfOpponent;

		ImageView ivMyStatus;

		/// <summary>
		/// True while a CheckForInvite request or an incoming-invite dialog is outstanding. The
		/// polling loop sends no request while it is set.
		/// </summary>
		bool isCheckingForInvite;
		/// <summary>
		/// Cleared on pause and when an invite is sent. Both the polling loop and
		/// CheckInviteCallback stop acting once it is false.
		/// </summary>
		bool runInviteCheck;
		/// <summary>
		/// Numbers the polling loops. Only the latest one keeps running, so a loop stopped and
		/// restarted within its delay does not poll beside the new one.
		/// </summary>
		int inviteCheckRun;

		/// <summary>
		/// Set by StartGame so that OnPause skips the logout when leaving for the game.
		/// </summary>
		bool isPlaying;
		/// <summary>
		/// Set by either button of the invite dialog. The 10 s timer closes the dialog only while
		/// this is false.
		/// </summary>
		bool inviteAnswered;

		AlertDialog inviteAlert;
			
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
  
			SetContentView (Resource.Layout.PlayerConnectionScreen);

			LinearLayout RootLayout = FindViewById<LinearLayout> (Resource.Id.PlayerConnectionScreenRoot);
			RootLayout.SetBackgroundDrawable (Settings.BG);

			ivMyStatus = FindViewById<ImageView> (Resource.Id.ivMyStatus);

			etNicknameOfOpponent = FindViewById<EditText> (Resource.Id.etNicknameOfOpponent);

			btnSendInvite = FindViewById<Button> (Resource.Id.btnSendInvite);
			btnSendInvite.Click += delegate(object sender, EventArgs e) 
			{
				// Whitespace-only input and the player's own nickname count as empty. The nickname
				// is compared trimmed, as it is sent.
				if(string.IsNullOrWhiteSpace(etNicknameOfOpponent.Text) 
				   || etNicknameOfOpponent.Text.Trim().Equals(AppDemoManager.ThisPlayerInfo.Nickname))
				{
					ShowToast("Bitte geben Sie einen Nicknamen ein !");
					return;
				}

				// While an invite is pending, the button is off and polling is stopped, so
				// CheckInviteCallback drops incoming invites. Every failure path below re-enables
				// the button and restarts polling.
				this.btnSendInvite.Enabled = false;
				runInviteCheck = false;

				pdPleaseWait = ProgressDialog.Show(this, "Versende Einladung", "Bitte warten...");

				// The trimmed nickname is captured once and used for the request, the messages and
				// the saved Opponent.
				string opponentNick = etNicknameOfOpponent.Text.Trim();

				NetworkingManager.SendInvite(opponentNick, (opponentId) =>
				{
					pdPleaseWait.Dismiss();

					// A positive value is the opponent's id. Zero or a negative value is an error
					// code, matched in the else branch.
					if(opponentId > 0)
					{
						pdPleaseWait = ProgressDialog.Show(this, "Warte auf Gegenspieler", "Bitte warten...");

						NetworkingManager.GetMessageFromOpponent(opponentId, (msg) =>
						{
							// A null message is treated as no reaction. Any non-null message not
							// starting with "ACCEPTED", such as "DECLINE", counts as a refusal.
							if(msg != null)
							{
								if(msg.StartsWith("ACCEPTED"))
								{
									// The text after the first underscore holds the ids. For
									// example, "ACCEPTED_3,17,42" gives "3,17,42", which becomes
									// qIds [3, 17, 42].
									string questionIds = msg.Split('_')[1];
									string[] str = questionIds.Split(',');
									int[] qIds = new int[str.Length];
									for(int i = 0; i < str.Length; i++)
									{
										qIds[i] = Convert.ToInt32(str[i]);
									}
										
									// The opponent is built from the returned id and the trimmed
									// nickname, then stored in the last-player list before the
									// game starts.
									Opponent = new PlayerInfo();
									Opponent.Id = opponentId;
									Opponent.Nickname = opponentNick;

									AppDemoManager.SaveLastPlayer(Opponent);

									StartGame(qIds);
								}
								else 
								{
									ShowToast("'" + opponentNick + "' hat die Herausforderung abgelehnt !");
									btnSendInvite.Enabled = true;
									// The default doLogin is true, so polling resumes only after a
									// new successful login.
									StartInviteChecking();
								}
							}
							else
							{
								ShowToast("'" + opponentNick + "' hat nicht reagiert !");
								btnSendInvite.Enabled = true;
								StartInviteChecking();
							}

							// Reached on every branch, after the reply has been handled.
							pdPleaseWait.Dismiss();
						}, 20);
					}
					else
					{
						if(opponentId == NetworkingManager.SendInviteErrPlayerNotExist) 
							ShowToast("Ein Spieler mit diesem Namen existiert nicht !");
						else if(opponentId == NetworkingManager.SendInviteErrAlreadyPlaying)
							ShowToast("Der Spieler spielt bereits !");
						else if(opponentId == NetworkingManager.SendInviteErrPlayerOffline)
							ShowToast("Der Spieler ist offline !");
						else
							ShowToast("Einladung konnte nicht verschickt werden !");
						
						btnSendInvite.Enabled = true;
						StartInviteChecking();
					}
				});
			};

			lvLastPlayer = FindViewById<ListView> (Resource.Id.lvLastPlayer);
			lvLastPlayer.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e) {
				etNicknameOfOpponent.Text = rpaAdapter[e.Position].Nickname;
			};
		}

		protected override void OnStart ()
		{
			base.OnStart ();
		}

		protected override void OnResume()
		{
			base.OnResume();

			AppDemoManager.LoadPlayerData();
			// The previous opponent is cleared each time the screen returns.
			Opponent = null;

			isPlaying = false;
			btnSendInvite.Enabled = false;

			List<PlayerInfo> lastPlayerForDisplay = new List<PlayerInfo>();
			// A single placeholder with Id -1 makes the adapter show the empty item until login
			// supplies the real list.
			lastPlayerForDisplay.Add(new PlayerInfo() { Id = -1 });

			this.rpaAdapter = new RemotePlayerAdapter(this, lastPlayerForDisplay);
			this.lvLastPlayer.Adapter = this.rpaAdapter;
			this.lvLastPlayer.InvalidateViews();

			if(AppDemoManager.ThisPlayerInfo.IsRegistered)
			{
				AppDemoManager.ThisPlayerInfo.Status = PlayerStatus.Available;
				DisplayMyStatus();

				NetworkingManager.Login((playerId) =>
					{
						if(playerId > 0)
						{
							// No second login is needed here, since this callback follows a
							// successful one. The send button is enabled only after that login
							// succeeds.
							StartInviteChecking(false);

							btnSendInvite.Enabled = true;

							if(AppDemoManager.LastPlayer != null && AppDemoManager.LastPlayer.Count > 0)
							{
								lastPlayerForDisplay = new List<PlayerInfo>(AppDemoManager.LastPlayer);
								// The list is a reversed copy, so the last entry of LastPlayer
								// appears at the top.
								lastPlayerForDisplay.Reverse();

								this.rpaAdapter = new RemotePlayerAdapter(this, lastPlayerForDisplay);
								this.lvLastPlayer.Adapter = this.rpaAdapter;
								this.lvLastPlayer.InvalidateViews();
							}
						}	

						DisplayMyStatus();
					});
			}
			else
			{
				// An unregistered player may only go to registration or leave the screen.
				Android.App.AlertDialog.Builder builder = new 
					Android.App.AlertDialog.Builder(this)
					.SetTitle("Sie sind nicht registriert !")
					.SetPositiveButton("Jetzt registrieren", (sender, args) => 
						{ 	
							StartActivity(typeof(SettingsScreen));								
						})
					.SetNegativeButton("Schließen", (sender, args) => 
						{ 	
							OnBackPressed();
						});
				builder.Show();		
			}
		}

		protected override void OnPause()
		{
			base.OnPause();

			// Clearing the flag ends the polling loop after its current 5 s delay.
			runInviteCheck = false;

			// When StartGame has run, the player stays logged in.
			if(AppDemoManager.ThisPlayerInfo.IsRegistered && !isPlaying)
			{
				NetworkingManager.Logout((success) => { });
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy ();

			if(rpaAdapter != null)
			{
				rpaAdapter.Dispose();
				rpaAdapter = null;
			}
		}
			
		public override void OnBackPressed ()
		{
			base.OnBackPressed ();
			OverridePendingTransition (Resource.Animation.slide_from_left, Resource.Animation.slide_to_right);
		}

		void ShowToast(string msg)
		{
			// The HUD is marshalled to the UI thread, because this method is called from network
			// callbacks.
			RunOnUiThread(() =>
			{
				AndHUD.Shared.ShowErrorWithStatus(this, msg, MaskType.Black, TimeSpan.FromSeconds(2));
			});
		}

		void StartInviteChecking(bool doLogin = true)
		{
			if(doLogin)
			{
				NetworkingManager.Login((playerId) =>
				{
					if(playerId > 0)
						InviteChecking();
				});
				return;
			}

			InviteChecking();
		}

		void InviteChecking()
		{
			runInviteCheck = true;
			isCheckingForInvite = false;
			int run = ++inviteCheckRun;

			// Polls every 5 s until runInviteCheck is cleared or a new loop starts. Either ends the
			// loop after the current delay.
			System.Threading.Tasks.Task.Factory.StartNew(async () =>
			{
				while(runInviteCheck && run == inviteCheckRun)
				{	
					// A new request is sent only when no earlier request or open invite dialog is
					// pending.
					if(!isCheckingForInvite)
					{
						isCheckingForInvite = true;

						NetworkingManager.CheckForInvite(CheckInviteCallback);
					}

					await System.Threading.Tasks.Task.Delay(5000);
				}
			});
		}

		void CheckInviteCallback(PlayerInfo opponent)
		{			
			// The flag is cleared first so the next poll can ask again. It is set again just below
			// if an invite arrived.
			isCheckingForInvite = false;

			// Results that arrive after polling stopped are dropped.
			if(!runInviteCheck)
				return;

			if(opponent != null)
			{
				// The flag stays set while the dialog is open, so no further invite is fetched.
				isCheckingForInvite = true;

				this.RunOnUiThread(() => 
				{
					inviteAnswered = false;

					this.inviteAlert = new AlertDialog.Builder(this)
						.SetTitle(opponent.Nickname + " fordert Sie heraus !")
						.SetPositiveButton("Annehmen", (sender, args) => 
							{
								inviteAnswered = true;

								this.pdPleaseWait = ProgressDialog.Show(this, "Bereite Duell vor", "Bitte warten...");

								Opponent = opponent;
								AppDemoManager.SaveLastPlayer(Opponent);

								SendAcceptToOpponent();
							})
						.SetNegativeButton("Ablehnen", (sender, args) => 
							{
								inviteAnswered = true;

								// "DECLINE" reaches the inviter's refusal branch, because it does
								// not start with "ACCEPTED".
								NetworkingManager.SendMessageToOpponent("DECLINE", (success) => { });

								isCheckingForInvite = false;
							})
						.Create();

					this.inviteAlert.Show();
					// The dialog is captured so the timer can tell whether the dialog still shown
					// is this one.
					AlertDialog shownAlert = this.inviteAlert;

					// An unanswered invite closes itself after 10 s (a later invite keeps its own timer).
					// The Login call there resets
					// the session before polling resumes.
					System.Threading.Tasks.Task.Factory.StartNew(async () =>
					{
						await System.Threading.Tasks.Task.Delay(10000);

						RunOnUiThread(() => 
						{ 
							if(!inviteAnswered && inviteAlert == shownAlert)
							{
								if(inviteAlert != null)
									inviteAlert.Dismiss();

								NetworkingManager.Login((playerId) => 
								{
									isCheckingForInvite = false;
								});
							}
						});
					});
				});
			}
		}

		void SendAcceptToOpponent()
		{
			// The ids of 10 random questions become the payload. For example, ids 3, 17 and 42
			// build "3,17,42,".
			List<Question> qs = QuestionManager.GetRandomQuestions(10);

			string msg = "";

			int[] ids = new int[qs.Count];
			int index = 0;

			foreach(Question q in qs)
			{
				msg += q.Id + ",";

				ids[index++] = q.Id;
			}

			// This drops the trailing comma, so "3,17,42," becomes "3,17,42".
			msg = msg.Substring(0, msg.Length - 1);

			NetworkingManager.SendMessageToOpponent("ACCEPTED_" + msg, (success) =>
				{
					if(success)
					{
						// After a successful send, the code waits 1 s, then starts the game with
						// the same ids it sent.
						System.Threading.Thread.Sleep(1000);

						pdPleaseWait.Dismiss();

						StartGame(ids);
					}
					else
					{
						ShowToast("'" + Opponent.Nickname + "' hat das Duell abgebrochen !");
					}
				});
		}

		void StartGame(int[] questionIds) 
		{
			// Set before the activity switch, so the OnPause that follows skips the logout.
			this.isPlaying = true;

			// The question ids, an Init flag and the TestMulti mode are passed to the countdown
			// screen.
			Intent gameIntent = new Intent(this, typeof(CountdownScreen));
			gameIntent.PutExtra("QuestionIds", questionIds);
			gameIntent.PutExtra("Init", true);
			gameIntent.PutExtra("Mode", (int)AppMode.TestMulti);

			this.StartActivity(gameIntent);
			this.OverridePendingTransition (Resource.Animation.fadein, Resource.Animation.fadeout);
		}

		void DisplayMyStatus()
		{
			// Any status other than Offline or Available shows the in-game icon.
			if(AppDemoManager.ThisPlayerInfo.Status == PlayerStatus.Offline)
			{
				ivMyStatus.SetImageResource(Resource.Drawable.offline);
			}
			else if(AppDemoManager.ThisPlayerInfo.Status == PlayerStatus.Available)
			{
				ivMyStatus.SetImageResource(Resource.Drawable.online);
			}
			else
			{
				ivMyStatus.SetImageResource(Resource.Drawable.ingame);
			}
		}
	
		#region subclasses

		/// <summary>
		/// Feeds the last-player list. The list is either one placeholder or real players.
		/// </summary>
		public class RemotePlayerAdapter : BaseAdapter<PlayerInfo> 
		{
			PlayerConnectionScreen context;
			List<PlayerInfo> items;

			public RemotePlayerAdapter(PlayerConnectionScreen context, List<PlayerInfo> items) {
				this.context = context;
				this.items = items;
			}	

			public override long GetItemId(int position)
			{
				// The item id is the player id, which is -1 for the placeholder.
				return items[position].Id;
			}		

			public override PlayerInfo this[int position] 
			{  
				get { return items[position]; }
			}

			public override int Count 
			{
				get { return items.Count; }
			}			

			public override View GetView(int position, View convertView, ViewGroup parent) 
			{
				PlayerInfo pInfo = items[position];

				View view = null;
				// The empty layout is used only when the list holds just the negative-id
				// placeholder. Each call inflates a new view, and convertView is not reused.
				if (items.Count == 1 && pInfo.Id < 0) 
				{
					view = context.LayoutInflater.Inflate(Resource.Layout.EmptyItem, null);
				}
				else
				{	
					view = context.LayoutInflater.Inflate(Resource.Layout.LastPlayerItem, null);

					TextView tvPlayerName = view.FindViewById<TextView>(Resource.Id.tvPlayerName);
					tvPlayerName.Text = pInfo.Nickname;

					ImageView ivPlayerStatus = view.FindViewById<ImageView>(Resource.Id.ivPlayerStatus);

					if(pInfo.Status == PlayerStatus.Offline)
					{
						ivPlayerStatus.SetImageResource(Resource.Drawable.offline);
					}
					else if(pInfo.Status == PlayerStatus.Available)
					{
						ivPlayerStatus.SetImageResource(Resource.Drawable.online);
					}
					else
					{
						ivPlayerStatus.SetImageResource(Resource.Drawable.ingame);
					}
				}

				return view;
			}
		}

		#endregion
	}
}
