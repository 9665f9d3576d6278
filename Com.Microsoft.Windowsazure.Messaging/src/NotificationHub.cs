/*
 * Lets C# code create and call the Java NotificationHub class through JNI. The Java class
 * reference and the constructor and register method IDs are looked up on first use and then kept
 * in static fields. Each call turns its string and array arguments into JNI local references and
 * passes them in a stack-allocated JValue array ordered as in the JNI signature. A finally block
 * releases those references even when the Java call throws. The object that register returns comes
 * back as a managed wrapper that takes over its local reference.
 */
using System;
using Android.Runtime;

namespace Com.Microsoft.Windowsazure.Messaging {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']"
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/NotificationHub", DoNotGenerateAcw=true)]
	public class NotificationHub : global::Java.Lang.Object {

		/// <summary>
		/// Cache for JNIEnv.FindClass: zero until class_ref is first read, then it holds the class
		/// reference found.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/NotificationHub", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (NotificationHub); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the given reference.
		/// </summary>
		protected NotificationHub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID, looked up only on the plain NotificationHub path and reused by
		/// later constructions.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']/constructor[@name='NotificationHub' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.content.Context']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", "")]
		public unsafe NotificationHub (string notificationHubPath, string connectionString, global::Android.Content.Context context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set handle means the Java object already exists and this runs for its managed peer.
			if (Handle != IntPtr.Zero)
				return;

			// Local references to Java strings made from the two arguments; the finally block
			// deletes them whether construction succeeds or throws.
			IntPtr native_notificationHubPath = JNIEnv.NewString (notificationHubPath);
			IntPtr native_connectionString = JNIEnv.NewString (connectionString);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_notificationHubPath);
				__args [1] = new JValue (native_connectionString);
				__args [2] = new JValue (context);
				// A managed subclass gets an instance of its own Java wrapper class.
				if (GetType () != typeof (NotificationHub)) {
					// This path finds the constructor on the subclass's own Java class, so the
					// cached ID below is neither used nor filled.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_, __args),
						JniHandleOwnership.TransferLocalRef);
				// StartCreateInstance only allocates the Java object; this call runs its
				// constructor with the same arguments.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_, __args);
			} finally {
				// The context is not released, as it is passed as its existing wrapper and is not
				// a reference made here.
				JNIEnv.DeleteLocalRef (native_notificationHubPath);
				JNIEnv.DeleteLocalRef (native_connectionString);
			}
		}

		static IntPtr id_register_Ljava_lang_String_arrayLjava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']/method[@name='register' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String...']]"
		[Register ("register", "(Ljava/lang/String;[Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/NativeRegistration;", "")]
		public unsafe global::Com.Microsoft.Windowsazure.Messaging.NativeRegistration Register (string pnsHandle, params string[] tags)
		{
			// Looked up once on NotificationHub's class; CallObjectMethod dispatches virtually, so
			// a Java override of register still runs.
			if (id_register_Ljava_lang_String_arrayLjava_lang_String_ == IntPtr.Zero)
				id_register_Ljava_lang_String_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "register", "(Ljava/lang/String;[Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/NativeRegistration;");
			IntPtr native_pnsHandle = JNIEnv.NewString (pnsHandle);
			// The varargs tags travel as one Java String[].
			IntPtr native_tags = JNIEnv.NewArray (tags);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_pnsHandle);
				__args [1] = new JValue (native_tags);
				// TransferLocalRef hands the returned local reference to the NativeRegistration
				// wrapper, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.NativeRegistration> (JNIEnv.CallObjectMethod (Handle, id_register_Ljava_lang_String_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_pnsHandle);
				// Java may have changed the array's elements; they are copied back before the
				// reference is released.
				if (tags != null) {
					JNIEnv.CopyArray (native_tags, tags);
					JNIEnv.DeleteLocalRef (native_tags);
				}
			}
		}
	}
}
