// Stand-in for the Android host (Mono.Android): Android.Content, Android.OS, Android.Runtime, Android.Util,
// Android.Net and Android.Media, with the members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.StandIn;

namespace Android.Content
{
	public abstract class Context
	{
		public const string ConnectivityService = "connectivity";

		public Resources Resources { get { return Resources.Instance; } }

		public AssetManager Assets { get { return AssetManager.Instance; } }

		public Context ApplicationContext { get { return Device.Application; } }

		public object GetSystemService (string name)
		{
			// Only "connectivity" gives a service here; any other name gives null, while Android
			// also returns its other system services.
			return name == ConnectivityService ? new Net.ConnectivityManager () : null;
		}
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; private set; }
	}

	public class Intent
	{
		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		public Intent ()
		{
		}

		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		internal Type Component { get; private set; }

		public Intent PutExtra (string name, string value) { extras [name] = value; return this; }
		public Intent PutExtra (string name, int value) { extras [name] = value; return this; }
		public Intent PutExtra (string name, bool value) { extras [name] = value; return this; }
		public Intent PutExtra (string name, int[] value) { extras [name] = value == null ? null : (int[])value.Clone (); return this; }

		public string GetStringExtra (string name)
		{
			object v;
			return extras.TryGetValue (name, out v) ? v as string : null;
		}

		public int GetIntExtra (string name, int defaultValue)
		{
			object v;
			return extras.TryGetValue (name, out v) && v is int ? (int)v : defaultValue;
		}

		public bool GetBooleanExtra (string name, bool defaultValue)
		{
			object v;
			return extras.TryGetValue (name, out v) && v is bool ? (bool)v : defaultValue;
		}

		public int[] GetIntArrayExtra (string name)
		{
			object v;
			return extras.TryGetValue (name, out v) && v is int[] ? (int[])((int[])v).Clone () : null;
		}
	}
}

namespace Android.Content.Res
{
	public class Resources
	{
		internal static readonly Resources Instance = new Resources ();

		public class NotFoundException : Exception
		{
			public NotFoundException (string message) : base (message)
			{
			}
		}
	}

	public class AssetManager
	{
		internal static readonly AssetManager Instance = new AssetManager ();

		public Stream Open (string fileName)
		{
			return AppResources.Open ("Assets/" + fileName);
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}

	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}

namespace Android.Util
{
	public static class Log
	{
		public static int Debug (string tag, string msg)
		{
			// Returns 0 here, where Android returns the number of bytes written to the log.
			Console.WriteLine ("D/" + tag + ": " + msg);
			return 0;
		}
	}
}

namespace Android.Net
{
	public class ConnectivityManager
	{
		/// <summary>The device's connection; null when the device is set offline. Needs ACCESS_NETWORK_STATE.</summary>
		public NetworkInfo ActiveNetworkInfo {
			get {
				// A missing permission throws UnauthorizedAccessException here, where Android
				// throws a SecurityException.
				if (!AppResources.HasPermission ("android.permission.ACCESS_NETWORK_STATE"))
					throw new UnauthorizedAccessException ("ConnectivityManager needs android.permission.ACCESS_NETWORK_STATE.");
				return Device.NetworkOn ? new NetworkInfo () : null;
			}
		}
	}

	public class NetworkInfo
	{
		public bool IsConnected { get { return Device.NetworkOn; } }
	}
}

namespace Android.Media
{
	public class MediaPlayer : IDisposable
	{
		readonly string name;

		MediaPlayer (string name)
		{
			this.name = name;
		}

		public static MediaPlayer Create (Content.Context context, int resid)
		{
			AppResources.File ("raw", resid, "Raw");
			return new MediaPlayer (AppResources.Name ("Raw", resid));
		}

		public void Start ()
		{
			// Nothing plays here. The name only joins the device's sound list, and Stop and
			// Dispose do nothing, unlike Android, which stops and releases the player.
			Device.PlaySound (name);
		}

		public void Stop ()
		{
		}

		public void Dispose ()
		{
		}
	}
}
