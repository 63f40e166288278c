/*
 * Holds the app-wide font and background drawables as static properties that every screen shares.
 */
using Android.Media;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace AppDemonstrator.Droid
{
    public class Settings
    {
        public static Typeface DefaultFont { get; set; }

        public static Drawable BG { get;set; }
        public static Drawable BG_Dimm { get; set; }
    }
}
