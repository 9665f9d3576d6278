/*
 * Bridges managed code to the Java registration classes of the messaging library over JNI.
 * RegistrationInvoker gives a usable managed object for a Java instance known only as the abstract
 * Registration, and forwards each member straight to the Java method. TemplateRegistration works
 * in both directions. Its managed getters and methods call into Java through method IDs that are
 * looked up once and cached in static fields. Its n_ callbacks, supplied by the Get...Handler
 * methods named in each Register attribute, let Java calls reach managed overrides.
 * __TypeRegistrations registers no packages and maps Java type names to managed types.
 */
using System;
using System.Text;

using Android.App;
using Android.Runtime;

using Org.W3c.Dom;

namespace Com.Microsoft.Windowsazure.Messaging
{
	/// <summary>
	/// Wraps a Java object whose managed type is only known as Registration. Every member here uses
	/// a plain virtual JNI call, so whatever Java override the object has is what runs.
	/// </summary>
	[Android.Runtime.RegisterAttribute ("com/microsoft/windowsazure/messaging/Registration", DoNotGenerateAcw=true)]
	internal class RegistrationInvoker : Registration {
		/// <summary>
		/// Method ID cached on first use; zero means it has not been looked up yet. The field is
		/// static, so every instance shares it.
		/// </summary>
		static IntPtr id_getSpecificPayloadNodeName;
		/// <summary>
		/// Wraps an existing Java handle; transfer decides whether this wrapper takes over the JNI
		/// reference it was given.
		/// </summary>
		public RegistrationInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Names the managed type matching the Java class. Unlike TemplateRegistration, the members
		/// here never compare GetType() against it.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (RegistrationInvoker); }
		}


