// Stand-in for the Android host: the app's packaged resources and assets, found as a phone finds them,
// by the names in the app's Resource class (Resource.Designer.cs) and the files embedded in the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.StandIn
{
	public static class AppResources
	{
		public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		static Assembly app;
		static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>> ();
		static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>> ();

		public static Assembly App { get { return app; } }

		public static void Load (Assembly appAssembly)
		{
			app = appAssembly;
			names.Clear ();
			ids.Clear ();
			Type resource = appAssembly.GetTypes ().First (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null);
			foreach (Type kind in resource.GetNestedTypes ()) {
				var byId = names [kind.Name] = new Dictionary<int, string> ();
				var byName = ids [kind.Name] = new Dictionary<string, int> ();
				foreach (FieldInfo f in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
					int value = (int)f.GetValue (null);
					byId [value] = f.Name;
					byName [f.Name] = value;
				}
			}
		}

		/// <summary>The name of a resource id of the given kind (Layout, Id, Drawable, ...); an unknown id is an error.</summary>
		public static string Name (string kind, int id)
		{
			string name;
			if (names.ContainsKey (kind) && names [kind].TryGetValue (id, out name))
				return name;
			throw new Content.Res.Resources.NotFoundException ("Resource ID #0x" + id.ToString ("x") + " (" + kind + ")");
		}

		public static string NameOrNull (string kind, int id)
		{
			string name = null;
			if (names.ContainsKey (kind))
				names [kind].TryGetValue (id, out name);
			return name;
		}

		public static int Id (string kind, string name)
		{
			int id;
			if (ids.ContainsKey (kind) && ids [kind].TryGetValue (name, out id))
				return id;
			throw new Content.Res.Resources.NotFoundException (kind + "." + name);
		}

		/// <summary>Opens a packaged file such as "Resources/layout/X.axml" or "Assets/html/Info.html".</summary>
		public static Stream Open (string path)
		{
			Stream s = app.GetManifestResourceStream (path);
			if (s == null)
				throw new FileNotFoundException (path);
			return s;
		}

		/// <summary>The packaged file of a resource by its folder and name, whatever its extension.</summary>
		public static string File (string folder, int id, string kind)
		{
			string name = Name (kind, id);
			string prefix = "Resources/" + folder + "/" + name + ".";
			string path = app.GetManifestResourceNames ().FirstOrDefault (n => n.StartsWith (prefix, StringComparison.Ordinal) && n.IndexOf ('.', prefix.Length) < 0);
			if (path == null)
				throw new Content.Res.Resources.NotFoundException ("File " + prefix + "* from " + kind + " ID #0x" + id.ToString ("x"));
			return path;
		}

		public static XDocument Xml (string path)
		{
			using (Stream s = Open (path))
				return XDocument.Load (s);
		}

		public static string Text (string path)
		{
			using (var r = new StreamReader (Open (path)))
				return r.ReadToEnd ();
		}

		static IEnumerable<XElement> Values (string element)
		{
			return app.GetManifestResourceNames ().Where (n => n.StartsWith ("Resources/values/", StringComparison.Ordinal))
				.SelectMany (n => Xml (n).Root.Elements (element));
		}

		public static string GetString (int id)
		{
			string name = Name ("String", id);
			XElement e = Values ("string").FirstOrDefault (x => (string)x.Attribute ("name") == name);
			if (e == null)
				throw new Content.Res.Resources.NotFoundException ("String resource " + name);
			return e.Value;
		}

		/// <summary>Resolves a theme such as "@style/DefaultTheme"; a missing one is an error.</summary>
		public static void RequireStyle (string theme)
		{
			string name = theme.Substring (theme.IndexOf ('/') + 1);
			if (!Values ("style").Any (x => (string)x.Attribute ("name") == name))
				throw new Content.Res.Resources.NotFoundException ("Style " + theme);
		}

		public static bool HasPermission (string permission)
		{
			return Xml ("Properties/AndroidManifest.xml").Root.Elements ("uses-permission")
				.Any (e => (string)e.Attribute (AndroidNs + "name") == permission);
		}
	}
}
