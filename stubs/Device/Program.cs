// The start: runs the app on the device stand-in (MainApp, then SplashScreen) and reads typed commands
// from standard input, printing the screen after each.
using System;
using Android.StandIn;

namespace AppDemonstrator.DeviceStandIn
{
	static class Program
	{
		const string Help = "tap ID | type ID TEXT | check ID | item LISTID ROW | link URL | back | dialog positive|negative | wait MS | network on|off | screen | quit";

		static void Main ()
		{
			Device.Start (typeof (AppDemonstrator.Droid.MainApp).Assembly);
			Device.Wait (2000);
			Console.WriteLine (Device.Screen ());
			Console.WriteLine (Help);
			string line;
			while ((line = Console.ReadLine ()) != null) {
				string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				try {
					switch (words [0]) {
					case "tap": Device.Tap (words [1]); break;
					case "type": Device.Type (words [1], words.Length > 2 ? words [2] : ""); break;
					case "check": Device.Check (words [1]); break;
					case "item": Device.Item (words [1], int.Parse (words [2])); break;
					case "link": Device.Link (words [1]); break;
					case "back": Device.Back (); break;
					case "dialog": Device.Dialog (words [1] == "positive"); break;
					case "wait": Device.Wait (int.Parse (words [1])); break;
					case "network": Device.Network (words [1] == "on"); break;
					case "screen": break;
					case "quit": Device.Stop (); return;
					default: Console.WriteLine (Help); continue;
					}
					Device.Wait (300);
					Console.WriteLine (Device.Screen ());
				} catch (Exception ex) {
					Console.WriteLine ("! " + ex.Message);
				}
			}
			Device.Stop ();
		}
	}
}
