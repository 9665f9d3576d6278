/*
 * Exposes a Java registration class to C# through JNI. C# code can read and write its protected
 * fields, call its getters and XML helpers, and receive calls from Java into managed overrides.
 * Each member resolves a JNI field or method ID against class_ref on first use and keeps it in a
 * static, so later calls skip the lookup. Outgoing calls go through JNIEnv. Incoming Java calls
 * arrive at the n_ methods, whose delegates are built once by the Get…Handler methods named in
 * each Register attribute. Local references made for arguments are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;


namespace Com.Microsoft.Windowsazure.Messaging
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']"
    [global::Android.Runtime.Register("com/microsoft/windowsazure/messaging/Registration", DoNotGenerateAcw = true)]
    public abstract class Registration : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mETag']"
        [Register ("mETag")]
        protected string METag {
            // Reads the Java field directly with GetObjectField, bypassing any Java getter. The
            // field ID is looked up only while the cached value is still zero. On the first call
            // it is resolved by name and signature and stored; every later call on any instance
            // reuses it. TransferLocalRef hands the returned local reference to GetString, which
            // releases it after copying the characters into a managed string.
            get {
                if (mETag_jfieldId == IntPtr.Zero)
                    mETag_jfieldId = JNIEnv.GetFieldID (class_ref, "mETag", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mETag_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            // Writing has to build a Java string first. The field ID check is repeated here so the
            // setter works even if the getter has never run.
            set {
                if (mETag_jfieldId == IntPtr.Zero)
                    mETag_jfieldId = JNIEnv.GetFieldID (class_ref, "mETag", "Ljava/lang/String;");
                // NewString creates a JNI local reference that nothing else owns. It must be freed
                // here, because the local reference table of the current JNI frame has a fixed
                // size.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mETag_jfieldId, native_value);
                } finally {
                    // Runs even when SetField throws, so a failed write still releases the
                    // temporary Java string. Once the field is set, it holds its own reference to
                    // the string, so deleting the local handle does not clear the field.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mExpirationTime']"
        [Register ("mExpirationTime")]
        protected string MExpirationTime {
            // Returns the raw field, which the Java side declares as a String. The ExpirationTime
            // property below calls the Java getter instead and yields a java.util.Date, so the two
            // can differ in type and in how the value is produced.
            get {
                if (mExpirationTime_jfieldId == IntPtr.Zero)
                    mExpirationTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mExpirationTime", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mExpirationTime_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            // Same write sequence as METag: resolve the field ID if needed, create a temporary
            // Java string, store it, then free the local reference in the finally block.
            set {
                if (mExpirationTime_jfieldId == IntPtr.Zero)
                    mExpirationTime_jfieldId = JNIEnv.GetFieldID (class_ref, "mExpirationTime", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mExpirationTime_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mGCMRegistrationId']"
        [Register ("mGCMRegistrationId")]
        protected string MGCMRegistrationId {
            // Direct field read. Unlike the GCMRegistrationId property, it never runs
            // getGCMRegistrationId, so any logic in a Java or managed override of that getter is
            // skipped here.
            get {
                if (mGCMRegistrationId_jfieldId == IntPtr.Zero)
                    mGCMRegistrationId_jfieldId = JNIEnv.GetFieldID (class_ref, "mGCMRegistrationId", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mGCMRegistrationId_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            // Writes the field without going through any Java setter. The value is visible to Java
            // code that reads mGCMRegistrationId afterwards.
            set {
                if (mGCMRegistrationId_jfieldId == IntPtr.Zero)
                    mGCMRegistrationId_jfieldId = JNIEnv.GetFieldID (class_ref, "mGCMRegistrationId", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mGCMRegistrationId_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mName']"
        [Register ("mName")]
        protected string MName {
            // Uses the same cached-ID-then-GetObjectField pattern as the other string fields.
            // mName_jfieldId starts at zero and is filled on the first access from either
            // accessor.
            get {
                if (mName_jfieldId == IntPtr.Zero)
                    mName_jfieldId = JNIEnv.GetFieldID (class_ref, "mName", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mName_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mName_jfieldId == IntPtr.Zero)
                    mName_jfieldId = JNIEnv.GetFieldID (class_ref, "mName", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mName_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mNotificationHubPath']"
        [Register ("mNotificationHubPath")]
        protected string MNotificationHubPath {
            // Direct read of the hub path field. The NotificationHubPath property further down
            // reaches the same data only through the Java getter, which a subclass may override.
            get {
                if (mNotificationHubPath_jfieldId == IntPtr.Zero)
                    mNotificationHubPath_jfieldId = JNIEnv.GetFieldID (class_ref, "mNotificationHubPath", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mNotificationHubPath_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mNotificationHubPath_jfieldId == IntPtr.Zero)
                    mNotificationHubPath_jfieldId = JNIEnv.GetFieldID (class_ref, "mNotificationHubPath", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mNotificationHubPath_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mRegistrationId']"
        [Register ("mRegistrationId")]
        protected string MRegistrationId {
            // Reads mRegistrationId without calling getRegistrationId. A managed override of
            // RegistrationId therefore does not affect what this accessor returns.
            get {
                if (mRegistrationId_jfieldId == IntPtr.Zero)
                    mRegistrationId_jfieldId = JNIEnv.GetFieldID (class_ref, "mRegistrationId", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mRegistrationId_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mRegistrationId_jfieldId == IntPtr.Zero)
                    mRegistrationId_jfieldId = JNIEnv.GetFieldID (class_ref, "mRegistrationId", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mRegistrationId_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mTags']"
        [Register ("mTags")]
        protected global::System.Collections.IList MTags {
            // Unlike the string fields, this one has the JNI type java/util/List. The signature
            // passed to GetFieldID must match that exactly, or the lookup fails. The result is
            // wrapped as a non-generic JavaList, which owns the local reference it is given.
            get {
                if (mTags_jfieldId == IntPtr.Zero)
                    mTags_jfieldId = JNIEnv.GetFieldID (class_ref, "mTags", "Ljava/util/List;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mTags_jfieldId);
                return global::Android.Runtime.JavaList.FromJniHandle (__o, JniHandleOwnership.TransferLocalRef);
            }
            // The setter converts the managed list into a Java list before storing it in the
            // field.
            set {
                if (mTags_jfieldId == IntPtr.Zero)
                    mTags_jfieldId = JNIEnv.GetFieldID (class_ref, "mTags", "Ljava/util/List;");
                // ToLocalJniHandle yields a local reference that this method owns. The finally
                // block below deletes it once SetField has copied the reference into the object.
                IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, mTags_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mURI']"
        [Register ("mURI")]
        protected string MURI {
            // Direct field access for mURI, bypassing getURI. The lookup is done lazily, exactly
            // as for the other fields.
            get {
                if (mURI_jfieldId == IntPtr.Zero)
                    mURI_jfieldId = JNIEnv.GetFieldID (class_ref, "mURI", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mURI_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (mURI_jfieldId == IntPtr.Zero)
                    mURI_jfieldId = JNIEnv.GetFieldID (class_ref, "mURI", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mURI_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        // Metadata.xml XPath field reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/field[@name='mUpdated']"
        [Register ("mUpdated")]
        protected string MUpdated {
            // Last of the field accessors. It follows the same order: resolve the ID, read with
            // GetObjectField, and convert with TransferLocalRef so the local reference is
            // released.
            get {
                if (mUpdated_jfieldId == IntPtr.Zero)
                    mUpdated_jfieldId = JNIEnv.GetFieldID (class_ref, "mUpdated", "Ljava/lang/String;");
                IntPtr __o = JNIEnv.GetObjectField (Handle, mUpdated_jfieldId);
                return JNIEnv.GetString (__o, JniHandleOwnership.TransferLocalRef);
            }
            // Stores a new Java string in mUpdated and always deletes the temporary local
            // reference, including when SetField throws.
            set {
                if (mUpdated_jfieldId == IntPtr.Zero)
                    mUpdated_jfieldId = JNIEnv.GetFieldID (class_ref, "mUpdated", "Ljava/lang/String;");
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JNIEnv.SetField (Handle, mUpdated_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        /// <summary>
        /// Field IDs shared by all instances. Zero means "not looked up yet". A JNI field ID stays
        /// valid while its class is loaded, so caching it once per process is enough.
        /// </summary>
        static IntPtr mETag_jfieldId;
        static IntPtr mExpirationTime_jfieldId;
        static IntPtr mGCMRegistrationId_jfieldId;
        static IntPtr mName_jfieldId;
        static IntPtr mNotificationHubPath_jfieldId;
        static IntPtr mRegistrationId_jfieldId;
        static IntPtr mTags_jfieldId;
        static IntPtr mURI_jfieldId;
        static IntPtr mUpdated_jfieldId;
        /// <summary>
        /// Holds the class reference that JNIEnv.FindClass fills on first use. Later class_ref
        /// reads reuse it instead of searching by name again.
        /// </summary>
        internal static IntPtr java_class_handle;
        
        /// <summary>
        /// Every GetFieldID, GetMethodID and static call in this class resolves against this
        /// reference. It hides the base class's class_ref so lookups target this Java class rather
        /// than java.lang.Object.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/Registration", ref java_class_handle);
            }
        }

        /// <summary>
        /// Names the Java class whose implementation the non-virtual calls below invoke when the
        /// managed instance is a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in each method. An exact match means a virtual JNI call. Any
        /// managed subclass instead takes the non-virtual path to this class's Java code.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (Registration); }
        }

        /// <summary>
        /// Wraps an existing Java object handle. transfer tells the base class whether to take over
        /// the reference (and later release it) or to leave it with the caller.
        /// </summary>
        protected Registration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// The delegate is built once and kept here for Java-to-managed calls. id_getExpirationTime
        /// caches the JNI method ID used for managed-to-Java calls.
        /// </summary>
        static Delegate cb_getExpirationTime;
        static IntPtr id_getExpirationTime;

#pragma warning disable 0169
        /// <summary>
        /// Named as the connector in the Register attribute below. The runtime calls it when
        /// registering native methods for a managed subclass that overrides the getter. The null
        /// check means JNINativeWrapper.CreateDelegate runs only on the first request.
        /// </summary>
        static Delegate GetGetExpirationTimeHandler ()
        {
            if (cb_getExpirationTime == null)
                cb_getExpirationTime = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetExpirationTime);
            return cb_getExpirationTime;
        }
#pragma warning restore 0169
        /// <summary>
        /// Entry point for Java calling getExpirationTime on an object backed by a managed
        /// subclass. GetObject finds the managed peer for the incoming handle. It uses
        /// DoNotTransfer because the JVM owns the this-reference for the duration of the call.
        /// </summary>
        static IntPtr n_GetExpirationTime (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the Date as a local reference created for Java. The JVM frees such
            // references when the native call returns.
            return JNIEnv.ToLocalJniHandle ( __this.ExpirationTime);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getExpirationTime' and count(parameter)=0]"
        public virtual unsafe global::Java.Util.Date ExpirationTime {
            [Register ("getExpirationTime", "()Ljava/util/Date;", "GetGetExpirationTimeHandler")]
            get {
                // The method ID is resolved once from class_ref and reused for every virtual call
                // made through this getter.
                if (id_getExpirationTime == IntPtr.Zero)
                    id_getExpirationTime = JNIEnv.GetMethodID (class_ref, "getExpirationTime", "()Ljava/util/Date;");
                try {
                    // A virtual call could dispatch back into a managed override, and an override
                    // that calls base would then recurse forever. So any subclass calls this
                    // class's Java implementation directly. That branch looks up the method ID on
                    // each call instead of using the cached one.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getExpirationTime), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExpirationTime", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Callback delegate and method ID for getGCMRegistrationId, following the same
        /// lazy-initialisation scheme as the ExpirationTime pair above.
        /// </summary>
        static Delegate cb_getGCMRegistrationId;
        static IntPtr id_getGCMRegistrationId;

#pragma warning disable 0169
        static Delegate GetGetGCMRegistrationIdHandler ()
        {
            if (cb_getGCMRegistrationId == null)
                cb_getGCMRegistrationId = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetGCMRegistrationId);
            return cb_getGCMRegistrationId;
        }
#pragma warning restore 0169
        /// <summary>
        /// Runs when Java invokes getGCMRegistrationId on a managed-backed object. The managed
        /// property value is turned into a new Java string, and the JVM takes that local reference
        /// as the return value.
        /// </summary>
        static IntPtr n_GetGCMRegistrationId (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString ( __this.GCMRegistrationId);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getGCMRegistrationId' and count(parameter)=0]"
        public virtual unsafe string GCMRegistrationId {
            [Register ("getGCMRegistrationId", "()Ljava/lang/String;", "GetGetGCMRegistrationIdHandler")]
            get {
                // On first use the ID is found by name and signature. The ()Ljava/lang/String;
                // signature must match the Java method exactly.
                if (id_getGCMRegistrationId == IntPtr.Zero)
                    id_getGCMRegistrationId = JNIEnv.GetMethodID (class_ref, "getGCMRegistrationId", "()Ljava/lang/String;");
                try {
                    // For example, on a managed subclass GetType() is the subclass, not
                    // Registration. The else branch therefore runs and calls Registration's Java
                    // getGCMRegistrationId directly, avoiding a loop back through the managed
                    // override.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getGCMRegistrationId), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGCMRegistrationId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getNotificationHubPath;
        static IntPtr id_getNotificationHubPath;

#pragma warning disable 0169
        static Delegate GetGetNotificationHubPathHandler ()
        {
            if (cb_getNotificationHubPath == null)
                cb_getNotificationHubPath = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetNotificationHubPath);
            return cb_getNotificationHubPath;
        }
#pragma warning restore 0169
        /// <summary>
        /// Java-to-managed bridge for getNotificationHubPath. It resolves the peer without taking
        /// ownership, reads the managed property, and returns a freshly created Java string.
        /// </summary>
        static IntPtr n_GetNotificationHubPath (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString ( __this.NotificationHubPath);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getNotificationHubPath' and count(parameter)=0]"
        public virtual unsafe string NotificationHubPath {
            [Register ("getNotificationHubPath", "()Ljava/lang/String;", "GetGetNotificationHubPathHandler")]
            get {
                // Caches the getter's method ID on first use. The same static serves every
                // instance.
                if (id_getNotificationHubPath == IntPtr.Zero)
                    id_getNotificationHubPath = JNIEnv.GetMethodID (class_ref, "getNotificationHubPath", "()Ljava/lang/String;");
                try {
                    // Same dispatch rule as the other getters: virtual call only for an exact
                    // Registration type, otherwise a non-virtual call to this class's Java
                    // implementation.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getNotificationHubPath), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNotificationHubPath", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getRegistrationId;
        static IntPtr id_getRegistrationId;

#pragma warning disable 0169
        static Delegate GetGetRegistrationIdHandler ()
        {
            if (cb_getRegistrationId == null)
                cb_getRegistrationId = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetRegistrationId);
            return cb_getRegistrationId;
        }
#pragma warning restore 0169
        /// <summary>
        /// Called from Java when getRegistrationId is overridden in managed code. Whatever the
        /// override returns is marshalled to a new Java string.
        /// </summary>
        static IntPtr n_GetRegistrationId (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString ( __this.RegistrationId);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getRegistrationId' and count(parameter)=0]"
        public virtual unsafe string RegistrationId {
            [Register ("getRegistrationId", "()Ljava/lang/String;", "GetGetRegistrationIdHandler")]
            get {
                // Resolves getRegistrationId lazily. The cached ID is used only on the
                // virtual-call branch.
                if (id_getRegistrationId == IntPtr.Zero)
                    id_getRegistrationId = JNIEnv.GetMethodID (class_ref, "getRegistrationId", "()Ljava/lang/String;");
                try {
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getRegistrationId), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRegistrationId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// There is no cached method ID here because the member is abstract: managed code never
        /// calls into Java for it. Only the inbound delegate is kept.
        /// </summary>
        static Delegate cb_getSpecificPayloadNodeName;
#pragma warning disable 0169
        static Delegate GetGetSpecificPayloadNodeNameHandler ()
        {
            if (cb_getSpecificPayloadNodeName == null)
                cb_getSpecificPayloadNodeName = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetSpecificPayloadNodeName);
            return cb_getSpecificPayloadNodeName;
        }
#pragma warning restore 0169
        /// <summary>
        /// Lets Java's calls to getSpecificPayloadNodeName reach the managed subclass's
        /// implementation. The result is returned as a new Java string.
        /// </summary>
        static IntPtr n_GetSpecificPayloadNodeName (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString ( __this.SpecificPayloadNodeName);
        }

        /// <summary>
        /// Has no body, so each managed subclass has to supply it. Java reaches that implementation
        /// through GetGetSpecificPayloadNodeNameHandler.
        /// </summary>
        protected abstract string SpecificPayloadNodeName {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getSpecificPayloadNodeName' and count(parameter)=0]"
            [Register ("getSpecificPayloadNodeName", "()Ljava/lang/String;", "GetGetSpecificPayloadNodeNameHandler")] get;
        }

        static Delegate cb_getTags;
        static IntPtr id_getTags;

#pragma warning disable 0169
        /// <summary>
        /// Builds, once, the delegate that lets a managed Tags override answer Java calls to
        /// getTags.
        /// </summary>
        static Delegate GetGetTagsHandler ()
        {
            if (cb_getTags == null)
                cb_getTags = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetTags);
            return cb_getTags;
        }
#pragma warning restore 0169
        static IntPtr n_GetTags (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed list into a Java list local reference for the caller. The JVM
            // releases it when the native method returns.
            return JavaList<string>.ToLocalJniHandle (__this.Tags);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getTags' and count(parameter)=0]"
        public virtual unsafe global::System.Collections.Generic.IList<string> Tags {
            [Register ("getTags", "()Ljava/util/List;", "GetGetTagsHandler")]
            get {
                // The signature returns java/util/List. The managed side wraps the result as
                // JavaList<string>, so elements are read back as strings.
                if (id_getTags == IntPtr.Zero)
                    id_getTags = JNIEnv.GetMethodID (class_ref, "getTags", "()Ljava/util/List;");
                try {
                    // JavaList<string>.FromJniHandle takes ownership of the returned local
                    // reference under TransferLocalRef. Either branch yields a managed list view
                    // backed by the Java list.
                    if (GetType () == ThresholdType)
                        return JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getTags), JniHandleOwnership.TransferLocalRef);
                    else
                        return JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTags", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static Delegate cb_getURI;
        static IntPtr id_getURI;

#pragma warning disable 0169
        static Delegate GetGetURIHandler ()
        {
            if (cb_getURI == null)
                cb_getURI = JNINativeWrapper.CreateDelegate ((Func <IntPtr, IntPtr, IntPtr>) n_GetURI);
            return cb_getURI;
        }
#pragma warning restore 0169
        /// <summary>
        /// Inbound path for getURI: resolve the managed peer without taking ownership, read its
        /// URI, and return it to Java as a new string reference.
        /// </summary>
        static IntPtr n_GetURI (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString ( __this.URI);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getURI' and count(parameter)=0]"
        public virtual unsafe string URI {
            [Register ("getURI", "()Ljava/lang/String;", "GetGetURIHandler")]
            get {
                // Lazily caches the getURI method ID, the same as every other getter in this
                // class.
                if (id_getURI == IntPtr.Zero)
                    id_getURI = JNIEnv.GetMethodID (class_ref, "getURI", "()Ljava/lang/String;");
                try {
                    // An exact Registration type uses the cached ID with a virtual call. A managed
                    // subclass uses a non-virtual call through ThresholdClass, so an overriding
                    // URI that calls base cannot re-enter itself.
                    if (GetType () == ThresholdType)
                        return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getURI), JniHandleOwnership.TransferLocalRef);
                    else
                        return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getURI", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Holds the delegate for Java's calls to appendCustomPayload. There is no method ID
        /// because the managed member is abstract.
        /// </summary>
        static Delegate cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
#pragma warning disable 0169
        static Delegate GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler ()
        {
            if (cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == null)
                cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_);
            return cb_appendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
        }
#pragma warning restore 0169
        /// <summary>
        /// Wraps the incoming DOM document and element handles as managed interfaces without owning
        /// them, then forwards both to the managed implementation.
        /// </summary>
        static void n_AppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IDocument p0 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IDocument> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IElement p1 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IElement> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.AppendCustomPayload (p0, p1);
        }

        /// <summary>
        /// Must be implemented by managed subclasses. The connector name tells the runtime which
        /// handler supplies the Java-to-managed delegate.
        /// </summary>
        [Register ("appendCustomPayload", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V", "GetAppendCustomPayload_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler")]
        protected abstract void AppendCustomPayload (Org.W3c.Dom.IDocument p0, Org.W3c.Dom.IElement p1);

        static Delegate cb_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_;
        static IntPtr id_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_;

#pragma warning disable 0169
        static Delegate GetAppendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_);
            return cb_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_;
        }
#pragma warning restore 0169
        /// <summary>
        /// Converts all four Java arguments before dispatching: two DOM objects via GetObject and
        /// two strings via GetString. Each uses DoNotTransfer, since the JVM still owns the
        /// references it passed in.
        /// </summary>
        static void n_AppendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IDocument p0 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IDocument> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IElement p1 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IElement> (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
            // Forwards to the virtual managed method. Without an override, that method calls
            // Java's appendNodeWithValue non-virtually, so the call ends in the Java
            // implementation.
            __this.AppendNodeWithValue (p0, p1, p2, p3);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='appendNodeWithValue' and count(parameter)=4 and parameter[1][@type='org.w3c.dom.Document'] and parameter[2][@type='org.w3c.dom.Element'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
        [Register ("appendNodeWithValue", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;Ljava/lang/String;Ljava/lang/String;)V", "GetAppendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_Handler")]
        protected virtual unsafe void AppendNodeWithValue (Org.W3c.Dom.IDocument p0, Org.W3c.Dom.IElement p1, string p2, string p3)
        {
            // Resolves the method ID for the four-argument signature on first use. The signature
            // string has to list the parameters in the same order the argument array is filled
            // below.
            if (id_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "appendNodeWithValue", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;Ljava/lang/String;Ljava/lang/String;)V");
            // Only the two strings need new local references. The DOM arguments are already Java
            // objects, and JValue wraps their existing handles.
            IntPtr native_p2 = JNIEnv.NewString (p2);
            IntPtr native_p3 = JNIEnv.NewString (p3);
            try {
                // stackalloc keeps the four-slot JNI argument array on the stack, so it disappears
                // when the method returns and needs no cleanup in the finally block.
                JValue* __args = stackalloc JValue [4];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (native_p2);
                __args [3] = new JValue (native_p3);
                // If a managed subclass overrides AppendNodeWithValue and calls base, this
                // non-virtual branch sends it to the Java implementation rather than back into the
                // override.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_appendNodeWithValue_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Ljava_lang_String_Ljava_lang_String_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendNodeWithValue", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;Ljava/lang/String;Ljava/lang/String;)V"), __args);
            } finally {
                // Both temporary string references are deleted even when the Java call throws, so
                // repeated calls do not fill the local reference table.
                JNIEnv.DeleteLocalRef (native_p2);
                JNIEnv.DeleteLocalRef (native_p3);
            }
        }
 
        static Delegate cb_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
        static IntPtr id_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;

#pragma warning disable 0169
        static Delegate GetAppendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler ()
        {
            if (cb_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == null)
                cb_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AppendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_);
            return cb_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_;
        }
#pragma warning restore 0169
        /// <summary>
        /// Bridges Java's appendTagsNode call into the managed virtual method, wrapping the
        /// document and element without taking ownership.
        /// </summary>
        static void n_AppendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IDocument p0 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IDocument> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IElement p1 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IElement> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.AppendTagsNode (p0, p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='appendTagsNode' and count(parameter)=2 and parameter[1][@type='org.w3c.dom.Document'] and parameter[2][@type='org.w3c.dom.Element']]"
        [Register ("appendTagsNode", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V", "GetAppendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_Handler")]
        protected virtual unsafe void AppendTagsNode (Org.W3c.Dom.IDocument p0, Org.W3c.Dom.IElement p1)
        {
            // The ID for the two-argument DOM signature is cached after its first lookup.
            if (id_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ == IntPtr.Zero)
                id_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_ = JNIEnv.GetMethodID (class_ref, "appendTagsNode", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V");
            try {
                // Only a two-slot stack array is needed. Both arguments are existing Java objects,
                // so no local references are created and the finally block has nothing to release.
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_appendTagsNode_Lorg_w3c_dom_Document_Lorg_w3c_dom_Element_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "appendTagsNode", "(Lorg/w3c/dom/Document;Lorg/w3c/dom/Element;)V"), __args);
            } finally {
            }
        }

        /// <summary>
        /// Cached ID of the static Java helper. It is resolved with GetStaticMethodID, not
        /// GetMethodID, because the Java method is static.
        /// </summary>
        static IntPtr id_getNodeValue_Lorg_w3c_dom_Element_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getNodeValue' and count(parameter)=2 and parameter[1][@type='org.w3c.dom.Element'] and parameter[2][@type='java.lang.String']]"
        [Register ("getNodeValue", "(Lorg/w3c/dom/Element;Ljava/lang/String;)Ljava/lang/String;", "")]
        protected static unsafe string GetNodeValue (Org.W3c.Dom.IElement p0, string p1)
        {
            // The empty connector in the Register attribute means Java has no handler to call back
            // through. A static method cannot be overridden, so every call goes straight to Java.
            if (id_getNodeValue_Lorg_w3c_dom_Element_Ljava_lang_String_ == IntPtr.Zero)
                id_getNodeValue_Lorg_w3c_dom_Element_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getNodeValue", "(Lorg/w3c/dom/Element;Ljava/lang/String;)Ljava/lang/String;");
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                // The call targets class_ref rather than an instance handle. The returned string's
                // local reference is converted and released by GetString under TransferLocalRef.
                string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getNodeValue_Lorg_w3c_dom_Element_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                // Frees the local reference made for the name argument after the static call,
                // whether it returned normally or threw.
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// Holds the delegate for Java's calls to loadCustomXmlData. It is created on first
        /// request, and no outbound method ID exists for this abstract member.
        /// </summary>
        static Delegate cb_loadCustomXmlData_Lorg_w3c_dom_Element_;
#pragma warning disable 0169
        static Delegate GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler ()
        {
            if (cb_loadCustomXmlData_Lorg_w3c_dom_Element_ == null)
                cb_loadCustomXmlData_Lorg_w3c_dom_Element_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadCustomXmlData_Lorg_w3c_dom_Element_);
            return cb_loadCustomXmlData_Lorg_w3c_dom_Element_;
        }
#pragma warning restore 0169
        /// <summary>
        /// Wraps the incoming element without owning it and passes it to the subclass's
        /// LoadCustomXmlData implementation.
        /// </summary>
        static void n_LoadCustomXmlData_Lorg_w3c_dom_Element_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Microsoft.Windowsazure.Messaging.Registration __this = global::Java.Lang.Object.GetObject<global::Com.Microsoft.Windowsazure.Messaging.Registration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.W3c.Dom.IElement p0 = global::Java.Lang.Object.GetObject<global::Org.W3c.Dom.IElement> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.LoadCustomXmlData (p0);
        }

        /// <summary>
        /// Abstract, so every managed subclass supplies the logic. Java calls reach it only through
        /// the handler named in this attribute.
        /// </summary>
        [Register ("loadCustomXmlData", "(Lorg/w3c/dom/Element;)V", "GetLoadCustomXmlData_Lorg_w3c_dom_Element_Handler")]
        protected abstract void LoadCustomXmlData (Org.W3c.Dom.IElement p0);
    }
}
