// Stand-in for the Android host (Mono.Android): Android.Graphics, Android.Views.Animations,
// Android.Animation and Android.Webkit, with the members the app calls.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.StandIn;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;

		Color (int argb)
		{
			this.argb = argb;
		}

		public static Color Argb (int alpha, int red, int green, int blue)
		{
			return new Color (alpha << 24 | red << 16 | green << 8 | blue);
		}

		public int ToArgb ()
		{
			return argb;
		}
	}

	public class Typeface
	{
	}

	public class Bitmap : IDisposable
	{
		internal Bitmap (string name, int width, int height)
		{
			Name = name;
			Width = width;
			Height = height;
		}

		internal string Name { get; private set; }
		public int Width { get; private set; }
		public int Height { get; private set; }

		public void Dispose ()
		{
		}
	}

	/// <summary>Reads a drawable's PNG size; a decoded bitmap is scaled down by InSampleSize.</summary>
	public static class BitmapFactory
	{
		public class Options
		{
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}

		public static Bitmap DecodeResource (Content.Res.Resources res, int id, Options opts)
		{
			var header = new byte [24];
			using (Stream s = AppResources.Open (AppResources.File ("drawable", id, "Drawable")))
				if (s.Read (header, 0, 24) < 24 || header [1] != (byte)'P' || header [2] != (byte)'N' || header [3] != (byte)'G')
					return null;
			opts.OutWidth = header [16] << 24 | header [17] << 16 | header [18] << 8 | header [19];
			opts.OutHeight = header [20] << 24 | header [21] << 16 | header [22] << 8 | header [23];
			if (opts.InJustDecodeBounds)
				return null;
			// Any sample size divides directly here, so a 300-pixel-wide PNG with InSampleSize 3
			// gives a width of 100. Android rounds the sample down to a power of two and gives
			// 150.
			int sample = Math.Max (1, opts.InSampleSize);
			return new Bitmap (AppResources.Name ("Drawable", id), opts.OutWidth / sample, opts.OutHeight / sample);
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable
	{
		internal string Name;
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Bitmap bitmap)
		{
			Name = bitmap.Name;
		}
	}
}

namespace Android.Views.Animations
{
	public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

	public interface IInterpolator
	{
	}

	public class DecelerateInterpolator : IInterpolator
	{
	}

	/// <summary>Raises AnimationStart after StartOffset and AnimationEnd after Duration, on the UI thread.
	/// Cancel (and the view's ClearAnimation) ends an animation that has started and not ended.</summary>
	public class Animation : IDisposable
	{
		int generation;
		bool started, ended;

		public long Duration { get; set; }
		public long StartOffset { get; set; }
		public bool FillAfter { get; set; }
		public bool FillEnabled { get; set; }
		public IInterpolator Interpolator { get; set; }

		/// <summary>Drawn on its view from its start to its end, and after the end with FillAfter, as on a
		/// phone, where an animated view is drawn even while it is invisible.</summary>
		internal bool Showing { get { return started && (!ended || FillAfter); } }

		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		public class AnimationStartEventArgs : EventArgs
		{
			public Animation Animation { get; internal set; }
		}

		public class AnimationEndEventArgs : EventArgs
		{
			public Animation Animation { get; internal set; }
		}

		internal void Start ()
		{
			int g = ++generation;
			started = ended = false;
			Device.Ui.Post (() => {
				if (g != generation)
					return;
				started = true;
				AnimationStart?.Invoke (this, new AnimationStartEventArgs { Animation = this });
				Device.Ui.Post (() => {
					if (g == generation && !ended)
						End ();
				}, Duration);
			}, StartOffset);
		}

		void End ()
		{
			ended = true;
			AnimationEnd?.Invoke (this, new AnimationEndEventArgs { Animation = this });
		}

		public void Cancel ()
		{
			generation++;
			if (started && !ended)
				End ();
		}

		public void Dispose ()
		{
			generation++;
		}
	}

