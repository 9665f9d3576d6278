// Not Android API: the stand-in's reading of the app's Resource class (its R): each nested class (Layout, Id,
// Drawable, String, ...) and int field gives an id <-> (type, name) pair, as aapt's resource table would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.Host
{
	internal sealed class ResourceMap
	{
		readonly Dictionary<int, (string type, string name)> names = new Dictionary<int, (string, string)> ();
		readonly Dictionary<(string type, string name), int> ids = new Dictionary<(string, string), int> ();
		int nextId = 0x7f0f0000;

		public ResourceMap (Type resource)
		{
			foreach (var nested in resource.GetNestedTypes ()) {
				var type = nested.Name == "Attribute" ? "attr" : nested.Name == "Boolean" ? "bool" : nested.Name == "Dimension" ? "dimen" : nested.Name.ToLowerInvariant ();
				foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static))
					if (f.FieldType == typeof (int))
						Add (type, f.Name, (int) f.GetValue (null));
			}
		}

		void Add (string type, string name, int id)
		{
			if (!names.ContainsKey (id))
				names [id] = (type, name);
			ids [(type, name)] = id;
			// Xamarin.Android lower-cases resource file names for aapt, so "@layout/item_menu" names Item_Menu.
			ids [(type, name.ToLowerInvariant ())] = id;
		}

		public int IdOf (string type, string name)
		{
			int id;
			return ids.TryGetValue ((type, name), out id) || ids.TryGetValue ((type, name.ToLowerInvariant ()), out id) ? id : 0;
		}

		public (string type, string name) NameOf (int id)
		{
			(string type, string name) n;
			return names.TryGetValue (id, out n) ? n : (null, null);
		}

		/// <summary>The id of "@+id/name"; a name the R class lacks gets a new id, as aapt would have given it.</summary>
		public int IdForNewId (string name)
		{
			lock (this) {
				int id = IdOf ("id", name);
				if (id == 0)
					Add ("id", name, id = nextId++);
				return id;
			}
		}
	}
}
