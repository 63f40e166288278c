// Stand-in for the Android host (Mono.Android): Android.App, the activities, the application and dialogs,
// run by the device stand-in (Android.StandIn.Device).
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public string Theme { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
		public bool Debuggable { get; set; }
		public Type ManageSpaceActivity { get; set; }
	}

	public class Application : Context
	{
		public Application (IntPtr javaReference, JniHandleOwnership transfer)
		{
		}

		public virtual void OnCreate ()
		{
		}
	}

	public class Activity : Context
	{
		internal View ContentView;

		public Intent Intent { get; set; }

		public LayoutInflater LayoutInflater { get { return new LayoutInflater (this); } }

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public virtual bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}

		/// <summary>
		/// Always passes a null bundle, unlike Android, which hands saved state to OnCreate when an
		/// activity is recreated.
		/// </summary>
		internal void CallOnCreate () { OnCreate (null); }
		internal void CallOnStart () { OnStart (); }
		internal void CallOnRestart () { OnRestart (); }
		internal void CallOnResume () { OnResume (); }
		internal void CallOnPause () { OnPause (); }
		internal void CallOnStop () { OnStop (); }
		internal void CallOnDestroy () { OnDestroy (); }
		internal void CallOnActivityResult (int requestCode, Result resultCode, Intent data) { OnActivityResult (requestCode, resultCode, data); }

		public void SetContentView (int layoutResID)
		{
			ContentView = LayoutInflater.Inflate (layoutResID, null);
		}

		public T FindViewById<T> (int id) where T : View
		{
			return ContentView == null ? null : ContentView.FindViewById<T> (id);
		}

		public void StartActivity (Type type)
		{
			StartActivity (new Intent (this, type));
		}

		public void StartActivity (Intent intent)
		{
			Device.Launch (this, intent, -1);
		}

		public void StartActivityForResult (Type type, int requestCode)
		{
			Device.Launch (this, new Intent (this, type), requestCode);
		}

		public void SetResult (Result resultCode, Intent data)
		{
			Device.SetResult (this, resultCode, data);
		}

		public void Finish ()
		{
			Device.Finish (this);
		}

		/// <summary>
		/// Only looks up both animation resources; unlike Android, no transition animation is
		/// played.
		/// </summary>
		public void OverridePendingTransition (int enterAnim, int exitAnim)
		{
			AppResources.File ("anim", enterAnim, "Animation");
			AppResources.File ("anim", exitAnim, "Animation");
		}

		public void RunOnUiThread (Action action)
		{
			if (Device.Ui.IsCurrent)
				action ();
			else
				Device.Ui.Post (action);
		}
	}

	public abstract class Dialog
	{
		internal readonly Context Owner;

		protected Dialog (Context context)
		{
			Owner = context;
		}

		internal string Title;

		public void SetTitle (string title)
		{
			Title = title;
		}

		public void Show ()
		{
			Device.ShowDialog (this);
		}

		public void Dismiss ()
		{
			Device.DismissDialog (this);
		}

		internal abstract string Describe ();
	}

	public class AlertDialog : Dialog
	{
		string positiveText, negativeText;
		EventHandler<DialogClickEventArgs> positive, negative;

		protected AlertDialog (Context context) : base (context)
		{
		}

		internal override string Describe ()
		{
			return "\"" + Title + "\" [" + positiveText + "] [" + negativeText + "]";
		}

		/// <summary>The user taps one of the two buttons: its handler runs and the dialog closes.</summary>
		internal void Answer (bool isPositive)
		{
			var handler = isPositive ? positive : negative;
			handler?.Invoke (this, new DialogClickEventArgs (isPositive ? -1 : -2));
			Dismiss ();
		}

		public class Builder
		{
			readonly AlertDialog dialog;

			public Builder (Context context)
			{
				dialog = new AlertDialog (context);
			}

			public Builder SetTitle (string title)
			{
				dialog.Title = title;
				return this;
			}

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.positiveText = text;
				dialog.positive = handler;
				return this;
			}

			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.negativeText = text;
				dialog.negative = handler;
				return this;
			}

			/// <summary>
			/// Unlike Android's builder, which makes a new dialog on each create, this returns the
			/// one dialog made in the constructor, so repeated calls and later setters share that
			/// instance.
			/// </summary>
			public AlertDialog Create ()
			{
				return dialog;
			}

			public AlertDialog Show ()
			{
				dialog.Show ();
				return dialog;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		string message;

		public ProgressDialog (Context context) : base (context)
		{
		}

		public static ProgressDialog Show (Context context, string title, string message)
		{
			var d = new ProgressDialog (context) { Title = title, message = message };
			d.Show ();
			return d;
		}

		internal override string Describe ()
		{
			return "(progress) \"" + Title + "\" " + message;
		}
	}
}
