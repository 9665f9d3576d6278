/*
 * Exposes a Java feedback class and its nested media-scanner client to C# by forwarding each
 * managed call through JNI. Every wrapper first resolves a Java class reference and a method ID
 * and caches them in static fields, then converts its arguments, turning strings into JNI local
 * references that it releases after the call. The nested client's instance methods pick a virtual
 * or a non-virtual JNI call depending on whether the object is a managed subclass, while its n_
 * methods carry calls from Java back into managed overrides. The outer class's operations are all
 * static calls whose only managed state is the cached IDs.
 */
using Android.Runtime;
using System;

namespace HockeyApp
{
    // Metadata.xml XPath class reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']"
    [global::Android.Runtime.Register("net/hockeyapp/android/FeedbackManager", DoNotGenerateAcw=true)]
    public class FeedbackManager : global::Java.Lang.Object
    {
        // Metadata.xml XPath class reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/class[@name='MediaScannerClient']"
        [global::Android.Runtime.Register("net/hockeyapp/android/FeedbackManager$MediaScannerClient", DoNotGenerateAcw=true)]
        public class MediaScannerClient : global::Java.Lang.Object, global::Android.Media.MediaScannerConnection.IMediaScannerConnectionClient, global::Android.Media.MediaScannerConnection.IOnScanCompletedListener
        {
            /// <summary>
            /// Cache for the Java class reference: FindClass fills it on the first read of
            /// class_ref and hands back the stored handle on later reads, so the lookup by name is
            /// not repeated.
            /// </summary>
            static IntPtr java_class_handle;
            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("net/hockeyapp/android/FeedbackManager$MediaScannerClient", ref java_class_handle);
                }
            }

            /// <summary>
            /// ThresholdClass and ThresholdType mark where this binding sits in the type hierarchy;
            /// each instance method compares GetType() with ThresholdType to decide whether it
            /// needs a non-virtual call bound to ThresholdClass.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (MediaScannerClient); }
            }

            /// <summary>
            /// Wraps a Java object that already exists; transfer states whether this wrapper takes
            /// over the JNI reference it is handed.
            /// </summary>
            protected MediaScannerClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

            /// <summary>
            /// Delegate that Java invokes for onMediaScannerConnected; it is built lazily and kept,
            /// so it is created only once.
            /// </summary>
            static Delegate cb_onMediaScannerConnected;
