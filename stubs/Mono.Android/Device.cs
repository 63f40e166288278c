// Stand-in for the Android host: the phone itself. It starts an app assembly, keeps its activities in
// Android's order, and is driven the way a user drives a phone (taps, typing, back, dialog answers),
// by the console program in stubs/Device and by the tests alike.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.StandIn
{
	public static class Device
	{
		class Record
		{
			public Activity Activity;
			public ActivityAttribute Attribute;
			public Record Caller;
			public int RequestCode = -1;
			public bool Resumed, Stopped, Destroyed, Finishing;
			public Result ResultCode = Result.Canceled;
			public Intent ResultData;
			public Action PendingResult;
			public bool ResultDelivered;
		}

		static readonly object gate = new object ();
		static readonly List<Record> stack = new List<Record> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<string> sounds = new List<string> ();
		static readonly List<string> hudLog = new List<string> ();
		static string hud;
		static int hudGeneration;

		public static UiThread Ui { get; private set; }
		public static Application Application { get; private set; }
		public static bool NetworkOn { get; private set; }

		/// <summary>Starts the app: its [Application] class first, then its MainLauncher activity.</summary>
		public static void Start (Assembly appAssembly)
		{
			if (Ui != null)
				Stop ();
			lock (gate) {
				stack.Clear ();
				dialogs.Clear ();
				sounds.Clear ();
				hudLog.Clear ();
				hud = null;
			}
			NetworkOn = true;
			AppResources.Load (appAssembly);
			Ui = new UiThread ();
			Ui.Invoke (() => {
				Type appType = appAssembly.GetTypes ().FirstOrDefault (t => t.GetCustomAttribute<ApplicationAttribute> () != null);
				Application = appType == null ? new Application (IntPtr.Zero, Runtime.JniHandleOwnership.DoNotTransfer)
					: (Application)Activator.CreateInstance (appType, IntPtr.Zero, Runtime.JniHandleOwnership.DoNotTransfer);
				Application.OnCreate ();
				Type launcher = appAssembly.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
				Launch (null, new Intent (Application, launcher), -1);
				return 0;
			});
		}

		/// <summary>Closes the app as the system does when its task is removed: every activity is paused,
		/// stopped and destroyed, then the UI thread ends.</summary>
		public static void Stop ()
		{
			if (Ui == null)
				return;
			try {
				Ui.Invoke (() => {
					for (Record r = Top (); r != null; r = Top ())
						Close (r);
					return 0;
				});
			} catch (Exception ex) {
				Console.Error.WriteLine ("Stop: " + ex.Message);
			}
			Ui.Stop ();
			Ui = null;
		}

		#region What the app's classes call

		internal static void Launch (Activity from, Intent intent, int requestCode)
		{
			Record caller = from == null ? null : Find (from);
			Ui.Post (() => DoLaunch (caller, intent, requestCode));
		}

		internal static void Finish (Activity activity)
		{
			Record r = Find (activity);
			if (r == null || r.Finishing || r.Destroyed)
				return;
			r.Finishing = true;
			Ui.Post (() => {
				if (r.Destroyed)
					return;
				if (r == Top () && r.Resumed) {
					Pause (r);
					DeliverResult (r);
					Record below = Top (r);
					if (below != null)
						Resume (below);
				}
				Close (r);
			});
		}

		internal static void SetResult (Activity activity, Result code, Intent data)
		{
			Record r = Find (activity);
			if (r != null) {
				r.ResultCode = code;
				r.ResultData = data;
			}
		}

		internal static void ShowDialog (Dialog d)
		{
			lock (gate)
				if (!dialogs.Contains (d))
					dialogs.Add (d);
		}

		internal static void DismissDialog (Dialog d)
		{
			lock (gate)
				dialogs.Remove (d);
		}

		/// <summary>Shows the HUD's status until it is dismissed or its timeout passes.</summary>
		public static void ShowHud (string status, TimeSpan? timeout)
		{
			int generation;
			lock (gate) {
				hud = status;
				hudLog.Add (status);
				generation = ++hudGeneration;
			}
			if (timeout.HasValue && Ui != null)
				Ui.Post (() => { lock (gate) if (hudGeneration == generation) hud = null; }, (long)timeout.Value.TotalMilliseconds);
		}

		public static void DismissHud ()
		{
			lock (gate) {
				hud = null;
				hudGeneration++;
			}
		}

		internal static void PlaySound (string name)
		{
			lock (gate)
				sounds.Add (name);
		}

		#endregion

		#region The user's side

		/// <summary>The class name of the activity on top, or null when the app has closed.</summary>
		public static string Activity { get { return Run (() => Top ()?.Activity.GetType ().Name); } }

		/// <summary>Every status the HUD has shown since the start.</summary>
		public static List<string> HudLog { get { lock (gate) return new List<string> (hudLog); } }

		/// <summary>Every raw sound played since the start, by name.</summary>
		public static List<string> Sounds { get { lock (gate) return new List<string> (sounds); } }

		public static void Tap (string id)
		{
			Run (() => {
				View v = Visible (id);
				if (v.Enabled)
					v.PerformClick ();
				return 0;
			});
		}

		public static void Type (string id, string text)
		{
			Run (() => { Visible<EditText> (id).Text = text; return 0; });
		}

		public static void Check (string id)
		{
			Run (() => {
				CheckBox cb = Visible<CheckBox> (id);
				if (cb.Enabled) {
					cb.Checked = !cb.Checked;
					cb.PerformClick ();
				}
				return 0;
			});
		}

		public static void Item (string listId, int row)
		{
			Run (() => { Visible<ListView> (listId).PerformItemClick (row); return 0; });
		}

		/// <summary>Taps a link on the page of the WebView shown on the screen.</summary>
		public static void Link (string url)
		{
			Run (() => {
				WebView wv = Views (Top ().Activity.ContentView).OfType<WebView> ().First (w => w.IsShown);
				if (wv.Client == null || !wv.Client.ShouldOverrideUrlLoading (wv, url))
					wv.LoadUrl (url);
				return 0;
			});
		}

		public static void Back ()
		{
			Run (() => {
				Dialog open = OpenDialog ();
				// Back always dismisses the newest open dialog here. On Android a dialog that is
				// not cancelable ignores Back, and a cancelable one is cancelled, not only
				// dismissed.
				if (open != null)
					open.Dismiss ();
				else
					Top ()?.Activity.OnBackPressed ();
				return 0;
			});
		}

		/// <summary>Answers the open AlertDialog with its positive or negative button.</summary>
		public static void Dialog (bool positive)
		{
			Run (() => {
				var alert = OpenDialog () as AlertDialog;
				if (alert == null || alert is ProgressDialog)
					throw new InvalidOperationException ("No dialog to answer is open.");
				alert.Answer (positive);
				return 0;
			});
		}

		public static void Network (bool on)
		{
			NetworkOn = on;
		}

		/// <summary>Waits while the UI thread works.</summary>
		public static void Wait (int ms)
		{
			Thread.Sleep (ms);
			Run (() => 0);
		}

		/// <summary>Waits until the screen (or the HUD's log) shows the text; false after the timeout.</summary>
		public static bool WaitFor (string text, int timeoutMs = 15000)
		{
			var until = DateTime.Now.AddMilliseconds (timeoutMs);
			while (true) {
				if (Screen ().Contains (text) || HudLog.Any (h => h.Contains (text)))
					return true;
				if (DateTime.Now > until)
					return false;
				Thread.Sleep (100);
			}
		}

		/// <summary>The current screen as text: the activity, each visible view with its id name and what
		/// it shows, list rows, the open dialog, the HUD's status and the sounds played.</summary>
		public static string Screen ()
		{
			return Run (() => {
				var sb = new StringBuilder ();
				Record top = Top ();
				if (top == null) {
					sb.AppendLine ("(the app is closed)");
				} else {
					sb.AppendLine ("== " + top.Activity.GetType ().Name + " ==");
					if (top.Activity.ContentView != null)
						Render (top.Activity.ContentView, sb, 1);
				}
				lock (gate) {
					foreach (Dialog d in dialogs)
						sb.AppendLine ("Dialog: " + d.Describe ());
					if (hud != null)
						sb.AppendLine ("HUD: " + hud);
					if (sounds.Count > 0)
						sb.AppendLine ("Sounds: " + string.Join (", ", sounds));
				}
				return sb.ToString ();
			});
		}

		#endregion

		#region Activities in Android's order

		static T Run<T> (Func<T> func)
		{
			if (Ui == null)
				throw new InvalidOperationException ("The device has not been started.");
			if (Ui.Crash != null)
				throw new InvalidOperationException ("The app has crashed: " + Ui.Crash.Message, Ui.Crash);
			return Ui.Invoke (func);
		}

		static Record Find (Activity a)
		{
			return stack.FirstOrDefault (r => r.Activity == a);
		}

		static Record Top (Record above = null)
		{
			int end = above == null ? stack.Count : stack.IndexOf (above);
			for (int i = end - 1; i >= 0; i--)
				if (!stack [i].Destroyed && !(above != null && stack [i].Finishing))
					return stack [i];
			return null;
		}

		static void DoLaunch (Record caller, Intent intent, int requestCode)
		{
			Record previous = Top ();
			if (previous != null && previous.Resumed)
				Pause (previous);
			var attribute = intent.Component.GetCustomAttribute<ActivityAttribute> ();
			if (attribute?.Theme != null)
				AppResources.RequireStyle (attribute.Theme);
			var r = new Record {
				Activity = (Activity)Activator.CreateInstance (intent.Component),
				Attribute = attribute, Caller = caller, RequestCode = requestCode
			};
			r.Activity.Intent = intent;
			stack.Add (r);
			r.Activity.CallOnCreate ();
			if (r.Finishing) {
				// Close calls OnStop before OnDestroy even for an activity that finished in
				// OnCreate. Android calls only onDestroy in that case.
				Close (r);
				if (previous != null && !previous.Destroyed && previous == Top ())
					Resume (previous);
				return;
			}
			r.Activity.CallOnStart ();
			Resume (r);
			if (previous != null && !previous.Destroyed) {
				if (previous.Attribute?.NoHistory == true)
					previous.Finishing = true;
				StopActivity (previous);
				if (previous.Finishing)
					Close (previous);
			}
		}

		static void Pause (Record r)
		{
			r.Resumed = false;
			r.Activity.CallOnPause ();
		}

		static void Resume (Record r)
		{
			if (r.Stopped) {
				r.Stopped = false;
				r.Activity.CallOnRestart ();
				r.Activity.CallOnStart ();
			}
			Action result = r.PendingResult;
			r.PendingResult = null;
			result?.Invoke ();
			r.Resumed = true;
			r.Activity.CallOnResume ();
		}

		static void StopActivity (Record r)
		{
			if (!r.Stopped) {
				r.Stopped = true;
				r.Activity.CallOnStop ();
			}
		}

		/// <summary>Takes an activity down: paused, stopped, destroyed, and its result handed to its caller.</summary>
		static void Close (Record r)
		{
			if (r.Destroyed)
				return;
			r.Finishing = true;
			if (r.Resumed)
				Pause (r);
			StopActivity (r);
			r.Destroyed = true;
			r.Activity.CallOnDestroy ();
			stack.Remove (r);
			lock (gate)
				dialogs.RemoveAll (d => d.Owner == r.Activity);
			DeliverResult (r);
		}

		/// <summary>Hands a finished activity's result to its caller, before the caller's OnResume.</summary>
		static void DeliverResult (Record r)
		{
			Record caller = r.Caller;
			if (r.ResultDelivered || caller == null || r.RequestCode < 0 || caller.Destroyed)
				return;
			r.ResultDelivered = true;
			int code = r.RequestCode;
			Result resultCode = r.ResultCode;
			Intent data = r.ResultData;
			caller.PendingResult = () => caller.Activity.CallOnActivityResult (code, resultCode, data);
			if (caller.Resumed) {
				caller.PendingResult ();
				caller.PendingResult = null;
			}
		}

		#endregion

		#region Views on the screen

		static Dialog OpenDialog ()
		{
			lock (gate)
				return dialogs.LastOrDefault ();
		}

		static IEnumerable<View> Views (View root)
		{
			if (root == null)
				yield break;
			yield return root;
			var group = root as ViewGroup;
			if (group != null && !(root is AdapterView))
				foreach (View child in group.Children)
					foreach (View v in Views (child))
						yield return v;
		}

		static View Visible (string id)
		{
			return Visible<View> (id);
		}

		static T Visible<T> (string id) where T : View
		{
			if (OpenDialog () != null)
				throw new InvalidOperationException ("A dialog is open: answer it first.");
			Record top = Top ();
			if (top == null)
				throw new InvalidOperationException ("The app is closed.");
			View v = Views (top.Activity.ContentView).FirstOrDefault (x => x.IdName == id);
			if (v == null)
				throw new InvalidOperationException ("No view '" + id + "' on " + top.Activity.GetType ().Name + ".");
			if (!v.IsShown)
				throw new InvalidOperationException ("The view '" + id + "' is not shown.");
			return (T)v;
		}

		static void Render (View v, StringBuilder sb, int depth)
		{
			if (!v.Drawn)
				return;
			sb.Append (' ', depth * 2).AppendLine (v.Describe ());
			var list = v as ListView;
			if (list != null) {
				for (int i = 0; i < list.Rows.Count; i++) {
					sb.Append (' ', depth * 2 + 2).AppendLine ("row " + i + ":");
					Render (list.Rows [i], sb, depth + 2);
				}
				return;
			}
			var group = v as ViewGroup;
			if (group != null)
				foreach (View child in group.Children)
					Render (child, sb, depth + 1);
		}

		#endregion
	}
}
