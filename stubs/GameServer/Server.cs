// Stand-in for the PHP game server that NetworkingManager talks to: a plain in-memory HttpListener
// serving the endpoints the app calls, in the answer format NetworkingManager parses. Not the real server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using AppDemonstrator.Core;
using AppDemonstrator.Core.Misc;

namespace GameServer
{
	public class Server
	{
		class Player
		{
			public int Id;
			public string Nick, Email, Password;
			public int Score;
			public PlayerStatus Status = PlayerStatus.Offline;
			public string Message; // last message set by this player, not yet fetched
		}

		// One lock guards everything below.
		readonly object sync = new object ();
		readonly List<Player> players = new List<Player> ();
		readonly List<KeyValuePair<int, int>> invites = new List<KeyValuePair<int, int>> (); // invited id -> inviter id
		int nextId = 1;

		readonly Dictionary<string, Func<string, string>> endpoints;
		HttpListener listener;
		string basePath;

		public Server ()
		{
			endpoints = new Dictionary<string, Func<string, string>> {
				["multiplayer/register.php"] = Register,
				["multiplayer/logon.php"] = Logon,
				["multiplayer/login.php"] = Login,
				["multiplayer/logout.php"] = Logout,
				["multiplayer/get_online_player.php"] = GetOnlinePlayer,
				["multiplayer/invite.php"] = Invite,
				["multiplayer/get_invite.php"] = GetInvite,
				["multiplayer/set_msg.php"] = SetMessage,
				["multiplayer/get_msg.php"] = GetMessage,
				["multiplayer/handle_msg.php"] = HandleMessage,
				["multiplayer/send_mail.php"] = SendMail,
				["change_pwd.php"] = ChangePassword,
				["score_handler.php"] = ScoreHandler,
			};
		}

		/// <summary>Starts listening on the prefix (e.g. "http://127.0.0.1:5080/appdemonstrator/") and serves in the background.</summary>
		public void Start (string prefix)
		{
			if (!prefix.EndsWith ("/"))
				prefix += "/";
			basePath = new Uri (prefix).AbsolutePath;
			listener = new HttpListener ();
			listener.Prefixes.Add (prefix);
			listener.Start ();
			Task.Run (Loop);
		}

		public void Stop ()
		{
			listener?.Close ();
			listener = null;
		}

		async Task Loop ()
		{
			var l = listener;
			while (l != null && l.IsListening) {
				HttpListenerContext context;
				try {
					context = await l.GetContextAsync ();
				} catch (Exception) {
					break; // stopped
				}
				_ = Task.Run (() => Serve (context));
			}
		}

		void Serve (HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			path = path.StartsWith (basePath) ? path.Substring (basePath.Length) : path;
			int status = 200;
			string answer;
			try {
				answer = Handle (path, context.Request.QueryString ["pinfo"] ?? "");
				if (answer == null) {
					status = 404;
					answer = "Not Found";
				}
			} catch (Exception ex) {
				status = 400;
				answer = "ERR_BAD_REQUEST";
				Console.WriteLine ("  " + ex.GetType ().Name + ": " + ex.Message);
			}
			Console.WriteLine ("{0} {1} -> {2} {3}", context.Request.HttpMethod, path, status,
				answer.Length > 40 ? answer.Substring (0, 40) + "…" : answer);

			try {
				byte[] body = Encoding.UTF8.GetBytes (answer);
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write (body, 0, body.Length);
				context.Response.Close ();
			} catch (Exception) {
				// client went away
			}
		}

		/// <summary>The answer to one request, or null for an unknown path.</summary>
		string Handle (string path, string pinfo)
		{
			Func<string, string> endpoint;
			if (!endpoints.TryGetValue (path, out endpoint))
				return null;
			// get_online_player.php is the one call whose pinfo comes plain.
			string data = path == "multiplayer/get_online_player.php" ? pinfo : Utils.Decrypt (pinfo);
			lock (sync)
				return endpoint (data);
		}

		#region Endpoints (called under the lock)

		// nick|email|password|score
		string Register (string data)
		{
			string[] parts = data.Split ('|');
			if (parts.Length < 4)
				return "ERR_BAD_REQUEST";
			string nick = parts [0], email = parts [1];
			string password = string.Join ("|", parts, 2, parts.Length - 3);
			int.TryParse (parts [parts.Length - 1], out int score);

			if (ByNick (nick) != null)
				return "ERR_REGISTER_NICK_EXISTS";
			if (ByEmail (email) != null)
				return "ERR_EMAIL_EXISTS";

			var player = new Player { Id = nextId++, Nick = nick, Email = email, Password = password, Score = score };
			players.Add (player);
			return Utils.Encrypt (player.Id.ToString ());
		}

		// email|password
		string Logon (string data)
		{
			string[] parts = SplitFirst (data);
			var player = ByEmail (parts [0]);
			if (player == null || player.Password != parts [1])
				return "ERR_LOGON_FAILED";
			return Utils.Encrypt (player.Id + "|" + player.Nick + "|" + player.Score);
		}

