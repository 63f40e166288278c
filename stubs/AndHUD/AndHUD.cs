// Stand-in for the AndHUD package (namespace AndroidHUD): the HUD shows its status on the device
// stand-in's screen until it is dismissed or its timeout passes.
using System;
using Android.Content;
using Android.StandIn;

namespace AndroidHUD
{
	public enum MaskType { None = 1, Clear, Black }

	public class AndHUD
	{
		public static AndHUD Shared { get; } = new AndHUD ();

		/// <summary>
		/// Only status and timeout reach the screen here; unlike AndHUD, progress, mask, centering
		/// and both callbacks are ignored, so no callback ever runs.
		/// </summary>
		public void Show (Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black,
			TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
		{
			Device.ShowHud (status, timeout);
		}

		public void ShowSuccessWithStatus (Context context, string status, MaskType maskType = MaskType.Black,
			TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
		{
			Device.ShowHud ("[OK] " + status, timeout);
		}

		public void ShowErrorWithStatus (Context context, string status, MaskType maskType = MaskType.Black,
			TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
		{
			Device.ShowHud ("[Fehler] " + status, timeout);
		}

		public void ShowToast (Context context, string status, MaskType maskType = MaskType.Black,
			TimeSpan? timeout = null, bool centered = true, Action clickCallback = null, Action cancelCallback = null)
		{
			Device.ShowHud (status, timeout);
		}

		public void Dismiss (Context context = null)
		{
			Device.DismissHud ();
		}
	}
}
