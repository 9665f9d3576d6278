// Stand-in for Google Play services' Android.Gms.Analytics (GoogleAnalytics, Tracker, HitBuilders): hits are
// built as the parameter maps the Measurement Protocol uses (&t, &ec, &ea, &el, &ev, &cd, &tid) and every
// hit a tracker sends is kept in its Hits.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
	public sealed class GoogleAnalytics : Java.Lang.Object
	{
		static GoogleAnalytics instance;

		public static GoogleAnalytics GetInstance (Context context)
		{
			return instance = instance ?? new GoogleAnalytics ();
		}

		public Tracker NewTracker (string trackingId) { return new Tracker (trackingId); }
	}

	public class Tracker : Java.Lang.Object
	{
		readonly Dictionary<string, string> fields = new Dictionary<string, string> ();
		readonly List<IDictionary<string, string>> hits = new List<IDictionary<string, string>> ();

		internal Tracker (string trackingId) { fields ["&tid"] = trackingId; }

		/// <summary>The hits sent so far, each with the tracker's fields (tracking id, screen name) merged in.</summary>
		public IReadOnlyList<IDictionary<string, string>> Hits { get { lock (hits) return hits.ToArray (); } }

		public void SetScreenName (string screenName) { lock (hits) fields ["&cd"] = screenName; }

		public void Send (IDictionary<string, string> parameters)
		{
			lock (hits) {
				var hit = new Dictionary<string, string> (fields);
				foreach (var kv in parameters)
					hit [kv.Key] = kv.Value;
				hits.Add (hit);
			}
		}
	}

	public static class HitBuilders
	{
		public class HitBuilder : Java.Lang.Object
		{
			readonly Dictionary<string, string> map = new Dictionary<string, string> ();

			internal HitBuilder (string hitType) { map ["&t"] = hitType; }

			internal void Set (string name, string value)
			{
				if (value != null)
					map [name] = value;
			}

			public IDictionary<string, string> Build () { return new Dictionary<string, string> (map); }
		}

		public class ScreenViewBuilder : HitBuilder
		{
			public ScreenViewBuilder () : base ("screenview") { }
		}

		public class EventBuilder : HitBuilder
		{
			public EventBuilder (string category, string action) : base ("event")
			{
				Set ("&ec", category);
				Set ("&ea", action);
			}

			public EventBuilder SetLabel (string label) { Set ("&el", label); return this; }
			public EventBuilder SetValue (long value) { Set ("&ev", value.ToString ()); return this; }
		}
	}
}
