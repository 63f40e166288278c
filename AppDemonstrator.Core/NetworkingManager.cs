/*
 * Wraps the game's server calls as fire-and-forget async methods that each report through a
 * callback. Most methods join their fields with '|', pass the text through Utils.Encrypt, escape
 * '+' and send it as the single pinfo query parameter of a GET to a script under POST_URL. Replies
 * starting with or containing "ERR" are mapped to the negative codes declared below, and other
 * replies are usually passed through Utils.Decrypt. Several methods read and write the shared
 * AppDemoManager.ThisPlayerInfo and AppDemoManager.LastPlayer. Register or login supplies the Id
 * and credentials that the later calls send.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AppDemonstrator.Core.Misc;

namespace AppDemonstrator.Core
{
	public class NetworkingManager
	{
		#region Constants

		/// <summary>
		/// The base must end with '/', because every method appends a relative script path directly
		/// to it; the APPDEMO_SERVER environment variable replaces the built-in default.
		/// </summary>
		private static readonly string POST_URL = Environment.GetEnvironmentVariable("APPDEMO_SERVER") ?? "http://203.0.113.10/appdemonstrator/";

		/// <summary>
		/// These codes are the values handed to callbacks: failures are negative, and RegisterOk
		/// (0) is the only success value Register reports.
		/// </summary>
		public const int MailErrNoPlayer = -1;

		public const int RegisterOk = 0;
		public const int RegisterErrNickExists = -1;
		public const int RegisterErrEmailExists = -2;

		public const int SendInviteErrPlayerNotExist = -1;
		public const int SendInviteErrAlreadyPlaying = -2;
		public const int SendInviteErrPlayerOffline = -3;

		#endregion

		#region Public methods

		/// <param name="callback">True if the server answered with an empty response</param>
		public static async void ChangePassword (string newPwd, Action<bool> callback)
		{
			// Stays false on a network error or a non-empty reply, so success means the server
			// answered with an empty body.
			bool result = false;

			using (var webClient = new MyWebClient() { Timeout = 5000 })
			{
				string postDataString = AppDemoManager.ThisPlayerInfo.Id + "|" + newPwd;
				postDataString = Utils.Encrypt (postDataString);
				// In a query string an unescaped '+' is decoded as a space, which would corrupt
				// the encrypted payload before the server decrypts it.
				postDataString = postDataString.Replace ("+", "%2B"); // Encrypted data can contain + sign
				string url = POST_URL + "change_pwd.php?pinfo=" + postDataString;

				try
				{					
					string response = await webClient.DownloadStringTaskAsync (url);

					if (string.IsNullOrEmpty (response))
						result = true;
				}
				catch (Exception ex)
				{
					Console.WriteLine ("ChangePassword Error: " + ex.ToString ());
				}					
			}

			callback (result);
		}

		/// <param name="callback">Parameter will be -1 if no player with this email exists, otherwise 0</param>
		public static async void SendPasswordToUser (string email, Action<int> callback)
		{
			// Zero is also reported when the request throws or the reply has no ERR_NO_PLAYER
			// marker, so the caller cannot tell a network failure from a sent mail.
			int result = 0;

			using (var webClient = new MyWebClient () { Timeout = 5000 })
			{
				string postDataString = email;
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "multiplayer/send_mail.php?pinfo=" + postDataString;			

				try
				{
					string response = await webClient.DownloadStringTaskAsync (url);
					if (!string.IsNullOrEmpty (response) && response.Contains ("ERR_NO_PLAYER"))
					{
						result = MailErrNoPlayer;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("SendPasswordToUser Error: " + ex.ToString ());
				}
			}

			callback (result);
		}

		/// <param name="callback">Returns the decrypted server response as string</param>
		public static async void PublishScore (Action<string> callback)
		{
			// Stays null on failure or on an empty reply; only a non-empty reply is decrypted
			// before being handed to the callback.
			string response = null;
			using (var webClient = new MyWebClient () { Timeout = 5000 })
			{
				string postDataString = AppDemoManager.ThisPlayerInfo.Id + "|" + AppDemoManager.ThisPlayerInfo.Score;
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "score_handler.php?pinfo=" + postDataString;

				try
				{
					response = await webClient.DownloadStringTaskAsync (url);
					if (!string.IsNullOrEmpty (response))
					{
						response = Utils.Decrypt (response);
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("PublishScore Error: " + ex.ToString ());
				}

			}
			callback (response);
		}

		/// <param name="initialRegister">- initialRegister = false: Login<para/>- initialRegister = true: Register</param>
		/// <returns>Sets the playerInfo parameters player's nickname and id after register/login. 
		/// Parameter returned by callback is: 0 if nick and login information is valid, -1 if nickname already exists, -2 if email already exists, -3 otherwise</returns>
		public static async void Register (PlayerInfo playerInfo, bool initialRegister, Action<int> callback)
		{
			// -3 covers an empty reply, an unrecognised ERR_ code, a failed login and any
			// exception.
			int result = -3; // See result description on top to understand these values

			using (var webClient = new MyWebClient() { Timeout = 5000 })
			{
				// The fields come from the playerInfo argument, but results are written to
				// AppDemoManager.ThisPlayerInfo. Registering sends nickname|email|password|score,
				// and logging in sends only email|password.
				string postDataString = "";
				if (initialRegister) {
					postDataString = playerInfo.Nickname + "|" +
					playerInfo.Email + "|" +
					playerInfo.Password + "|" +
					playerInfo.Score;
				} else {
					postDataString = playerInfo.Email + "|" + playerInfo.Password;
				}
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B"); // Encrypted data can contain + sign

				if (initialRegister) {
					string url = POST_URL + "multiplayer/register.php?pinfo=" + postDataString;

					try
					{					
						var response = await webClient.DownloadStringTaskAsync (url);

						if (!string.IsNullOrEmpty (response)) {
							// ERR_ replies are checked before decrypting because error codes
							// arrive as plain text. Only a successful reply is encrypted.
							if (response.StartsWith ("ERR_")) {
								if (response.Contains ("ERR_REGISTER_NICK_EXISTS"))
									result = RegisterErrNickExists;
								else if (response.Contains ("ERR_EMAIL_EXISTS"))
									result = RegisterErrEmailExists;
							} else {
								response = Utils.Decrypt (response);
								// The decrypted reply is the new player id; a non-numeric reply
								// throws into the catch below, which clears the stored identity.
								AppDemoManager.ThisPlayerInfo.Id = int.Parse (response);
								AppDemoManager.SavePlayerData ();
								result = RegisterOk;
							}
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine ("Register Error: " + ex.ToString ());
						// The catch resets the shared player to Id -1 with empty credentials.
						// Callers then see an unregistered player and result -3.
						AppDemoManager.ThisPlayerInfo.Id = -1;
						AppDemoManager.ThisPlayerInfo.Nickname = "";
						AppDemoManager.ThisPlayerInfo.Email = "";
						AppDemoManager.ThisPlayerInfo.Password = "";		
					}
				}
				else
				{
					string url = POST_URL + "multiplayer/logon.php?pinfo=" + postDataString;

					try
					{					
						var response = await webClient.DownloadStringTaskAsync (url);

						if (!string.IsNullOrEmpty (response) && !response.StartsWith ("ERR_")) {
							response = Utils.Decrypt (response);
							// The decrypted login reply is id|nickname|score, for example
							// "42|Ann|900". Index 2 is compared with the local score so that a
							// higher local score is never overwritten.
							string[] tmpArray = response.Split ('|');
							AppDemoManager.ThisPlayerInfo.Id = int.Parse (tmpArray [0]);
							AppDemoManager.ThisPlayerInfo.Nickname = tmpArray [1];

							// Update player's score if server's value is better
							int currScore = int.Parse (tmpArray [2]);
							if (currScore > AppDemoManager.ThisPlayerInfo.Score)
								AppDemoManager.ThisPlayerInfo.Score = currScore;

							AppDemoManager.SavePlayerData ();
							result = RegisterOk;
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine ("Register Error: " + ex.ToString ());
						AppDemoManager.ThisPlayerInfo.Id = -1;
						AppDemoManager.ThisPlayerInfo.Nickname = "";
						AppDemoManager.ThisPlayerInfo.Email = "";
						AppDemoManager.ThisPlayerInfo.Password = "";		
					}
				}
			}

			callback (result);
		}

		/// <param name="callback">1: login OK, -1: not logged in, 1: login and has invitation</param>
		/// <returns>Set status to online and adds available players to the global list</returns>
		public static async void Login (Action<int> callback)
		{
			// Callers receive -1 unless the server returns a number. That number is parsed from
			// the whole reply or from the part before the first '|'.
			int result = -1; // 1: login OK, -1: not logged in, 1: login and has invitation

			using (var webClient = new MyWebClient() { Timeout = 5000 })
			{
				string postDataString = AppDemoManager.ThisPlayerInfo.Nickname + "|" +
				                        AppDemoManager.ThisPlayerInfo.Password;

				// The ids of recently seen players are appended as extra '|' fields, for example
				// "Ann|pw|7|9". The server's status list is then matched to these players by
				// position.
				if (AppDemoManager.LastPlayer.Count > 0) {
					var tmpIdStr = "";
					foreach (var player in AppDemoManager.LastPlayer) {
						tmpIdStr += "|" + player.Id;
					}
					postDataString += tmpIdStr;
				}

				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B"); // Encrypted data can contain + sign
				string url = POST_URL + "multiplayer/login.php?pinfo=" + postDataString;

				try 
				{					
					var response = await webClient.DownloadStringTaskAsync (url);

					if (!string.IsNullOrEmpty (response) && !response.StartsWith ("ERR_")) {
						
						response = Utils.Decrypt (response);

						if (response.Contains ("|")) {					
							// A reply such as "1|2,0" sets result to 1. It also casts 2 and 0 to
							// PlayerStatus for LastPlayer[0] and LastPlayer[1], in the order their
							// ids were sent.
							string[] tmpArray = response.Split ('|');
							result = int.Parse (tmpArray[0]);
							string[] statusArray = tmpArray [1].Split (','); 
							for (int i = 0; i < statusArray.Length; i++) {
								AppDemoManager.LastPlayer [i].Status = (PlayerStatus)int.Parse (statusArray [i]);
							}
						}
						 else 
						{
							result = int.Parse (response);
						}

						// Any non-error reply marks the local player Available. Error replies and
						// exceptions mark it Offline.
						AppDemoManager.ThisPlayerInfo.Status = PlayerStatus.Available;
					}
					else {
						AppDemoManager.ThisPlayerInfo.Status = PlayerStatus.Offline;
					}					
				}
				catch (Exception ex) 
				{
					Console.WriteLine ("Login Error: " + ex.ToString ());
					AppDemoManager.ThisPlayerInfo.Status = PlayerStatus.Offline;
				}
			}

			callback (result);
		}

		/// <param name="callback">True if player was logged off from the master server</param>
		public static async void Logout (Action<bool> callback)
		{
			// The status becomes Offline only when the server confirms the logout. A failed
			// request leaves the status unchanged.
			bool result = false;

			using (var webClient = new MyWebClient () { Timeout = 5000 })
			{
				string postDataString = AppDemoManager.ThisPlayerInfo.Id.ToString ();
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "multiplayer/logout.php?pinfo=" + postDataString;

				try
				{
					string response = await webClient.DownloadStringTaskAsync (url);
					// Here any occurrence of "ERR" in the reply counts as failure, not just a
					// leading "ERR_" prefix.
					if (!string.IsNullOrEmpty (response) && !response.Contains ("ERR"))
					{
						result = true;
						AppDemoManager.ThisPlayerInfo.Status = PlayerStatus.Offline;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("Logout Error: " + ex.ToString ());
				}
			}	

			callback (result);
		}

		/// <param name="callback">Returns the list of online players</param>
		public static async void GetOnlinePlayer (Action<List<PlayerInfo>> callback)
		{
			var listOut = new List<PlayerInfo> ();

			using (var webClient = new MyWebClient() { Timeout = 5000 })
			{
				// The id is sent as plain text, and the reply is parsed without decryption.
				string postDataString = AppDemoManager.ThisPlayerInfo.Id.ToString ();
				string url = POST_URL + "multiplayer/get_online_player.php?pinfo=" + postDataString;

				try
				{	
					string response = await webClient.DownloadStringTaskAsync (url);

					if (!string.IsNullOrEmpty (response) && !response.Contains ("ERR")) {
						// Players are separated by "||" and fields by '|'. For example,
						// "3|Ann||5|Bob" yields two entries (3, Ann) and (5, Bob). A malformed
						// entry throws, and the list built so far is still returned.
						string[] arrPlayers = response.Split (new string[]{ "||" }, StringSplitOptions.None);
						foreach (string arrPlayer in arrPlayers) {
							string[] playerData = arrPlayer.Split ('|');
							int id = System.Convert.ToInt32 (playerData [0].Trim ());
							string nickname = playerData [1].Trim ();

							var player = new PlayerInfo ();
							player.Id = id;
							player.Nickname = nickname;
							listOut.Add (player);
						}//foreach
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("GetOnlinePlayer Error: " + ex.ToString ());
				}			
			}	

			// Only Id and Nickname are filled in each returned PlayerInfo, and on any failure the
			// list is empty rather than null.
			callback (listOut);
		}

		/// <param name="callback">Id of the opponent on success, -1 Username not exists, -2: Player is already playing, -3:  Player is offline</param>
		public static async void SendInvite (string opponentName, Action<int> callback)
		{
			// Zero means no usable answer: an empty reply, an unknown ERR_ code or an exception
			// all leave it at 0.
			int result = 0; // Id of the opponent on success, -1 Username not exists, -2: Player is already playing, -3:  Player is offline
	
			using (var webClient = new MyWebClient() { Timeout = 5000 })
			{				
				string postDataString = AppDemoManager.ThisPlayerInfo.Id + "|" + opponentName;
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "multiplayer/invite.php?pinfo=" + postDataString;

				try
				{					
					var response = await webClient.DownloadStringTaskAsync (url);

					if (!string.IsNullOrEmpty (response)) {
						// A successful reply is the encrypted opponent id, so callers can treat
						// any positive result as that id.
						if (!response.StartsWith ("ERR_")) {

							// Got the id of the opponent:
							response = Utils.Decrypt (response);
							result = int.Parse (response);

						} else {
							if (response.Contains ("ERR_PLAYER_NOT_EXIST"))
								result = SendInviteErrPlayerNotExist;

							else if (response.Contains ("ERR_ALREADY_PLAYING"))
								result = SendInviteErrAlreadyPlaying;

							else if (response.Contains ("ERR_PLAYER_OFFLINE"))
								result = SendInviteErrPlayerOffline;
						}
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("SendInvite Error: " + ex.ToString ());
				}
			}		

			callback (result);
		}

		/// <param name="callback">Returns an invitation from another player as PlayerInfo object: Id, Name</param>
		public static async void CheckForInvite (Action<PlayerInfo> callback)
		{
			// The callback gets null when there is no invitation: an error, an exception, or a
			// decrypted reply without a '|' separator.
			PlayerInfo playerInfoOut = null;

			using (var webClient = new MyWebClient() { Timeout = 5000 })
			{
				string postDataString = AppDemoManager.ThisPlayerInfo.Id.ToString ();
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "multiplayer/get_invite.php?pinfo=" + postDataString;

				try
				{					
					var response = await webClient.DownloadStringTaskAsync (url);

					if (!string.IsNullOrEmpty (response)
						&& !response.StartsWith ("ERR_")) {

						response = Utils.Decrypt (response);		
						if (response.Contains ("|")) {
							// Got data of the invited player:
							string[] playerData = response.Split ('|');
							playerInfoOut = new PlayerInfo ();
							playerInfoOut.Id = System.Convert.ToInt32 (playerData [0]);
							playerInfoOut.Nickname = playerData [1];
						}
					}

				}
				catch (Exception ex)
				{
					Console.WriteLine ("CheckForInvite Error: " + ex.ToString ());
				}
			}

			callback (playerInfoOut);
		}

		/// <param name="callback">Returns a message that was sent by another player</param>
		/// <param name="opponentId">The id of the opponent</param>
		public static async void GetMessageFromOpponent (int opponentId, Action<string> callback, int numRetrys = 10, int delayBeforeRetry = 3)
		{
			// Polls get_msg with the opponent's id, not the local player's, so it reads what the
			// opponent posted through SendMessageToOpponent.
			string msgOut = null;
			int numTry = 0;

			string postDataString = opponentId.ToString ();
			postDataString = Utils.Encrypt (postDataString);
			postDataString = postDataString.Replace ("+", "%2B");
			var url = POST_URL + "multiplayer/get_msg.php?pinfo=" + postDataString;

			// Up to numRetrys requests are made. A non-empty reply breaks out before the delay,
			// and every miss waits delayBeforeRetry seconds, the last one included. With the
			// defaults, no message means 10 requests and 30 s of waiting before the callback gets
			// null. If numRetrys is 0, no request is sent.
			while (numTry < numRetrys) {
				numTry++;
				// A new client is created for each attempt, so a failed or timed-out request does
				// not affect the next one.
				using (var webClient = new MyWebClient () { Timeout = 5000 }) {
					try {
						var response = await webClient.DownloadStringTaskAsync (url);

						if (!string.IsNullOrEmpty (response)) {
							// The raw reply is trimmed and returned without decryption or ERR
							// checks, so an error text would come back as the message.
							msgOut = response.Trim ();
							break;
						}
					} catch (Exception ex) {
						Console.WriteLine ("GetMessageFromOpponent Error: " + ex.ToString ());
					}
				}

				await Task.Delay (delayBeforeRetry * 1000);
			}

			callback (msgOut);
		}
	
		/// <param name="callback">Returns true if message was set</param>
		public static async void SendMessageToOpponent (string msg, Action<bool> callback)
		{
			bool result = false;

			using (var webClient = new MyWebClient () { Timeout = 5000 })
			{
				// The sender's own id is attached so the server can store the message under it,
				// where the opponent's GetMessageFromOpponent call looks it up.
				string postDataString = AppDemoManager.ThisPlayerInfo.Id + "|" + msg;
				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "multiplayer/set_msg.php?pinfo=" + postDataString;

				try
				{
					string response = await webClient.DownloadStringTaskAsync (url);

					// Success requires a non-empty reply without "ERR" anywhere in it. An empty
					// reply counts as failure, unlike in ChangePassword.
					if (!string.IsNullOrEmpty (response)
						&& !response.Contains ("ERR")) {
						result = true;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("SendMessage Error: " + ex.ToString ());
				}

			}

			callback (result);
		}

		/// <summary>
		/// Sends command or a result to the master server like: win, loose, forfeit, etc.
		/// </summary>
		/// <param name="callback">Result if message was sent</param>
		public static async void SendMessageToServer (string msg, Action<bool> callback)
		{
			bool result = false;

			using (var webClient = new MyWebClient () { Timeout = 5000 })
			{
				// Same payload shape as SendMessageToOpponent (id|msg), but it is posted to
				// handle_msg, and the callback reports only whether the server accepted it.
				string postDataString = AppDemoManager.ThisPlayerInfo.Id + "|" + msg;

				postDataString = Utils.Encrypt (postDataString);
				postDataString = postDataString.Replace ("+", "%2B");
				string url = POST_URL + "multiplayer/handle_msg.php?pinfo=" + postDataString;

				try
				{
					string response = await webClient.DownloadStringTaskAsync (url);

					// The server's reply content is discarded beyond this check, so callers learn
					// only true or false.
					if (!string.IsNullOrEmpty (response)
					    && !response.Contains ("ERR")) {
						result = true;
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine ("SendMessageToServer Error: " + ex.ToString ());
				}

			}

			callback (result);
		}

		#endregion
	}
}
