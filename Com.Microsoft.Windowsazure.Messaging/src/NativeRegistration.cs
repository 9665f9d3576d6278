/*
 * Lets .NET code call three methods of a Java class through JNI, and lets Java call back into
 * managed overrides of those methods. For outgoing calls, each member looks up a JNI method ID on
 * first use and keeps it in a static field. It then calls the method virtually when the object's
 * runtime type is exactly NativeRegistration, and nonvirtually against this class's Java class
 * when the object is a managed subclass. For incoming calls, Java reaches the n_ static methods
 * through delegates. The Get...Handler methods named in the Register attributes create those
 * delegates lazily. Each n_ method wraps the raw handles as managed objects without taking
 * ownership and calls the managed virtual member.
 */
using System;
using Android.Runtime;

namespace Com.Microsoft.Windowsazure.Messaging
{
	[Register ("com/microsoft/windowsazure/messaging/NativeRegistration", DoNotGenerateAcw = true)]
	public class NativeRegistration : Registration
	{
	    /// <summary>
	    /// Starts as zero and is filled by FindClass on the first class_ref read, which reuses it
	    /// afterwards.
	    /// </summary>
	    internal static nint java_class_handle;

	    /// <summary>
	    /// Wraps an existing Java object; transfer says whether this wrapper takes over the JNI
	    /// reference or leaves it with the caller.
	    /// </summary>
	    protected NativeRegistration(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
	    {
	    }

	    internal static new nint class_ref { get { return global::Android.Runtime.JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/NativeRegistration", ref java_class_handle); } }

	    /// <summary>
	    /// Every outgoing call compares the runtime type with ThresholdType to choose between
	    /// virtual and nonvirtual dispatch on this Java class.
	    /// </summary>
	    protected override global::System.IntPtr ThresholdClass {
	        get { return class_ref; }
	    }

	    protected override global::System.Type ThresholdType {
	        get { return typeof (NativeRegistration); }
	    }

	    static System.Delegate cb_getSpecificPayloadNodeName;
#pragma warning disable 0169
	    /// <summary>
	    /// Builds the delegate once and returns the same instance on later calls; the delegate
	    /// wraps n_GetSpecificPayloadNodeName so Java can invoke it.
	    /// </summary>
	    static System.Delegate GetGetSpecificPayloadNodeNameHandler() {
	        if (cb_getSpecificPayloadNodeName == null)
	            cb_getSpecificPayloadNodeName = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetSpecificPayloadNodeName);
	        return cb_getSpecificPayloadNodeName;
	    }

	    /// <summary>
	    /// Java calls this with borrowed handles, hence DoNotTransfer. It reads the managed
	    /// property, so a subclass override supplies the value, and returns a new Java string built
	    /// from it.
	    /// </summary>
	    static IntPtr n_GetSpecificPayloadNodeName (IntPtr jnienv, IntPtr native__this)
	    {
	        Com.Microsoft.Windowsazure.Messaging.NativeRegistration __this = global::Java.Lang.Object.GetObject<Com.Microsoft.Windowsazure.Messaging.NativeRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
	        return global::Android.Runtime.JNIEnv.NewString (__this.SpecificPayloadNodeName);
	    }
#pragma warning restore 0169

	    static IntPtr id_getSpecificPayloadNodeName;
    	protected override unsafe string SpecificPayloadNodeName {
#pragma warning disable 0169
			[Register ("getSpecificPayloadNodeName", "()Ljava/lang/String;", "GetGetSpecificPayloadNodeNameHandler")]
#pragma warning restore 0169
    		get {
    			// The ID is resolved once against class_ref and reused; concurrent first calls
    			// would just resolve the same ID again.
    			if (id_getSpecificPayloadNodeName == IntPtr.Zero)
    			    id_getSpecificPayloadNodeName = JNIEnv.GetMethodID (class_ref, "getSpecificPayloadNodeName", "()Ljava/lang/String;");
    			try {
    				// Example: for a managed subclass, GetType() differs from ThresholdType, so
    				// the Java method of this class is called nonvirtually. A virtual call would
    				// dispatch to the subclass's Java override, which calls back into the managed
    				// override and would loop. GetString takes over the returned local reference
    				// and releases it.
    				if (((object) this).GetType () == ThresholdType)
    					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getSpecificPayloadNodeName), JniHandleOwnership.TransferLocalRef);
    				else
    					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSpecificPayloadNodeName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
    			} finally {
    			}
    		}
    	}

	    static System.Delegate cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
    	#pragma warning disable 0169
    	/// <summary>
    	/// Same lazy, single-instance pattern as GetGetSpecificPayloadNodeNameHandler, here for the
    	/// two-argument appendCustomPayload callback.
    	/// </summary>
    	static System.Delegate GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler ()
    	{
    		if (cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == null)
    			cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_);
    		return cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
    	}
    