	public class AlphaAnimation : Animation
	{
		/// <summary>
		/// The alphas are ignored here, as are ScaleAnimation's arguments. These animations only
		/// time their start and end events.
		/// </summary>
		public AlphaAnimation (float fromAlpha, float toAlpha)
		{
		}
	}

	public class ScaleAnimation : Animation
	{
		public ScaleAnimation (float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
		{
		}
	}

	public static class AnimationUtils
	{
		/// <summary>Reads Resources/anim/NAME.xml: the root's duration, or the longest of its children, and fillAfter.</summary>
		public static Animation LoadAnimation (Context context, int id)
		{
			XElement root = AppResources.Xml (AppResources.File ("anim", id, "Animation")).Root;
			XName duration = AppResources.AndroidNs + "duration", offset = AppResources.AndroidNs + "startOffset";
			long total = root.DescendantsAndSelf ().Where (e => e.Attribute (duration) != null)
				.Select (e => (long)e.Attribute (duration) + ((long?)e.Attribute (offset) ?? 0)).DefaultIfEmpty (0).Max ();
			return new Animation { Duration = total, FillAfter = (bool?)root.Attribute (AppResources.AndroidNs + "fillAfter") ?? false };
		}
	}
}

namespace Android.Animation
{
	public interface ITypeEvaluator
	{
	}

	public class ArgbEvaluator : ITypeEvaluator
	{
	}

	public enum ValueAnimatorRepeatMode { Restart = 1, Reverse = 2 }

	/// <summary>Runs nothing visible: the colour fade has no effect on what the screen shows as text.</summary>
	public class ValueAnimator : IDisposable
	{
		public int RepeatCount { get; set; }
		public ValueAnimatorRepeatMode RepeatMode { get; set; }

		public ValueAnimator SetDuration (long duration)
		{
			return this;
		}

		public void SetEvaluator (ITypeEvaluator value)
		{
		}

		public void Start ()
		{
		}

		public void Cancel ()
		{
		}

		public void Dispose ()
		{
		}
	}

	public class ObjectAnimator : ValueAnimator
	{
		public static ObjectAnimator OfInt (object target, string propertyName, params int[] values)
		{
			return new ObjectAnimator ();
		}
	}
}

namespace Android.Webkit
{
	using Android.Views;

	public class WebSettings
	{
		public bool JavaScriptEnabled { get; set; }
	}

	public class WebViewClient
	{
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url)
		{
			return false;
		}

		public virtual void OnPageStarted (WebView view, string url, Graphics.Bitmap favicon)
		{
		}

		public virtual void OnPageFinished (WebView view, string url)
		{
		}
	}

	/// <summary>Shows the URL it loaded; a page from file:///android_asset/ shows the asset's text.</summary>
	public class WebView : ViewGroup
	{
		const string AssetPrefix = "file:///android_asset/";
		string url, text;

		public WebView (Context context) : base (context)
		{
			Settings = new WebSettings ();
		}

		public WebSettings Settings { get; private set; }
		internal WebViewClient Client { get; private set; }

		public void SetInitialScale (int scaleInPercent)
		{
		}

		public void SetWebViewClient (WebViewClient client)
		{
			Client = client;
		}

		public void LoadUrl (string url)
		{
			this.url = url;
			text = null;
			Client?.OnPageStarted (this, url, null);
			// Only asset pages get content, shown as text with their tags stripped. Other URLs are
			// recorded but never fetched, and no script runs.
			if (url.StartsWith (AssetPrefix, StringComparison.Ordinal))
				text = Regex.Replace (Regex.Replace (AppResources.Text ("Assets/" + url.Substring (AssetPrefix.Length)), "<[^>]*>", " "), @"\s+", " ").Trim ();
			Client?.OnPageFinished (this, url);
		}

		public void StopLoading ()
		{
		}

		public void Destroy ()
		{
		}

		internal override void Details (System.Collections.Generic.List<string> parts)
		{
			parts.Add ("url=" + url);
			if (text != null)
				parts.Add ("text=\"" + text + "\"");
		}
	}
}
