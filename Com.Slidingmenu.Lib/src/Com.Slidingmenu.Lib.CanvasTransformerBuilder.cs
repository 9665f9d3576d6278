/*
 * Wraps the Java class com/slidingmenu/lib/CanvasTransformerBuilder so managed code can create it
 * and call its rotate, translate and zoom builder methods, each of which returns a
 * SlidingMenu.ICanvasTransformer. Each call from managed code looks up and caches a JNI method ID,
 * packs its arguments into a JValue array on the stack, and invokes the Java method through
 * JNIEnv. The Java result is wrapped as a managed object. A matching static n_ method and handler
 * getter carry calls the other way, from Java into a managed override. ThresholdType and
 * ThresholdClass choose between a virtual and a non-virtual Java call, so that managed subclasses
 * behave correctly.
 */
using System;
using Android.Runtime;

namespace Com.Slidingmenu.Lib {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']"
	[global::Android.Runtime.Register ("com/slidingmenu/lib/CanvasTransformerBuilder", DoNotGenerateAcw=true)]
	public class CanvasTransformerBuilder : global::Java.Lang.Object {

		/// <summary>
		/// Cache for the Java class reference, filled by JNIEnv.FindClass on first use and passed
		/// by ref so that later lookups reuse it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method-ID lookup and non-virtual call below goes through this property, so the
		/// class is resolved at most once per process.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/slidingmenu/lib/CanvasTransformerBuilder", ref java_class_handle);			}
		}