#pragma warning disable 0169
            /// <summary>
            /// Reached by name through the third argument of the Register attribute on
            /// OnMediaScannerConnected rather than from C# calls; it wraps
            /// n_OnMediaScannerConnected into a delegate that can serve as the native
            /// implementation.
            /// </summary>
            static Delegate GetOnMediaScannerConnectedHandler ()
            {
                if (cb_onMediaScannerConnected == null)
                    cb_onMediaScannerConnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnMediaScannerConnected);
                return cb_onMediaScannerConnected;
            }

            /// <summary>
            /// Entry point when Java calls onMediaScannerConnected on the peer of a managed
            /// subclass. It resolves the managed object with DoNotTransfer because the reference
            /// belongs to the JNI call, then goes through the virtual C# method so that an override
            /// runs.
            /// </summary>
            static void n_OnMediaScannerConnected (IntPtr jnienv, IntPtr native__this)
            {
                global::HockeyApp.FeedbackManager.MediaScannerClient __this = global::Java.Lang.Object.GetObject<global::HockeyApp.FeedbackManager.MediaScannerClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnMediaScannerConnected ();
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID for the exact-type path, resolved once against class_ref.
            /// </summary>
            static IntPtr id_onMediaScannerConnected;
            // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/class[@name='MediaScannerClient']/method[@name='onMediaScannerConnected' and count(parameter)=0]"
            [global::Android.Runtime.Register ("onMediaScannerConnected", "()V", "GetOnMediaScannerConnectedHandler")]
            public virtual unsafe void OnMediaScannerConnected ()
            {
                if (id_onMediaScannerConnected == IntPtr.Zero)
                    id_onMediaScannerConnected = JNIEnv.GetMethodID (class_ref, "onMediaScannerConnected", "()V");
                // When the object is exactly MediaScannerClient, an ordinary virtual JNI call is
                // correct. For a managed subclass, the Java peer overrides the method and routes
                // back into managed code, so a virtual call made from
                // base.OnMediaScannerConnected() would loop; the non-virtual call bound to
                // ThresholdClass runs the Java implementation instead.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onMediaScannerConnected);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onMediaScannerConnected", "()V"));
            }

            /// <summary>
            /// Cached delegate for the two-argument onScanCompleted callback, created on first
            /// request by the handler below.
            /// </summary>
            static Delegate cb_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_;
#pragma warning disable 0169
            static Delegate GetOnScanCompleted_Ljava_lang_String_Landroid_net_Uri_Handler ()
            {
                if (cb_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_ == null)
                    cb_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnScanCompleted_Ljava_lang_String_Landroid_net_Uri_);
                return cb_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_;
            }

            /// <summary>
            /// Converts both Java arguments without taking ownership of them, p0 into a managed
            /// string and p1 into the managed Uri wrapper, before passing them to the virtual
            /// OnScanCompleted.
            /// </summary>
            static void n_OnScanCompleted_Ljava_lang_String_Landroid_net_Uri_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
            {
                global::HockeyApp.FeedbackManager.MediaScannerClient __this = global::Java.Lang.Object.GetObject<global::HockeyApp.FeedbackManager.MediaScannerClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                global::Android.Net.Uri p1 = global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (native_p1, JniHandleOwnership.DoNotTransfer);
                __this.OnScanCompleted (p0, p1);
            }
#pragma warning restore 0169

            /// <summary>
            /// Cached ID for onScanCompleted with the (String, Uri) signature, used only on the
            /// exact-type path.
            /// </summary>
            static IntPtr id_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_;
            // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/class[@name='MediaScannerClient']/method[@name='onScanCompleted' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.net.Uri']]"
            [global::Android.Runtime.Register ("onScanCompleted", "(Ljava/lang/String;Landroid/net/Uri;)V", "GetOnScanCompleted_Ljava_lang_String_Landroid_net_Uri_Handler")]
            public virtual unsafe void OnScanCompleted (string p0, global::Android.Net.Uri p1)
            {
                if (id_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_ == IntPtr.Zero)
                    id_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_ = JNIEnv.GetMethodID (class_ref, "onScanCompleted", "(Ljava/lang/String;Landroid/net/Uri;)V");
                // p0 becomes a new JNI local string reference for the duration of the call and is
                // deleted at the end, so repeated calls do not pile up local references.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                // Same split as OnMediaScannerConnected: Java objects such as the Uri pass their
                // existing handle through JValue, and only the string needed a new reference. The
                // non-virtual branch looks up its method ID again on every call.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onScanCompleted_Ljava_lang_String_Landroid_net_Uri_, new JValue (native_p0), new JValue (p1));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScanCompleted", "(Ljava/lang/String;Landroid/net/Uri;)V"), new JValue (native_p0), new JValue (p1));
                JNIEnv.DeleteLocalRef (native_p0);
            }

            /// <summary>
            /// Cached delegate for the setConnection callback.
            /// </summary>
            static Delegate cb_setConnection_Landroid_media_MediaScannerConnection_;
