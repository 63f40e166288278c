// Stand-in for the Android host (Mono.Android): Android.Views and Android.Widget. Views keep what they
// show (text, visibility, images by resource name) and are built from the app's layout files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.StandIn;
using Android.Widget;

namespace Android.Views
{
	using Android.Views.Animations;

	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public class MotionEvent
	{
	}

	public class View : IDisposable
	{
		public View (Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }
		public int Id { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public float Alpha { get; set; } = 1f;
		public ViewGroup Parent { get; internal set; }
		public Animation Animation { get; private set; }
		internal string BackgroundName;
		internal string LayoutName;

		public event EventHandler Click;

		internal string IdName { get { return Id == 0 ? null : AppResources.NameOrNull ("Id", Id); } }

		/// <summary>Shown when this view and all its parents are visible.</summary>
		public bool IsShown { get { return Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown); } }

		/// <summary>Drawn when visible, or while an animation shows it.</summary>
		internal bool Drawn { get { return Visibility == ViewStates.Visible || (Animation != null && Animation.Showing); } }

		internal void PerformClick ()
		{
			Click?.Invoke (this, EventArgs.Empty);
		}

		public void SetBackgroundDrawable (Drawable d)
		{
			BackgroundName = d == null ? null : d.Name;
		}

		public void SetBackgroundResource (int resid)
		{
			AppResources.File ("drawable", resid, "Drawable");
			BackgroundName = AppResources.Name ("Drawable", resid);
		}

		public void StartAnimation (Animation animation)
		{
			Animation = animation;
			animation.Start ();
		}

		public void ClearAnimation ()
		{
			Animation a = Animation;
			Animation = null;
			if (a != null)
				a.Cancel ();
		}

		public T FindViewById<T> (int id) where T : View
		{
			return (T)Find (id);
		}

		internal virtual View Find (int id)
		{
			return Id == id ? this : null;
		}

		internal virtual string Describe ()
		{
			var parts = new List<string> { GetType ().Name };
			if (IdName != null)
				parts.Add (IdName);
			if (LayoutName != null)
				parts.Add ("<" + LayoutName + ">");
			Details (parts);
			if (BackgroundName != null)
				parts.Add ("bg=" + BackgroundName);
			if (!Enabled)
				parts.Add ("(disabled)");
			if (Alpha < 1f)
				parts.Add ("alpha=" + Alpha.ToString (CultureInfo.InvariantCulture));
			return string.Join (" ", parts);
		}

		internal virtual void Details (List<string> parts)
		{
		}

		/// <summary>
		/// Dispose does nothing in this stub; in Mono.Android it releases the view's Java peer.
		/// </summary>
		public virtual void Dispose ()
		{
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View> ();

		public ViewGroup (Context context) : base (context)
		{
		}

		/// <summary>
		/// This stub does not check whether the child already has a parent; Android throws
		/// IllegalStateException in that case.
		/// </summary>
		public void AddView (View child)
		{
			child.Parent = this;
			Children.Add (child);
		}

		public void RemoveAllViews ()
		{
			foreach (View child in Children)
				child.Parent = null;
			Children.Clear ();
		}

		internal override View Find (int id)
		{
			return base.Find (id) ?? Children.Select (c => c.Find (id)).FirstOrDefault (v => v != null);
		}
	}

	/// <summary>Builds views from the app's Resources/layout/NAME.axml, as the phone's inflater does.</summary>
	public class LayoutInflater
	{
		readonly Context context;

		internal LayoutInflater (Context context)
		{
			this.context = context;
		}

		public View Inflate (int resource, ViewGroup root)
		{
			string name = AppResources.Name ("Layout", resource);
			View view = Build (AppResources.Xml ("Resources/layout/" + name + ".axml").Root);
			view.LayoutName = name;
			if (root != null)
				root.AddView (view);
			// This stub returns the inflated view even when root is given; Android's Inflate(int,
			// ViewGroup) then returns root instead.
			return view;
		}