    	/// <summary>
    	/// Entry point when Java calls appendCustomPayload. It wraps the document and element
    	/// handles without owning them and passes them on in the same order.
    	/// </summary>
    	static void n_AppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
    	{
    		Com.Microsoft.Windowsazure.Messaging.NativeRegistration __this = global::Java.Lang.Object.GetObject<Com.Microsoft.Windowsazure.Messaging.NativeRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		Org.W3c.Dom.IDocument p0 = global::Java.Lang.Object.GetObject<Org.W3c.Dom.IDocument> (native_p0, JniHandleOwnership.DoNotTransfer);
    		Org.W3c.Dom.IElement p1 = global::Java.Lang.Object.GetObject<Org.W3c.Dom.IElement> (native_p1, JniHandleOwnership.DoNotTransfer);
    		__this.AppendCustomPayload (p0, p1);
    	}
    	#pragma warning restore 0169

	    static System.Delegate cb_loadCustomXmlData_Lorg_w3c_dom_Element_;
    	#pragma warning disable 0169
    	static System.Delegate GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler ()
    	{
    		if (cb_loadCustomXmlData_Lorg_w3c_dom_Element_ == null)
    			cb_loadCustomXmlData_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadCustomXmlData_Lorg_w3c_dom_Element_);
    		return cb_loadCustomXmlData_Lorg_w3c_dom_Element_;
    	}
    
    	/// <summary>
    	/// Entry point when Java calls loadCustomXmlData; it wraps the element handle without
    	/// owning it before calling the managed member.
    	/// </summary>
    	static void n_LoadCustomXmlData_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    	{
    		Com.Microsoft.Windowsazure.Messaging.NativeRegistration __this = global::Java.Lang.Object.GetObject<Com.Microsoft.Windowsazure.Messaging.NativeRegistration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
    		Org.W3c.Dom.IElement p0 = global::Java.Lang.Object.GetObject<Org.W3c.Dom.IElement> (native_p0, JniHandleOwnership.DoNotTransfer);
    		__this.LoadCustomXmlData (p0);
    	}
    	#pragma warning restore 0169

	    static IntPtr id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
    	// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NativeRegistration']/method[@name='appendCustomPayload' and count(parameter)=2 and parameter[1][@type='org.w3c.dom.Document'] and parameter[2][@type='org.w3c.dom.Element']]"
#pragma warning disable 0169
		[Register ("appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V", "GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler")]
#pragma warning restore 0169
    	protected override unsafe void AppendCustomPayload (Org.W3c.Dom.IDocument p0, Org.W3c.Dom.IElement p1)
    	{
    		// Resolved once from class_ref. The nonvirtual branch below instead looks the ID up
    		// from ThresholdClass on every call.
    		if (id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == IntPtr.Zero)
    			id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V");
    		try {
    			// The argument array lives on the stack only for this call; its order must match
    			// the Document-then-Element JNI signature.
    			JValue* __args = stackalloc JValue [2];
    			__args [0] = new JValue (p0);
    			__args [1] = new JValue (p1);
    			// Same type check as in SpecificPayloadNodeName, which keeps a managed subclass
    			// override from being re-entered through Java.
    			if (((object) this).GetType () == ThresholdType)
    				JNIEnv.CallVoidMethod  (Handle, id_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_, __args);
    			else
    				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V"), __args);
    		} finally {
    		}
    	}

	    static IntPtr id_loadCustomXmlData_Lorg_w3c_dom_Element_;
    	// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NativeRegistration']/method[@name='loadCustomXmlData' and count(parameter)=1 and parameter[1][@type='org.w3c.dom.Element']]"
#pragma warning disable 0169
		[Register ("loadCustomXmlData", "(Lorg/w3c/dom/Element;)V", "GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler")]
#pragma warning restore 0169
    	protected override unsafe void LoadCustomXmlData (Org.W3c.Dom.IElement p0)
    	{
    		if (id_loadCustomXmlData_Lorg_w3c_dom_Element_ == IntPtr.Zero)
    			id_loadCustomXmlData_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "loadCustomXmlData", "(Lorg/w3c/dom/Element;)V");
    		try {
    			// A single stack slot holds the element for the one-parameter signature.
    			JValue* __args = stackalloc JValue [1];
    			__args [0] = new JValue (p0);
    			// An exact NativeRegistration instance dispatches virtually; any managed subclass
    			// calls this Java class's implementation directly.
    			if (((object) this).GetType () == ThresholdType)
    				JNIEnv.CallVoidMethod  (Handle, id_loadCustomXmlData_Lorg_w3c_dom_Element_, __args);
    			else
    				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "loadCustomXmlData", "(Lorg/w3c/dom/Element;)V"), __args);
    		} finally {
    		}
    	}
	}
}
