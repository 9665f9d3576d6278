using System.Linq;
using Android.Gms.Analytics;
using JalraNix.Client.Droid.Services;
using Xunit;

namespace JalraNix.Tests.Droid
{
	/// <summary>The app's analytics service, the one Setup registers for Core, on the app's tracker.</summary>
	public class AnalyticsTests
	{
		[Fact]
		public void PagesAndEvents_ReachTheTracker()
		{
			var tracker = GoogleAnalytics.GetInstance(null).NewTracker("UA-test");
			var analytics = new AnalyticsService(tracker);

			analytics.TrackPage("SpecialistsViewModel");
			analytics.SendEvent("Specialist", "Contact", "Amara Okoye");

			Assert.Contains("SpecialistsViewModel", tracker.Hits[0].Values);
			Assert.Contains("Specialist", tracker.Hits[1].Values);
			Assert.Contains("Amara Okoye", tracker.Hits[1].Values);
		}
	}
}