		View Build (XElement e)
		{
			View v;
			switch (e.Name.LocalName) {
			case "LinearLayout": v = new LinearLayout (context); break;
			case "RelativeLayout": v = new RelativeLayout (context); break;
			case "TextView": v = new TextView (context); break;
			case "EditText": v = new EditText (context); break;
			case "Button": v = new Button (context); break;
			case "CheckBox": v = new CheckBox (context); break;
			case "ImageView": v = new ImageView (context); break;
			case "ImageButton": v = new ImageButton (context); break;
			case "ListView": v = new ListView (context); break;
			case "ProgressBar": v = new ProgressBar (context); break;
			case "WebView": v = new Webkit.WebView (context); break;
			// Only the tags listed above inflate in this stub; Android inflates any View class
			// named in the layout, custom ones included.
			default: throw new InvalidOperationException ("Binary XML: error inflating class " + e.Name.LocalName);
			}
			string id = Attr (e, "id");
			if (id != null)
				v.Id = AppResources.Id ("Id", id.Substring (id.IndexOf ('/') + 1));
			string visibility = Attr (e, "visibility");
			if (visibility != null)
				v.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			var tv = v as TextView;
			if (tv != null) {
				tv.Text = Value (Attr (e, "text"));
				tv.Hint = Value (Attr (e, "hint"));
			}
			string src = Attr (e, "src");
			if (src != null && v is ImageView)
				((ImageView)v).SetImageResource (Drawable (src));
			string background = Attr (e, "background");
			if (background != null && background.StartsWith ("@drawable/", StringComparison.Ordinal))
				v.SetBackgroundResource (Drawable (background));
			var group = v as ViewGroup;
			foreach (XElement child in e.Elements ()) {
				if (group == null || v is AdapterView)
					throw new InvalidOperationException (e.Name.LocalName + " cannot hold child views.");
				group.AddView (Build (child));
			}
			return v;
		}

		static string Attr (XElement e, string name)
		{
			return (string)e.Attribute (AppResources.AndroidNs + name);
		}

		static int Drawable (string reference)
		{
			return AppResources.Id ("Drawable", reference.Substring (reference.IndexOf ('/') + 1));
		}

		static string Value (string text)
		{
			if (text != null && text.StartsWith ("@string/", StringComparison.Ordinal))
				return AppResources.GetString (AppResources.Id ("String", text.Substring (8)));
			return text;
		}
	}
}

namespace Android.Widget
{
	using Android.Views;

	public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
	}

	public class TextView : View
	{
		public TextView (Context context) : base (context) { }

		string text = "";
		internal string Hint;

		/// <summary>Never null, as on a phone: an empty view shows "".</summary>
		public string Text {
			get { return text; }
			set { text = value ?? ""; }
		}

		public void SetText (int resid)
		{
			Text = AppResources.GetString (resid);
		}

		internal override void Details (List<string> parts)
		{
			if (!string.IsNullOrEmpty (Text))
				parts.Add ("\"" + Text + "\"");
			else if (Hint != null)
				parts.Add ("hint=\"" + Hint + "\"");
		}
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
	}

	public class CheckBox : Button
	{
		public CheckBox (Context context) : base (context) { }

		public bool Checked { get; set; }

		internal override void Details (List<string> parts)
		{
			parts.Add (Checked ? "[x]" : "[ ]");
			base.Details (parts);
		}
	}

	public class ImageView : View
	{
		internal string ImageName;

		public ImageView (Context context) : base (context) { }

		public void SetImageResource (int resId)
		{
			AppResources.File ("drawable", resId, "Drawable");
			ImageName = AppResources.Name ("Drawable", resId);
		}

		internal override void Details (List<string> parts)
		{
			if (ImageName != null)
				parts.Add ("img=" + ImageName);
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) { }
	}

	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context) { }
	}

	public abstract class BaseAdapter : IDisposable
	{
		public abstract int Count { get; }
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);

		public virtual void Dispose ()
		{
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }
	}

	public class AdapterView : ViewGroup
	{
		public AdapterView (Context context) : base (context) { }

		public class ItemClickEventArgs : EventArgs
		{
			internal ItemClickEventArgs (int position)
			{
				Position = position;
			}

			public int Position { get; private set; }
		}
	}

	/// <summary>Asks its adapter for a view per row when the screen is laid out and again on InvalidateViews.</summary>
	public class ListView : AdapterView
	{
		BaseAdapter adapter;
		bool layoutPending;
		internal List<View> Rows = new List<View> ();

		public ListView (Context context) : base (context) { }

		public ChoiceMode ChoiceMode { get; set; }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public BaseAdapter Adapter {
			get { return adapter; }
			set {
				adapter = value;
				RequestLayout ();
			}
		}

		public void InvalidateViews ()
		{
			RequestLayout ();
		}

		void RequestLayout ()
		{
			if (layoutPending)
				return;
			layoutPending = true;
			Device.Ui.Post (() => {
				layoutPending = false;
				var rows = new List<View> ();
				// This stub builds every row at once and always passes null as convertView;
				// Android's ListView builds only the rows on screen and hands back recycled views.
				for (int i = 0; adapter != null && i < adapter.Count; i++) {
					View row = adapter.GetView (i, null, this);
					row.Parent = this;
					rows.Add (row);
				}
				Rows = rows;
			});
		}

		internal void PerformItemClick (int position)
		{
			if (position < 0 || position >= Rows.Count)
				throw new InvalidOperationException ("The list shows no row " + position + ".");
			if (Enabled)
				ItemClick?.Invoke (this, new ItemClickEventArgs (position));
		}
	}
}