		static IntPtr id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
		static IntPtr id_loadCustomXmlData_Lorg_w3c_dom_Element_;
		protected override string SpecificPayloadNodeName {
			[Register ("getSpecificPayloadNodeName", "()Ljava/lang/String;", "GetGetSpecificPayloadNodeNameHandler")]
			get {
				if (id_getSpecificPayloadNodeName == IntPtr.Zero)
					id_getSpecificPayloadNodeName = JNIEnv.GetMethodID (class_ref, "getSpecificPayloadNodeName", "()Ljava/lang/String;");
				try {
					// TransferLocalRef tells GetString to release the JNI local reference returned
					// by the call once it has been turned into a managed string.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSpecificPayloadNodeName), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		
		[Register ("appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V", "GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler")]
		protected override unsafe void AppendCustomPayload (global::Org.W3c.Dom.IDocument p0, global::Org.W3c.Dom.IElement p1)
		{
			if (id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == IntPtr.Zero)
				id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V");
			try {
				// The argument buffer lives on the stack only for this call; each JValue carries
				// the Java handle of the DOM object passed in.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

					JNIEnv.CallVoidMethod  (Handle, id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_, __args);
			} finally {
			}
		}

		[Register ("loadCustomXmlData", "(Lorg/w3c/dom/Element;)V", "GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler")]
		protected override unsafe void LoadCustomXmlData (global::Org.W3c.Dom.IElement p0)
		{
			if (id_loadCustomXmlData_Lorg_w3c_dom_Element_ == IntPtr.Zero)
				id_loadCustomXmlData_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "loadCustomXmlData", "(Lorg/w3c/dom/Element;)V");
			try {
				// One slot, matching the single Element parameter in the JNI signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

					JNIEnv.CallVoidMethod  (Handle, id_loadCustomXmlData_Lorg_w3c_dom_Element_, __args);
			} finally {
			}
		}
	}

	/// <summary>
	/// Managed view of the Java TemplateRegistration. A managed subclass can override its members
	/// and still have Java calls reach those overrides.
	/// </summary>
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/TemplateRegistration", DoNotGenerateAcw=true)]
	public class TemplateRegistration : global::Com.Microsoft.Windowsazure.Messaging.Registration {
		/// <summary>
		/// Filled by JNIEnv.FindClass through the ref argument, so the class lookup only happens
		/// while this field is still zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/TemplateRegistration", ref java_class_handle);
			}
		}
		/// <summary>
		/// Supplies the Java class used for nonvirtual calls when the managed object is a subclass
		/// of TemplateRegistration.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Members compare GetType() with this to tell a plain wrapper from a managed subclass.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (TemplateRegistration); }
		}

		/// <summary>
		/// Reachable only from subclasses and the runtime, both of which wrap an already existing
		/// Java reference.
		/// </summary>
		protected TemplateRegistration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Kept in a static field so the delegate handed to Java stays referenced and is built at
		/// most once.
		/// </summary>
		static Delegate cb_getBodyTemplate;
		#pragma warning disable 0169
		/// <summary>
		/// Named by the third argument of the Register attribute on BodyTemplate; the runtime asks
		/// it for the callback bound to the Java method.
		/// </summary>
		static Delegate GetGetBodyTemplateHandler ()
		{
			if (cb_getBodyTemplate == null)
				cb_getBodyTemplate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBodyTemplate);
				return cb_getBodyTemplate;
		}

		/// <summary>
		/// Runs when Java calls getBodyTemplate on an object with a managed override. It finds the
		/// wrapper without taking ownership of the caller's reference, reads BodyTemplate and
		/// returns a new Java string.
		/// </summary>
		static IntPtr n_GetBodyTemplate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BodyTemplate);
		}
		#pragma warning restore 0169

		static IntPtr id_getBodyTemplate;
		public virtual string BodyTemplate {
			[Register ("getBodyTemplate", "()Ljava/lang/String;", "GetGetBodyTemplateHandler")]
			get {
				if (id_getBodyTemplate == IntPtr.Zero)
					id_getBodyTemplate = JNIEnv.GetMethodID (class_ref, "getBodyTemplate", "()Ljava/lang/String;");
				try {

					// A plain wrapper calls virtually. A managed subclass calls nonvirtually into
					// the Java implementation instead. A virtual call there would hit the Java
					// override, which routes back through n_GetBodyTemplate to the managed
					// override; if that override calls base, it would land here again and loop.
					// The method ID for this branch is looked up on ThresholdClass every time
					// rather than cached.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getBodyTemplate), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBodyTemplate", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getSpecificPayloadNodeName;
		#pragma warning disable 0169
		static Delegate GetGetSpecificPayloadNodeNameHandler ()
		{
			if (cb_getSpecificPayloadNodeName == null)
				cb_getSpecificPayloadNodeName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSpecificPayloadNodeName);
				return cb_getSpecificPayloadNodeName;
		}

		/// <summary>
		/// Java-to-managed path for SpecificPayloadNodeName, built the same way as
		/// n_GetBodyTemplate.
		/// </summary>
		static IntPtr n_GetSpecificPayloadNodeName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SpecificPayloadNodeName);
		}
		#pragma warning restore 0169

		static IntPtr id_getSpecificPayloadNodeName;
		protected override string SpecificPayloadNodeName {
			[Register ("getSpecificPayloadNodeName", "()Ljava/lang/String;", "GetGetSpecificPayloadNodeNameHandler")]
			get {
				if (id_getSpecificPayloadNodeName == IntPtr.Zero)
					id_getSpecificPayloadNodeName = JNIEnv.GetMethodID (class_ref, "getSpecificPayloadNodeName", "()Ljava/lang/String;");
				try {

					// Same split as BodyTemplate, so a managed override that calls base reaches
					// Java's implementation instead of recursing.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSpecificPayloadNodeName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSpecificPayloadNodeName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getTemplateName;
		#pragma warning disable 0169
		static Delegate GetGetTemplateNameHandler ()
		{
			if (cb_getTemplateName == null)
				cb_getTemplateName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTemplateName);
				return cb_getTemplateName;
		}

		/// <summary>
		/// Java-to-managed path for TemplateName; the Java caller keeps ownership of native__this.
		/// </summary>
		static IntPtr n_GetTemplateName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TemplateName);
		}
		#pragma warning restore 0169

		static IntPtr id_getTemplateName;
		public virtual string TemplateName {
			[Register ("getTemplateName", "()Ljava/lang/String;", "GetGetTemplateNameHandler")]
			get {
				if (id_getTemplateName == IntPtr.Zero)
					id_getTemplateName = JNIEnv.GetMethodID (class_ref, "getTemplateName", "()Ljava/lang/String;");
				try {

					// Virtual call for a plain wrapper, nonvirtual call on ThresholdClass for a
					// managed subclass, for the same recursion reason as BodyTemplate.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getTemplateName), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTemplateName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
		#pragma warning disable 0169
		static Delegate GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler ()
		{
			if (cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == null)
				cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_);
				return cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
		}

		/// <summary>
		/// Wraps both DOM handles with DoNotTransfer, because the references belong to the Java
		/// caller, then runs the managed AppendCustomPayload.
		/// </summary>
		static void n_AppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.W3c.Dom.IDocument p0 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IDocument> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.W3c.Dom.IElement p1 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IElement> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AppendCustomPayload (p0, p1);
		}
		#pragma warning restore 0169

		static IntPtr id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
		[Register ("appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V", "GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler")]
		protected override unsafe void AppendCustomPayload (global::Org.W3c.Dom.IDocument p0, global::Org.W3c.Dom.IElement p1)
		{
			if (id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == IntPtr.Zero)
				id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// A managed subclass is sent to Java's own appendCustomPayload nonvirtually, so
				// calling base from its override does not re-enter the callback above.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V"), __args);
			} finally {
			}
		}

		static Delegate cb_loadCustomXmlData_Lorg_w3c_dom_Element_;
		#pragma warning disable 0169
		static Delegate GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler ()
		{
			if (cb_loadCustomXmlData_Lorg_w3c_dom_Element_ == null)
				cb_loadCustomXmlData_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadCustomXmlData_Lorg_w3c_dom_Element_);
				return cb_loadCustomXmlData_Lorg_w3c_dom_Element_;
		}

		/// <summary>
		/// Java-to-managed path for loadCustomXmlData; the element handle is wrapped without taking
		/// ownership.
		/// </summary>
		static void n_LoadCustomXmlData_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.TemplateRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.W3c.Dom.IElement p0 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IElement> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LoadCustomXmlData (p0);
		}
		#pragma warning restore 0169

		static IntPtr id_loadCustomXmlData_Lorg_w3c_dom_Element_;
		[Register ("loadCustomXmlData", "(Lorg/w3c/dom/Element;)V", "GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler")]
		protected override unsafe void LoadCustomXmlData (global::Org.W3c.Dom.IElement p0)
		{
			if (id_loadCustomXmlData_Lorg_w3c_dom_Element_ == IntPtr.Zero)
				id_loadCustomXmlData_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "loadCustomXmlData", "(Lorg/w3c/dom/Element;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Same virtual versus nonvirtual choice as AppendCustomPayload, with a one-slot
				// argument buffer.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_loadCustomXmlData_Lorg_w3c_dom_Element_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadCustomXmlData", "(Lorg/w3c/dom/Element;)V"), __args);
			} finally {
			}
		}
	}
}

namespace Java.Interop {
	/// <summary>
	/// Hook for the runtime's mapping between Java type names and managed types.
	/// </summary>
	class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			// Both arrays are empty, so no package names or converters are registered by this
			// call.
			TypeManager.RegisterPackages (
					new string[]{},
					new Converter<string, Type>[]{});
		}
		/// <summary>
		/// Returns null when no mapping exists for javaType, and also when Type.GetType cannot load
		/// the mapped name.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}
	}
}