		/// <summary>
		/// Used as the declaring class for non-virtual calls when the instance is a managed
		/// subclass, so Java dispatches to this class's implementation rather than back into the
		/// override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared against GetType() in each builder method: an exact match means a plain
		/// instance, and anything else means a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CanvasTransformerBuilder); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected CanvasTransformerBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Constructor method ID for "()V", looked up once and reused only on the plain-class path.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/constructor[@name='CanvasTransformerBuilder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public CanvasTransformerBuilder ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound, for example when a subclass
			// set it first, so creating a second one must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
			// A managed subclass needs its own Java peer type, so creation goes through the
			// runtime type rather than the fixed class_ref and cached id_ctor.
			if (GetType () != typeof (CanvasTransformerBuilder)) {
				// TransferLocalRef lets SetHandle take over the local reference returned by
				// StartCreateInstance.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split in two steps: the handle is bound to this wrapper before the
				// Java constructor runs, so callbacks made during construction can find the
				// managed object.
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// Plain-class path: the constructor ID is resolved lazily and cached, then the same
			// start/bind/finish sequence runs against class_ref.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate that Java calls for rotate(int,int,int,int) when a managed subclass
		/// overrides Rotate. It is built once and then reused.
		/// </summary>
		static System.Delegate cb_rotate_IIII;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Rotate names this getter, so the runtime can fetch the
		/// delegate when it links the Java method to managed code.
		/// </summary>
		static System.Delegate GetRotate_IIIIHandler ()
		{
			// The Func shape mirrors the native signature: JNI environment, this handle, four
			// ints, and an IntPtr result.
			if (cb_rotate_IIII == null)
				cb_rotate_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, IntPtr>) n_Rotate_IIII);
			return cb_rotate_IIII;
		}

		/// <summary>
		/// Entry point from Java into managed code. It resolves the managed wrapper for the Java
		/// this, calls the virtual Rotate so any override runs, and returns the result as a JNI
		/// handle.
		/// </summary>
		static IntPtr n_Rotate_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			// DoNotTransfer because the Java caller still owns native__this. The wrapper only
			// borrows it.
			global::Com.Slidingmenu.Lib.CanvasTransformerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.CanvasTransformerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands back a local reference that Java can use as the method's
			// return value.
			return JNIEnv.ToLocalJniHandle (__this.Rotate (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the exact-class call path. A zero value means it has not been
		/// looked up yet.
		/// </summary>
		static IntPtr id_rotate_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/method[@name='rotate' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("rotate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetRotate_IIIIHandler")]
		public virtual unsafe global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Rotate (int p0, int p1, int p2, int p3)
		{
			if (id_rotate_IIII == IntPtr.Zero)
				id_rotate_IIII = JNIEnv.GetMethodID (class_ref, "rotate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");
			try {
				// The four ints go into a stack-allocated JValue array in parameter order. The
				// array is freed when the method returns, after the JNI call has consumed it.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
			// When the runtime type is exactly this class, a normal virtual call uses the cached
			// ID. A subclass instead gets a non-virtual call against ThresholdClass, so that
			// base.Rotate from an override reaches the Java code and does not loop back into the
			// override. That path looks up its method ID on each call and does not use the cached
			// field.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallObjectMethod  (Handle, id_rotate_IIII, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rotate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the rotate variant whose fifth argument is an Interpolator. It is created
		/// lazily like cb_rotate_IIII.
		/// </summary>
		static System.Delegate cb_rotate_IIIILandroid_view_animation_Interpolator_;
#pragma warning disable 0169
		static System.Delegate GetRotate_IIIILandroid_view_animation_Interpolator_Handler ()
		{
			if (cb_rotate_IIIILandroid_view_animation_Interpolator_ == null)
				cb_rotate_IIIILandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, IntPtr, IntPtr>) n_Rotate_IIIILandroid_view_animation_Interpolator_);
			return cb_rotate_IIIILandroid_view_animation_Interpolator_;
		}

		/// <summary>
		/// The interpolator arrives as a raw handle, native_p4, and is wrapped before the managed
		/// Rotate overload is called.
		/// </summary>
		static IntPtr n_Rotate_IIIILandroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, IntPtr native_p4)
		{
			global::Com.Slidingmenu.Lib.CanvasTransformerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.CanvasTransformerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer again, since the reference belongs to the Java caller. Ownership stays
			// there.
			global::Android.Views.Animations.IInterpolator p4 = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p4, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Rotate (p0, p1, p2, p3, p4));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_rotate_IIIILandroid_view_animation_Interpolator_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/method[@name='rotate' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.view.animation.Interpolator']]"
		[Register ("rotate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetRotate_IIIILandroid_view_animation_Interpolator_Handler")]
		public virtual unsafe global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Rotate (int p0, int p1, int p2, int p3, global::Android.Views.Animations.IInterpolator p4)
		{
			// Uses a separate ID cache from the four-argument overload because the JNI signature
			// differs in the trailing Interpolator parameter.
			if (id_rotate_IIIILandroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_rotate_IIIILandroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "rotate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");
			try {
				// Five slots: indices 0 to 3 hold the ints and index 4 holds the interpolator
				// object.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
			global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer __ret;
			// Same exact-type versus subclass dispatch as the four-argument Rotate. The result is
			// stored in __ret rather than returned directly from each branch.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallObjectMethod  (Handle, id_rotate_IIIILandroid_view_animation_Interpolator_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "rotate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for translate(int,int,int,int), built on first request by
		/// GetTranslate_IIIIHandler.
		/// </summary>
		static System.Delegate cb_translate_IIII;
#pragma warning disable 0169
		static System.Delegate GetTranslate_IIIIHandler ()
		{
			if (cb_translate_IIII == null)
				cb_translate_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, IntPtr>) n_Translate_IIII);
			return cb_translate_IIII;
		}

		/// <summary>
		/// Java-to-managed bridge for translate. It borrows native__this, runs the possibly
		/// overridden Translate, and returns a local handle to the result.
		/// </summary>
		static IntPtr n_Translate_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Slidingmenu.Lib.CanvasTransformerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.CanvasTransformerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Translate (p0, p1, p2, p3));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for translate with four ints, resolved lazily on the exact-class path.
		/// </summary>
		static IntPtr id_translate_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/method[@name='translate' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("translate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetTranslate_IIIIHandler")]
		public virtual unsafe global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Translate (int p0, int p1, int p2, int p3)
		{
			if (id_translate_IIII == IntPtr.Zero)
				id_translate_IIII = JNIEnv.GetMethodID (class_ref, "translate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
			// The dispatch choice matches Rotate: a virtual call for the exact type and a
			// non-virtual call through ThresholdClass for subclasses. TransferLocalRef lets
			// GetObject take over the returned reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallObjectMethod  (Handle, id_translate_IIII, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "translate", "(IIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for translate with a trailing Interpolator. Its Func takes four ints plus an
		/// IntPtr for the interpolator and returns an IntPtr.
		/// </summary>
		static System.Delegate cb_translate_IIIILandroid_view_animation_Interpolator_;
#pragma warning disable 0169
		static System.Delegate GetTranslate_IIIILandroid_view_animation_Interpolator_Handler ()
		{
			if (cb_translate_IIIILandroid_view_animation_Interpolator_ == null)
				cb_translate_IIIILandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, IntPtr, IntPtr>) n_Translate_IIIILandroid_view_animation_Interpolator_);
			return cb_translate_IIIILandroid_view_animation_Interpolator_;
		}

		/// <summary>
		/// Wraps both the borrowed this and the borrowed interpolator handle, then forwards them to
		/// the managed Translate overload.
		/// </summary>
		static IntPtr n_Translate_IIIILandroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, IntPtr native_p4)
		{
			global::Com.Slidingmenu.Lib.CanvasTransformerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.CanvasTransformerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.Animations.IInterpolator p4 = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p4, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Translate (p0, p1, p2, p3, p4));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_translate_IIIILandroid_view_animation_Interpolator_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/method[@name='translate' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.view.animation.Interpolator']]"
		[Register ("translate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetTranslate_IIIILandroid_view_animation_Interpolator_Handler")]
		public virtual unsafe global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Translate (int p0, int p1, int p2, int p3, global::Android.Views.Animations.IInterpolator p4)
		{
			// This ID is kept apart from id_translate_IIII because the two overloads have
			// different JNI signatures.
			if (id_translate_IIIILandroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_translate_IIIILandroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "translate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");
			try {
				// Five JValues: four ints, then the interpolator at index 4.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
			global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer __ret;
			// Subclasses take the non-virtual path so that a base call from an override runs the
			// Java implementation.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallObjectMethod  (Handle, id_translate_IIIILandroid_view_animation_Interpolator_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "translate", "(IIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
			}
		}

		/// <summary>
		/// Delegate for zoom with six ints. Its Func has eight parameters (env, this, six ints) and
		/// an IntPtr result.
		/// </summary>
		static System.Delegate cb_zoom_IIIIII;
#pragma warning disable 0169
		static System.Delegate GetZoom_IIIIIIHandler ()
		{
			if (cb_zoom_IIIIII == null)
				cb_zoom_IIIIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, int, int, IntPtr>) n_Zoom_IIIIII);
			return cb_zoom_IIIIII;
		}

		/// <summary>
		/// Bridge for zoom: it resolves the managed instance and forwards all six ints in order to
		/// the virtual Zoom.
		/// </summary>
		static IntPtr n_Zoom_IIIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5)
		{
			global::Com.Slidingmenu.Lib.CanvasTransformerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.CanvasTransformerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Zoom (p0, p1, p2, p3, p4, p5));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for zoom(IIIIII), cached after the first exact-type call.
		/// </summary>
		static IntPtr id_zoom_IIIIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/method[@name='zoom' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register ("zoom", "(IIIIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetZoom_IIIIIIHandler")]
		public virtual unsafe global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Zoom (int p0, int p1, int p2, int p3, int p4, int p5)
		{
			if (id_zoom_IIIIII == IntPtr.Zero)
				id_zoom_IIIIII = JNIEnv.GetMethodID (class_ref, "zoom", "(IIIIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");
			try {
				// Six JValues, one per int argument, at indices 0 through 5.
				JValue* __args = stackalloc JValue [6];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
			// Virtual call for the exact type, non-virtual through ThresholdClass for subclasses.
			// The Java result is wrapped as ICanvasTransformer.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallObjectMethod  (Handle, id_zoom_IIIIII, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "zoom", "(IIIIII)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate for the seven-argument zoom: six ints and an Interpolator handle, giving ten
		/// Func type arguments including the result.
		/// </summary>
		static System.Delegate cb_zoom_IIIIIILandroid_view_animation_Interpolator_;
#pragma warning disable 0169
		static System.Delegate GetZoom_IIIIIILandroid_view_animation_Interpolator_Handler ()
		{
			if (cb_zoom_IIIIIILandroid_view_animation_Interpolator_ == null)
				cb_zoom_IIIIIILandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, int, int, IntPtr, IntPtr>) n_Zoom_IIIIIILandroid_view_animation_Interpolator_);
			return cb_zoom_IIIIIILandroid_view_animation_Interpolator_;
		}

		/// <summary>
		/// The interpolator is the seventh argument and arrives as native_p6. It is wrapped without
		/// taking ownership before Zoom is called.
		/// </summary>
		static IntPtr n_Zoom_IIIIIILandroid_view_animation_Interpolator_ (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4, int p5, IntPtr native_p6)
		{
			global::Com.Slidingmenu.Lib.CanvasTransformerBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.CanvasTransformerBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.Animations.IInterpolator p6 = global::Java.Lang.Object.GetObject<global::Android.Views.Animations.IInterpolator> (native_p6, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Zoom (p0, p1, p2, p3, p4, p5, p6));
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_zoom_IIIIIILandroid_view_animation_Interpolator_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.slidingmenu.lib']/class[@name='CanvasTransformerBuilder']/method[@name='zoom' and count(parameter)=7 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='android.view.animation.Interpolator']]"
		[Register ("zoom", "(IIIIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;", "GetZoom_IIIIIILandroid_view_animation_Interpolator_Handler")]
		public virtual unsafe global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer Zoom (int p0, int p1, int p2, int p3, int p4, int p5, global::Android.Views.Animations.IInterpolator p6)
		{
			// Separate cache for the zoom signature that ends in an Interpolator.
			if (id_zoom_IIIIIILandroid_view_animation_Interpolator_ == IntPtr.Zero)
				id_zoom_IIIIIILandroid_view_animation_Interpolator_ = JNIEnv.GetMethodID (class_ref, "zoom", "(IIIIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;");
			try {
				// Seven slots: indices 0 to 5 hold the ints and index 6 holds the interpolator.
				JValue* __args = stackalloc JValue [7];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				__args [5] = new JValue (p5);
				__args [6] = new JValue (p6);
			global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer __ret;
			// Same dispatch rule as the other builders, so an override calling base.Zoom reaches
			// the Java method rather than itself.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallObjectMethod  (Handle, id_zoom_IIIIIILandroid_view_animation_Interpolator_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Com.Slidingmenu.Lib.SlidingMenu.ICanvasTransformer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "zoom", "(IIIIIILandroid/view/animation/Interpolator;)Lcom/slidingmenu/lib/SlidingMenu$CanvasTransformer;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
			} finally {
			}
		}

	}
}