#pragma warning disable 0169
            static Delegate GetSetConnection_Landroid_media_MediaScannerConnection_Handler ()
            {
                if (cb_setConnection_Landroid_media_MediaScannerConnection_ == null)
                    cb_setConnection_Landroid_media_MediaScannerConnection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetConnection_Landroid_media_MediaScannerConnection_);
                return cb_setConnection_Landroid_media_MediaScannerConnection_;
            }

            /// <summary>
            /// Wraps the incoming MediaScannerConnection without owning its reference and passes it
            /// to the virtual SetConnection, so a managed override receives the connection object.
            /// </summary>
            static void n_SetConnection_Landroid_media_MediaScannerConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::HockeyApp.FeedbackManager.MediaScannerClient __this = global::Java.Lang.Object.GetObject<global::HockeyApp.FeedbackManager.MediaScannerClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Android.Media.MediaScannerConnection p0 = global::Java.Lang.Object.GetObject<global::Android.Media.MediaScannerConnection> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.SetConnection (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// ID for setConnection(MediaScannerConnection), fetched on first use.
            /// </summary>
            static IntPtr id_setConnection_Landroid_media_MediaScannerConnection_;
            // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/class[@name='MediaScannerClient']/method[@name='setConnection' and count(parameter)=1 and parameter[1][@type='android.media.MediaScannerConnection']]"
            [global::Android.Runtime.Register ("setConnection", "(Landroid/media/MediaScannerConnection;)V", "GetSetConnection_Landroid_media_MediaScannerConnection_Handler")]
            public virtual unsafe void SetConnection (global::Android.Media.MediaScannerConnection p0)
            {
                if (id_setConnection_Landroid_media_MediaScannerConnection_ == IntPtr.Zero)
                    id_setConnection_Landroid_media_MediaScannerConnection_ = JNIEnv.GetMethodID (class_ref, "setConnection", "(Landroid/media/MediaScannerConnection;)V");
                // The connection argument needs no conversion, so there is no local reference to
                // free. Example: in a class derived from MediaScannerClient, a call to
                // base.SetConnection(c) takes the non-virtual branch and reaches the Java
                // setConnection exactly once.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setConnection_Landroid_media_MediaScannerConnection_, new JValue (p0));
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setConnection", "(Landroid/media/MediaScannerConnection;)V"), new JValue (p0));
            }

        }

        /// <summary>
        /// Separate cache for the outer Java class, filled the first time class_ref is read; every
        /// static wrapper below calls through it.
        /// </summary>
        static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("net/hockeyapp/android/FeedbackManager", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (FeedbackManager); }
        }

        /// <summary>
        /// Wraps a Java FeedbackManager that already exists; transfer decides who owns the incoming
        /// reference.
        /// </summary>
        protected FeedbackManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// No-argument constructor ID, fetched only the first time an exact FeedbackManager is
        /// built.
        /// </summary>
        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/constructor[@name='FeedbackManager' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public FeedbackManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call leaves Handle at zero, so a non-zero Handle here means a Java peer is
            // already attached, and creating another Java object would orphan one of them.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // A managed subclass needs its own Java type instantiated, so creation is driven
                // by GetType() and the "()V" signature, and FinishCreateInstance runs that
                // constructor. Returning here skips the exact-type path below.
                if (GetType () != typeof (FeedbackManager)) {
                    SetHandle (
                            global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
                            JniHandleOwnership.TransferLocalRef);
                    global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                    return;
                }

                // Exact-type path: StartCreateInstance allocates the Java object with the cached
                // <init> ID, and FinishCreateInstance then runs the constructor. TransferLocalRef
                // gives SetHandle ownership of the local reference, so nothing is left to delete.
                if (id_ctor == IntPtr.Zero)
                    id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                SetHandle (
                        global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
            } finally {
            }
        }

        /// <summary>
        /// Method ID for the static getLastListener, shared by every read of LastListener.
        /// </summary>
        static IntPtr id_getLastListener;
        public static global::HockeyApp.FeedbackManagerListener LastListener {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='getLastListener' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getLastListener", "()Lnet/hockeyapp/android/FeedbackManagerListener;", "GetGetLastListenerHandler")]
            get {
                if (id_getLastListener == IntPtr.Zero)
                    id_getLastListener = JNIEnv.GetStaticMethodID (class_ref, "getLastListener", "()Lnet/hockeyapp/android/FeedbackManagerListener;");
                try {
                    // The local reference returned by Java is transferred to the wrapper that
                    // GetObject produces, which takes it over, so the getter does not delete it.
                    return global::Java.Lang.Object.GetObject<global::HockeyApp.FeedbackManagerListener> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getLastListener), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// ID for checkForAnswersAndNotify(Context). JNI method IDs are tied to a name and
        /// signature, which is why each method and overload in this class keeps its own field.
        /// </summary>
        static IntPtr id_checkForAnswersAndNotify_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='checkForAnswersAndNotify' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register ("checkForAnswersAndNotify", "(Landroid/content/Context;)V", "")]
        public static unsafe void CheckForAnswersAndNotify (global::Android.Content.Context p0)
        {
            if (id_checkForAnswersAndNotify_Landroid_content_Context_ == IntPtr.Zero)
                id_checkForAnswersAndNotify_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "checkForAnswersAndNotify", "(Landroid/content/Context;)V");
            try {
                // Static calls have no override to avoid, so there is no virtual/non-virtual
                // choice; the Context passes its handle through JValue without needing a new
                // reference.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_checkForAnswersAndNotify_Landroid_content_Context_, new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// ID for the two-argument register overload taking a Context and a String.
        /// </summary>
        static IntPtr id_register_Landroid_content_Context_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='register' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("register", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
        public static unsafe void Register (global::Android.Content.Context p0, string p1)
        {
            if (id_register_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
                id_register_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "register", "(Landroid/content/Context;Ljava/lang/String;)V");
            // Only the string argument needs a new local reference; the finally block releases it
            // whether the Java call returns or throws.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JNIEnv.CallStaticVoidMethod  (class_ref, id_register_Landroid_content_Context_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// ID for the four-argument register overload taking a Context, two Strings and a listener.
        /// </summary>
        static IntPtr id_register_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='register' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='net.hockeyapp.android.FeedbackManagerListener']]"
        [global::Android.Runtime.Register ("register", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lnet/hockeyapp/android/FeedbackManagerListener;)V", "")]
        public static unsafe void Register (global::Android.Content.Context p0, string p1, string p2, global::HockeyApp.FeedbackManagerListener p3)
        {
            if (id_register_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_ == IntPtr.Zero)
                id_register_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_ = JNIEnv.GetStaticMethodID (class_ref, "register", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lnet/hockeyapp/android/FeedbackManagerListener;)V");
            // Both strings become local references before the try, and the finally block frees
            // both. The listener p3 passes its own handle, so a managed FeedbackManagerListener
            // reaches Java as its Java peer.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            try {
                JNIEnv.CallStaticVoidMethod  (class_ref, id_register_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3));
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
                JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// ID for the three-argument register overload taking a Context, a String and a listener;
        /// its signature differs from the other two, so it needs a separate ID.
        /// </summary>
        static IntPtr id_register_Landroid_content_Context_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='register' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='net.hockeyapp.android.FeedbackManagerListener']]"
        [global::Android.Runtime.Register ("register", "(Landroid/content/Context;Ljava/lang/String;Lnet/hockeyapp/android/FeedbackManagerListener;)V", "")]
        public static unsafe void Register (global::Android.Content.Context p0, string p1, global::HockeyApp.FeedbackManagerListener p2)
        {
            if (id_register_Landroid_content_Context_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_ == IntPtr.Zero)
                id_register_Landroid_content_Context_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_ = JNIEnv.GetStaticMethodID (class_ref, "register", "(Landroid/content/Context;Ljava/lang/String;Lnet/hockeyapp/android/FeedbackManagerListener;)V");
            // One string to convert and free; the Context and the listener pass their handles
            // unchanged.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JNIEnv.CallStaticVoidMethod  (class_ref, id_register_Landroid_content_Context_Ljava_lang_String_Lnet_hockeyapp_android_FeedbackManagerListener_, new JValue (p0), new JValue (native_p1), new JValue (p2));
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// ID for setActivityForScreenshot(Activity), cached after the first call.
        /// </summary>
        static IntPtr id_setActivityForScreenshot_Landroid_app_Activity_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='setActivityForScreenshot' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
        [global::Android.Runtime.Register ("setActivityForScreenshot", "(Landroid/app/Activity;)V", "")]
        public static unsafe void SetActivityForScreenshot (global::Android.App.Activity p0)
        {
            if (id_setActivityForScreenshot_Landroid_app_Activity_ == IntPtr.Zero)
                id_setActivityForScreenshot_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "setActivityForScreenshot", "(Landroid/app/Activity;)V");
            try {
                // The Activity's handle goes to Java as it is; no reference is created here, so
                // there is nothing to release.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_setActivityForScreenshot_Landroid_app_Activity_, new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// ID for showFeedbackActivity(Context), cached after the first call.
        /// </summary>
        static IntPtr id_showFeedbackActivity_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='showFeedbackActivity' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register ("showFeedbackActivity", "(Landroid/content/Context;)V", "")]
        public static unsafe void ShowFeedbackActivity (global::Android.Content.Context p0)
        {
            if (id_showFeedbackActivity_Landroid_content_Context_ == IntPtr.Zero)
                id_showFeedbackActivity_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "showFeedbackActivity", "(Landroid/content/Context;)V");
            try {
                JNIEnv.CallStaticVoidMethod  (class_ref, id_showFeedbackActivity_Landroid_content_Context_, new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// ID for takeScreenshot(Context), fetched once and reused.
        /// </summary>
        static IntPtr id_takeScreenshot_Landroid_content_Context_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='takeScreenshot' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
        [global::Android.Runtime.Register ("takeScreenshot", "(Landroid/content/Context;)V", "")]
        public static unsafe void TakeScreenshot (global::Android.Content.Context p0)
        {
            if (id_takeScreenshot_Landroid_content_Context_ == IntPtr.Zero)
                id_takeScreenshot_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "takeScreenshot", "(Landroid/content/Context;)V");
            try {
                JNIEnv.CallStaticVoidMethod  (class_ref, id_takeScreenshot_Landroid_content_Context_, new JValue (p0));
            } finally {
            }
        }

        /// <summary>
        /// ID for the argument-free static unregister.
        /// </summary>
        static IntPtr id_unregister;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='unregister' and count(parameter)=0]"
        [global::Android.Runtime.Register ("unregister", "()V", "")]
        public static unsafe void Unregister ()
        {
            if (id_unregister == IntPtr.Zero)
                id_unregister = JNIEnv.GetStaticMethodID (class_ref, "unregister", "()V");
            try {
                // With no arguments, nothing is converted and nothing needs releasing after the
                // call.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_unregister);
            } finally {
            }
        }

        /// <summary>
        /// ID for unsetCurrentActivityForScreenshot(Activity), resolved separately from the
        /// setActivityForScreenshot ID.
        /// </summary>
        static IntPtr id_unsetCurrentActivityForScreenshot_Landroid_app_Activity_;
        // Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManager']/method[@name='unsetCurrentActivityForScreenshot' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
        [global::Android.Runtime.Register ("unsetCurrentActivityForScreenshot", "(Landroid/app/Activity;)V", "")]
        public static unsafe void UnsetCurrentActivityForScreenshot (global::Android.App.Activity p0)
        {
            if (id_unsetCurrentActivityForScreenshot_Landroid_app_Activity_ == IntPtr.Zero)
                id_unsetCurrentActivityForScreenshot_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "unsetCurrentActivityForScreenshot", "(Landroid/app/Activity;)V");
            try {
                // Passes the same kind of Activity handle as SetActivityForScreenshot, but to the
                // Java method that takes an Activity to unset.
                JNIEnv.CallStaticVoidMethod  (class_ref, id_unsetCurrentActivityForScreenshot_Landroid_app_Activity_, new JValue (p0));
            } finally {
            }
        }

    }
}
