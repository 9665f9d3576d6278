/*
 * Lets C# code implement a Java listener whose abstract feedbackAnswered callback returns a
 * boolean to Java, and lets Java listener objects be used from C#. Java reaches managed overrides
 * through the n_ methods, which the Register attributes locate through their handler methods.
 * Managed reads of FeedbackActivityClass go out through JNI with a virtual or non-virtual split.
 * FeedbackManagerListenerInvoker is a concrete subclass that forwards FeedbackAnswered straight to
 * the Java object.
 */
using Android.Runtime;
using System;

namespace HockeyApp
{
	[Android.Runtime.Register("net/hockeyapp/android/FeedbackManagerListener", DoNotGenerateAcw=true)]
	public abstract class FeedbackManagerListener : StringListener
	{
		static IntPtr id_ctor;
		static Delegate cb_getFeedbackActivityClass;
		static IntPtr id_getFeedbackActivityClass;
		/// <summary>
		/// Java class reference cache that class_ref fills on first use; the Invoker reads the same
		/// field through the inherited class_ref.
		/// </summary>
		internal static System.IntPtr java_class_handle;
		static Delegate cb_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_;

		protected FeedbackManagerListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Android.Runtime.Register (".ctor", "()V", "")]
		public FeedbackManagerListener ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached, so the constructor must not
			// create a second one.
			if (Handle != IntPtr.Zero)
				return;
			
			try {
				// A managed subclass gets its own Java type created from GetType(); only an exact
				// FeedbackManagerListener uses the cached <init> ID below.
				if (GetType () != typeof (FeedbackManagerListener)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("net/hockeyapp/android/FeedbackManagerListener", ref java_class_handle);
			}
        }

        protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FeedbackManagerListener); }
		}

		#pragma warning disable 0169
		static Delegate GetGetFeedbackActivityClassHandler ()
		{
			if (cb_getFeedbackActivityClass == null)
				cb_getFeedbackActivityClass = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFeedbackActivityClass);
			return cb_getFeedbackActivityClass;
		}

		/// <summary>
		/// Hands the property's value back to Java as a new local reference, which becomes the
		/// method's return value.
		/// </summary>
		static IntPtr n_GetFeedbackActivityClass (IntPtr jnienv, IntPtr native__this)
		{
			global::HockeyApp.FeedbackManagerListener __this = global::Java.Lang.Object.GetObject<global::HockeyApp.FeedbackManagerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FeedbackActivityClass);
		}
		#pragma warning restore 0169

		public virtual unsafe global::Java.Lang.Class FeedbackActivityClass {
			// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManagerListener']/method[@name='getFeedbackActivityClass' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getFeedbackActivityClass", "()Ljava/lang/Class;", "GetGetFeedbackActivityClassHandler")]
			get {
				if (id_getFeedbackActivityClass == IntPtr.Zero)
					id_getFeedbackActivityClass = JNIEnv.GetMethodID (class_ref, "getFeedbackActivityClass", "()Ljava/lang/Class;");
				// The Invoker reports its own type as ThresholdType, so it takes the virtual path.
				// A managed subclass takes the non-virtual path, which reaches the Java
				// getFeedbackActivityClass without looping back into its override.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod (Handle, id_getFeedbackActivityClass), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFeedbackActivityClass", "()Ljava/lang/Class;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		#pragma warning disable 0169
		static Delegate GetFeedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_Handler ()
		{
			if (cb_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_ == null)
				cb_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_FeedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_);
			return cb_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_;
		}

		/// <summary>
		/// Wraps the message without taking its reference, and the override's boolean goes back to
		/// Java unchanged.
		/// </summary>
		static bool n_FeedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::HockeyApp.FeedbackManagerListener __this = global::Java.Lang.Object.GetObject<global::HockeyApp.FeedbackManagerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Net.Hockeyapp.Android.Objects.FeedbackMessage p0 = global::Java.Lang.Object.GetObject<global::Net.Hockeyapp.Android.Objects.FeedbackMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.FeedbackAnswered (p0);
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.hockeyapp.android']/class[@name='FeedbackManagerListener']/method[@name='feedbackAnswered' and count(parameter)=1 and parameter[1][@type='net.hockeyapp.android.objects.FeedbackMessage']]"
		[global::Android.Runtime.Register ("feedbackAnswered", "(Lnet/hockeyapp/android/objects/FeedbackMessage;)Z", "GetFeedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_Handler")]
		public abstract bool FeedbackAnswered (global::Net.Hockeyapp.Android.Objects.FeedbackMessage p0);

	}

	/// <summary>
	/// Concrete subclass that supplies FeedbackAnswered, so a Java listener object can be wrapped
	/// as a FeedbackManagerListener even though that class is abstract.
	/// </summary>
	[global::Android.Runtime.Register ("net/hockeyapp/android/FeedbackManagerListener", DoNotGenerateAcw=true)]
	internal class FeedbackManagerListenerInvoker : FeedbackManagerListener {

		public FeedbackManagerListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
		}

		static IntPtr id_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_;
		[global::Android.Runtime.Register ("feedbackAnswered", "(Lnet/hockeyapp/android/objects/FeedbackMessage;)Z", "GetFeedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_Handler")]
		public override unsafe bool FeedbackAnswered (global::Net.Hockeyapp.Android.Objects.FeedbackMessage p0)
		{
			if (id_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_ == IntPtr.Zero)
				id_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_ = JNIEnv.GetMethodID (class_ref, "feedbackAnswered", "(Lnet/hockeyapp/android/objects/FeedbackMessage;)Z");
			// This call is always virtual, so whichever feedbackAnswered the Java object's class
			// defines is the one that runs.
			return JNIEnv.CallBooleanMethod (Handle, id_feedbackAnswered_Lnet_hockeyapp_android_objects_FeedbackMessage_, new JValue (p0));
		}

		/// <summary>
		/// Makes GetType() equal ThresholdType for Invoker instances, so inherited members such as
		/// FeedbackActivityClass use the virtual JNI call.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (FeedbackManagerListenerInvoker); }
		}

	}
}
