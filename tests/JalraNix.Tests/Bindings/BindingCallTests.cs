/*
 * Checks that the binding wrappers pass their arguments through to Java. Each test calls one
 * wrapper, then finds the recorded call in JNIEnv.Calls by its method name and a value that only
 * that test uses, so Single still finds exactly one match if other tests' calls sit in the same
 * list. It then asserts the Java class path, the arguments as they were recorded (as strings),
 * and, for the static call, the JNI signature.
 */
using System.Linq;
using Android.Runtime;
using Com.Microsoft.Windowsazure.Messaging;
using Com.Slidingmenu.Lib;
using HockeyApp;
using Xunit;

namespace JalraNix.Tests.Bindings
{
    public class BindingCallTests
    {
        [Fact]
        public void NotificationHubRegisterSendsRegistrationIdAndTagsToJava()
        {
            var hub = new NotificationHub("hub-b1", "Endpoint=sb://localhost/", null);
            hub.Register("reg-b1", "PLATFORM:ANDROID", "APP:JNX");

            var calls = JNIEnv.Calls;
            var created = calls.Single(c => c.Method == "<init>" && c.Args[0] == "hub-b1");
            Assert.Equal("com/microsoft/windowsazure/messaging/NotificationHub", created.Class);
            Assert.Equal("Endpoint=sb://localhost/", created.Args[1]);
            var register = calls.Single(c => c.Method == "register" && c.Args[0] == "reg-b1");
            Assert.Equal("com/microsoft/windowsazure/messaging/NotificationHub", register.Class);
            // Both tags arrive as a single second argument, rendered as one bracketed list in the
            // order they were passed, after the registration id.
            Assert.Equal("[PLATFORM:ANDROID, APP:JNX]", register.Args[1]);
        }

        [Fact]
        public void CanvasTransformerBuilderZoomCallsJavaWithItsArguments()
        {
            new CanvasTransformerBuilder().Zoom(11, 12, 13, 14, 15, 16);

            var zoom = JNIEnv.Calls.Single(c => c.Method == "zoom" && c.Args[0] == "11");
            Assert.Equal("com/slidingmenu/lib/CanvasTransformerBuilder", zoom.Class);
            // All six numbers are passed through in order, each recorded as a string.
            Assert.Equal(new[] { "11", "12", "13", "14", "15", "16" }, zoom.Args);
        }

        [Fact]
        public void FeedbackManagerRegisterCallsTheStaticJavaMethod()
        {
            FeedbackManager.Register(null, "app-b3");

            var register = JNIEnv.Calls.Single(c => c.Method == "register" && c.Args.Length == 2 && c.Args[1] == "app-b3");
            Assert.Equal("net/hockeyapp/android/FeedbackManager", register.Class);
            // The static method takes a Context and a String and returns void.
            Assert.Equal("(Landroid/content/Context;Ljava/lang/String;)V", register.Signature);
            // The null context passed to Register is recorded as the string "null".
            Assert.Equal("null", register.Args[0]);
        }
    }
}
