using System;
using System.IO;
using Xunit;

namespace JalraNix.Tests.Droid
{
    public class StartTests
    {
        [Fact]
        public void FreshStartReachesTheMatrixScreenAndItsMenu()
        {
            var data = Path.Combine(Path.GetTempPath(), "jalranix-start-" + Guid.NewGuid().ToString("N"));
            var phone = JalraNix.Phone.Phone.Start(JalraNix.Phone.Phone.FindAppFolder(AppContext.BaseDirectory), data, fresh: true);

            var screen = phone.Screen();
            Assert.Contains("[MatrixView]", screen);
            Assert.Contains("[ ] Kenya", screen);
            Assert.True(File.Exists(Path.Combine(data, "team", "jnx", "revision")), "bundled content copied to storage");

            var menu = phone.Run("menu");
            Assert.Contains("-- menu --", menu);
            Assert.Contains("Find a specialist", menu);
            Assert.Contains("Travel Health", menu);
        }
    }
}