		// nick|password[|id…]
		string Login (string data)
		{
			string[] parts = data.Split ('|');
			var player = ByNick (parts [0]);
			if (player == null || parts.Length < 2 || player.Password != parts [1])
				return "ERR_LOGIN_FAILED";
			player.Status = PlayerStatus.Available;

			if (parts.Length == 2)
				return Utils.Encrypt ("1");
			var statuses = parts.Skip (2).Select (s => (int)(ById (s)?.Status ?? PlayerStatus.Offline));
			return Utils.Encrypt ("1|" + string.Join (",", statuses));
		}

		// id
		string Logout (string data)
		{
			var player = ById (data);
			if (player == null)
				return "ERR_NO_PLAYER";
			player.Status = PlayerStatus.Offline;
			return "OK";
		}

		// id (plain)
		string GetOnlinePlayer (string data)
		{
			int.TryParse (data, out int id);
			var online = players.Where (p => p.Status == PlayerStatus.Available && p.Id != id);
			return string.Join ("||", online.Select (p => p.Id + "|" + p.Nick));
		}

		// id|nickname
		string Invite (string data)
		{
			string[] parts = SplitFirst (data);
			var inviter = ById (parts [0]);
			if (inviter == null)
				return "ERR_NO_PLAYER";
			var opponent = ByNick (parts [1]);
			if (opponent == null)
				return "ERR_PLAYER_NOT_EXIST";
			if (opponent.Status == PlayerStatus.Busy)
				return "ERR_ALREADY_PLAYING";
			if (opponent.Status == PlayerStatus.Offline)
				return "ERR_PLAYER_OFFLINE";
			invites.Add (new KeyValuePair<int, int> (opponent.Id, inviter.Id));
			return Utils.Encrypt (opponent.Id.ToString ());
		}

		// id
		string GetInvite (string data)
		{
			var player = ById (data);
			int i = player == null ? -1 : invites.FindIndex (inv => inv.Key == player.Id);
			if (i < 0)
				return "ERR_NO_INVITE";
			var inviter = ById (invites [i].Value.ToString ());
			invites.RemoveAt (i);
			return Utils.Encrypt (inviter.Id + "|" + inviter.Nick);
		}

		// id|message
		string SetMessage (string data)
		{
			string[] parts = SplitFirst (data);
			var player = ById (parts [0]);
			if (player == null)
				return "ERR_NO_PLAYER";
			player.Message = parts [1];
			return "OK";
		}

		// opponentId
		string GetMessage (string data)
		{
			var opponent = ById (data);
			if (opponent != null && opponent.Message != null) {
				string msg = opponent.Message;
				opponent.Message = null;
				return msg;
			}
			if (opponent == null || opponent.Status == PlayerStatus.Offline)
				return "ERR_OPPONENT_OFFLINE";
			return "";
		}

		// id|message
		string HandleMessage (string data)
		{
			string[] parts = SplitFirst (data);
			var player = ById (parts [0]);
			if (player == null)
				return "ERR_NO_PLAYER";
			if (parts [1] == "BUMP")
				player.Status = PlayerStatus.Busy;
			return "OK";
		}

		// email
		string SendMail (string data)
		{
			var player = ByEmail (data);
			if (player == null)
				return "ERR_NO_PLAYER";
			Console.WriteLine ("  MAIL to {0}: your password is \"{1}\"", player.Email, player.Password);
			return "OK";
		}

		// id|newPassword
		string ChangePassword (string data)
		{
			string[] parts = SplitFirst (data);
			var player = ById (parts [0]);
			if (player == null)
				return "ERR_NO_PLAYER";
			player.Password = parts [1];
			return "";
		}

		// id|score
		string ScoreHandler (string data)
		{
			string[] parts = SplitFirst (data);
			var player = ById (parts [0]);
			if (player == null)
				return "ERR_NO_PLAYER";
			if (int.TryParse (parts [1], out int score) && score > player.Score)
				player.Score = score;

			var ranking = players.OrderByDescending (p => p.Score).ThenBy (p => p.Id).ToList ();
			var top = ranking.Take (10).Select (p => p.Nick + "," + p.Score);
			int rank = ranking.IndexOf (player) + 1;
			return Utils.Encrypt (string.Join ("|", top) + "|" + rank);
		}

		#endregion

		static string[] SplitFirst (string data)
		{
			int i = data.IndexOf ('|');
			return i < 0 ? new[] { data, "" } : new[] { data.Substring (0, i), data.Substring (i + 1) };
		}

		Player ById (string id)
		{
			return int.TryParse (id, out int n) ? players.FirstOrDefault (p => p.Id == n) : null;
		}

		Player ByNick (string nick)
		{
			return players.FirstOrDefault (p => string.Equals (p.Nick, nick, StringComparison.OrdinalIgnoreCase));
		}

		Player ByEmail (string email)
		{
			return players.FirstOrDefault (p => string.Equals (p.Email, email, StringComparison.OrdinalIgnoreCase));
		}
	}
}
