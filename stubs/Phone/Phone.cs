// The phone's part of running the app on this machine (not Android API): starts the app through the
// Android stand-in's host as Android does, runs the main thread, turns the user's commands into taps,
// keys and pushes, and prints what the screen shows as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Cirrious.CrossCore.Platform;

namespace JalraNix.Phone
{
	public sealed class Phone
	{
		public const string Help =
@"commands:
  tap N           tap list item or control N (button, checkbox, list entry)
  type TEXT       type TEXT into the search field (or the screen's text box)
  pick N V        choose value number V in spinner N
  tick N          tick or untick checkbox N
  action TITLE    tap an action-bar item (Previous, Next, Share, Search)
  menu            open or close the sliding menu
  back            the back key
  gcm [TEXT]      push a GCM message with TEXT (or none) to the app
  lowmem          the system runs low on memory
  wait            let background work finish (searches wait 1 s for quiet typing)
  help            this text
  quit            leave";

		/// <summary>How long the main thread must stay quiet before a command counts as done.</summary>
		public int QuietMillis { get; set; }

		private readonly List<Action<string>> _targets = new List<Action<string>>();
		private readonly Dictionary<int, Spinner> _spinners = new Dictionary<int, Spinner>();
		private int _eventsShown;

		private Phone()
		{
			QuietMillis = 500;
		}

		/// <summary>
		/// Installs the app from its folder (Assets, Resources, Properties) with the given private data
		/// folder and launches it on the calling thread, which becomes the phone's main thread.
		/// </summary>
		public static Phone Start(string appFolder, string dataFolder, bool fresh = false)
		{
			if (fresh && Directory.Exists(dataFolder))
				Directory.Delete(dataFolder, true);
			Device.Start(typeof(JalraNix.Client.Droid.Resource), Path.GetFullPath(appFolder), Path.GetFullPath(dataFolder));
			var phone = new Phone();
			phone.WaitUntilQuiet();
			return phone;
		}

		/// <summary>The 006 app folder above or beside the given folder, or null.</summary>
		public static string FindAppFolder(string from)
		{
			for (var dir = new DirectoryInfo(from); dir != null; dir = dir.Parent)
			{
				var candidate = Path.Combine(dir.FullName, "JalraNix.Client.Droid");
				if (Directory.Exists(candidate))
					return candidate;
			}
			return null;
		}

		/// <summary>
		/// Runs the main thread until it has been idle for the quiet interval while no service and no
		/// background work of the app (MvvmCross async work, Rest requests) runs; at most a minute.
		/// </summary>
		public void WaitUntilQuiet(int quietMillis = 0)
		{
			var until = DateTime.UtcNow.AddMinutes(1);
			while (true)
			{
				Device.RunUntilIdle(quietMillis > 0 ? quietMillis : QuietMillis);
				if (!MvxStandInHost.IsBusy || DateTime.UtcNow > until)
					return;
				Thread.Sleep(20);
			}
		}

		/// <summary>Carries out one command, waits until the app is quiet, and returns the screen.</summary>
		public string Run(string command)
		{
			var parts = (command ?? "").Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
				return Screen();
			var verb = parts[0].ToLowerInvariant();
			var rest = parts.Length > 1 ? parts[1].Trim() : "";
			var quiet = QuietMillis;
			string note = null;
			switch (verb)
			{
				case "help":
					return Help;
				case "tap":
				case "tick":
					note = Tap(rest);
					break;
				case "pick":
					note = Pick(rest);
					break;
				case "type":
					note = Type(rest);
					quiet = Math.Max(quiet, 2000);
					break;
				case "action":
					if (!Device.SelectOptionsItem(rest))
						note = "no action-bar item " + rest;
					break;
				case "menu":
					Device.PressMenuKey();
					break;
				case "back":
					Device.PressBack();
					break;
				case "gcm":
					Device.DeliverGcmMessage(rest.Length == 0 ? new Dictionary<string, string>() : new Dictionary<string, string> { { "msg", rest } });
					break;
				case "lowmem":
					Device.LowMemory();
					break;
				case "wait":
					quiet = Math.Max(quiet, 2500);
					break;
				default:
					return "unknown command: " + verb + "\n" + Help;
			}
			WaitUntilQuiet(quiet);
			return (note != null ? note + "\n" : "") + Screen();
		}

		private string Tap(string arg)
		{
			int n;
			if (!int.TryParse(arg, out n) || n < 1 || n > _targets.Count)
				return "no item " + arg;
			_targets[n - 1](null);
			return null;
		}

		private string Pick(string arg)
		{
			var numbers = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int n, value;
			Spinner spinner;
			if (numbers.Length != 2 || !int.TryParse(numbers[0], out n) || !int.TryParse(numbers[1], out value) || !_spinners.TryGetValue(n, out spinner))
				return "pick N V: N is a spinner's number, V a value number";
			if (value < 0 || spinner.Adapter == null || value >= spinner.Adapter.Count)
				return "no value " + value;
			spinner.SetSelection(value);
			return null;
		}

		/// <summary>Into the expanded action-bar search field, else the screen's text box, else the search field opened.</summary>
		private string Type(string text)
		{
			var search = SearchItem();
			if (search != null && search.IsActionViewExpanded)
				return SetQuery(search, text);
			var box = Views(Android.Host.Screen.ContentView).OfType<EditText>().FirstOrDefault(e => e.Visibility == ViewStates.Visible);
			if (box != null)
			{
				box.Text = text;
				return null;
			}
			if (search == null)
				return "no text field on this screen";
			((Xamarin.ActionbarSherlockBinding.Views.IMenuItem)search).ExpandActionView();
			return SetQuery(search, text);
		}

		private static string SetQuery(IMenuItem search, string text)
		{
			((SearchView)search.ActionView).SetQuery(text, false);
			return null;
		}

		private static IMenuItem SearchItem()
		{
			var menu = Android.Host.Screen.OptionsMenu;
			for (var i = 0; menu != null && i < menu.Size(); i++)
				if (menu.GetItem(i).ActionView is SearchView)
					return menu.GetItem(i);
			return null;
		}

		private static IEnumerable<View> Views(View root)
		{
			if (root == null)
				yield break;
			yield return root;
			var group = root as ViewGroup;
			for (var i = 0; group != null && i < group.ChildCount; i++)
				foreach (var v in Views(group.GetChildAt(i)))
					yield return v;
		}

		/// <summary>The screen as text; numbers the items that tap, pick and tick take.</summary>
		public string Screen()
		{
			_targets.Clear();
			_spinners.Clear();
			var sb = new StringBuilder();
			var activity = Device.CurrentActivity;
			if (activity == null || Device.AtHomeScreen)
				sb.AppendLine("(home screen)");
			else
			{
				sb.AppendLine("== " + (Android.Host.Screen.ActionBarTitle ?? "") + " ==  [" + activity.GetType().Name + "]");
				var actions = ActionItems();
				if (actions.Length > 0)
					sb.AppendLine("actions: " + string.Join(" | ", actions));
				var dialog = Android.Host.Screen.Dialogs.LastOrDefault();
				var sliding = Android.Host.Screen.SlidingMenu;
				if (dialog != null)
				{
					sb.AppendLine("-- dialog --");
					Render(Android.Host.Screen.ContentViewOf(dialog), sb, "  ");
				}
				else if (sliding != null && sliding.IsMenuShowing)
				{
					sb.AppendLine("-- menu --");
					Render(sliding.Menu, sb, "  ");
				}
				else
					Render(Android.Host.Screen.ContentView, sb, "");
			}
			var events = Device.Events;
			foreach (var e in events.Skip(_eventsShown))
				if (e.StartsWith("toast:") || e.StartsWith("notification") || e.StartsWith("intent sent out:") || e.StartsWith("wakelock"))
					sb.AppendLine("* " + e);
			_eventsShown = events.Count;
			return sb.ToString().TrimEnd();
		}

		private static string[] ActionItems()
		{
			var menu = Android.Host.Screen.OptionsMenu;
			var items = new List<string>();
			for (var i = 0; menu != null && i < menu.Size(); i++)
			{
				var item = menu.GetItem(i);
				if (!item.IsVisible)
					continue;
				var search = item.ActionView as SearchView;
				items.Add(item.TitleFormatted + (search != null && item.IsActionViewExpanded ? " [" + search.Query + "]" : ""));
			}
			return items.ToArray();
		}

		private int Number(Action<string> tap)
		{
			_targets.Add(tap);
			return _targets.Count;
		}

		private void Render(View view, StringBuilder sb, string indent)
		{
			if (view == null || view.Visibility != ViewStates.Visible)
				return;
			var list = view as ListView;
			if (list != null)
			{
				for (var i = 0; i < list.ChildCount; i++)
				{
					var position = i;
					var child = list.GetChildAt(i);
					var n = Number(_ => list.PerformItemClick(child, position, position));
					sb.AppendLine(indent + "[" + n + "] " + TextOf(child));
				}
				return;
			}
			var spinner = view as Spinner;
			if (spinner != null)
			{
				var n = Number(_ => { });
				_spinners[n] = spinner;
				var values = new List<string>();
				for (var i = 0; spinner.Adapter != null && i < spinner.Adapter.Count; i++)
					values.Add(i + " " + TextOf(spinner.Adapter.GetDropDownView(i, null, spinner)));
				sb.AppendLine(indent + "[" + n + "] spinner: " + TextOf(spinner.GetChildAt(0)) + "   (" + string.Join(", ", values) + ")");
				return;
			}
			var checkBox = view as CompoundButton;
			if (checkBox != null)
			{
				var n = Number(_ => checkBox.PerformClick());
				sb.AppendLine(indent + "[" + n + "] [" + (checkBox.Checked ? "x" : " ") + "] " + checkBox.Text);
				return;
			}
			var button = view as Button;
			if (button != null)
			{
				var n = Number(_ => button.PerformClick());
				sb.AppendLine(indent + "[" + n + "] (" + button.Text + ")");
				return;
			}
			var edit = view as EditText;
			if (edit != null)
			{
				sb.AppendLine(indent + "text box: \"" + edit.Text + "\"" + (string.IsNullOrEmpty(edit.Hint) ? "" : " (" + edit.Hint + ")"));
				return;
			}
			var text = view as TextView;
			if (text != null)
			{
				if (!string.IsNullOrWhiteSpace(text.Text))
					sb.AppendLine(indent + text.Text.Trim());
				return;
			}
			var image = view as ImageView;
			if (image != null)
			{
				var shown = Android.Host.Screen.ImageOf(image);
				if (shown != null)
					sb.AppendLine(indent + "<image " + shown + ">");
				return;
			}
			var web = view as WebView;
			if (web != null)
			{
				var content = Android.Host.Screen.WebContentOf(web);
				if (content != null)
					sb.AppendLine(indent + "<web> " + PlainText(content));
				return;
			}
			var group = view as ViewGroup;
			for (var i = 0; group != null && i < group.ChildCount; i++)
				Render(group.GetChildAt(i), sb, indent);
		}

		/// <summary>The visible texts (and images) inside a view, on one line.</summary>
		private static string TextOf(View view)
		{
			var parts = new List<string>();
			foreach (var v in Visible(view))
			{
				var t = v as TextView;
				if (t != null && !string.IsNullOrWhiteSpace(t.Text))
					parts.Add(t.Text.Trim());
				var image = v as ImageView;
				var shown = image == null ? null : Android.Host.Screen.ImageOf(image);
				if (shown != null)
					parts.Add("<image " + shown + ">");
			}
			return string.Join(" | ", parts);
		}

		private static IEnumerable<View> Visible(View root)
		{
			if (root == null || root.Visibility != ViewStates.Visible)
				yield break;
			yield return root;
			var group = root as ViewGroup;
			for (var i = 0; group != null && i < group.ChildCount; i++)
				foreach (var v in Visible(group.GetChildAt(i)))
					yield return v;
		}

		private static string PlainText(string html)
		{
			var withoutStyle = Regex.Replace(html, "<(style|script)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			var text = Regex.Replace(withoutStyle, "<[^>]+>", " ");
			text = System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "\\s+", " ")).Trim();
			return text.Length > 400 ? text.Substring(0, 400) + " ..." : text;
		}
	}
}
