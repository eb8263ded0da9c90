/*
 * Lets C# code call a Java object that implements com/airbnb/lottie/DrawingContent, and lets Java
 * call back into a C# implementation of the same interface. For outgoing calls, each member looks
 * up its method ID on the instance's class once. It then packs the arguments into a
 * stack-allocated JValue array, makes the JNI call, and frees any local references it created for
 * strings or lists. The static n_ methods handle incoming calls: they rebuild the C# receiver and
 * arguments from JNI handles without taking ownership, then forward to the interface member. The
 * constructor validates the handle and captures a global class reference that every outgoing call
 * depends on, and Dispose releases that reference.
 */
using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie {
	[global::Android.Runtime.RegisterAttribute ("com/airbnb/lottie/DrawingContent", DoNotGenerateAcw=true)]
	internal class IDrawingContentInvoker : global::Java.Lang.Object, global::Com.Airbnb.Lottie.IDrawingContent {
/// <summary>
/// Global reference to the wrapped instance's runtime class, used for every method ID lookup. It is
/// zero after Dispose, so outgoing calls need a live, undisposed invoker.
/// </summary>
IntPtr class_ref;
		/// <summary>
		/// The cb_ delegates are static and shared by all instances, built on first request. The
		/// id_ fields are per-instance cached method IDs that stay zero until the matching member
		/// is first called.
		/// </summary>
		static Delegate cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_;
		IntPtr id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_;
		static Delegate cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I;
		IntPtr id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I;
		static Delegate cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_;
		IntPtr id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_;
		static Delegate cb_getName;
		IntPtr id_getName;
		static Delegate cb_setContents_Ljava_util_List_Ljava_util_List_;
		IntPtr id_setContents_Ljava_util_List_Ljava_util_List_;

		/// <summary>
		/// Returns the concrete class captured in the constructor rather than the interface class.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IDrawingContentInvoker); }
		}

		/// <summary>
		/// Maps a raw handle to its C# interface object; transfer decides whether ownership of the
		/// handle passes to the returned wrapper.
		/// </summary>
		public static global::Com.Airbnb.Lottie.IDrawingContent GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.IDrawingContent> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle to an object that does not implement
		/// DrawingContent throws InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.airbnb.lottie.DrawingContent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check followed by the reset means a second Dispose does not delete the
			// global reference again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDrawingContentInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is only valid during the current JNI
			// call. It is promoted to a global reference so later calls can use it, and the local
			// one is deleted at once to keep the local reference table from filling.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate GetAddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_Handler ()
		{
			// Creates the delegate only once; later requests return the same cached instance.
			if (cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ == null)
				cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_);
			return cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_;
		}

		static void n_AddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Every handle here belongs to the Java caller for the duration of the call, hence
			// DoNotTransfer on the receiver and all arguments.
			global::Com.Airbnb.Lottie.IDrawingContent __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.IDrawingContent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.ColorFilter p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.ColorFilter> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.AddColorFilter (p0, p1, p2);
		}

		public unsafe void AddColorFilter (string p0, string p1, global::Android.Graphics.ColorFilter p2)
		{
			// The ID is resolved against class_ref, the object's concrete class, and the signature
			// string must match addColorFilter's Java declaration exactly.
			if (id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ == IntPtr.Zero)
				id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ = JNIEnv.GetMethodID (class_ref, "addColorFilter", "(Ljava/lang/String;Ljava/lang/String;Landroid/graphics/ColorFilter;)V");
			// Strings need new Java string local references, which are deleted after the call. The
			// ColorFilter p2 is passed through JValue directly as an existing Java object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Slot order must follow the JNI signature: both strings first, then the filter.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate GetDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_IHandler ()
		{
			if (cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I == null)
				cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_Draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I);
			return cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I;
		}

		static void n_Draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I (IntPtr jnienv, IntPtr native__this, IntPtr native_canvas, IntPtr native_parentMatrix, int alpha)
		{
			global::Com.Airbnb.Lottie.IDrawingContent __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.IDrawingContent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Canvas canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Matrix parentMatrix = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_parentMatrix, JniHandleOwnership.DoNotTransfer);
			__this.Draw (canvas, parentMatrix, alpha);
		}

		/// <summary>
		/// None of the arguments needs a new Java object, so this method has no local references to
		/// release afterwards.
		/// </summary>
		public unsafe void Draw (global::Android.Graphics.Canvas canvas, global::Android.Graphics.Matrix parentMatrix, int alpha)
		{
			if (id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I == IntPtr.Zero)
				id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I = JNIEnv.GetMethodID (class_ref, "draw", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;I)V");
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (canvas);
			__args [1] = new JValue (parentMatrix);
			__args [2] = new JValue (alpha);
			JNIEnv.CallVoidMethod  (Handle, id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I, __args);
		}

		static Delegate GetGetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_Handler ()
		{
			if (cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ == null)
				cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_);
			return cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_;
		}

		/// <summary>
		/// Both parameters wrap Java-owned objects, so GetBounds works on the caller's RectF and
		/// Matrix instances.
		/// </summary>
		static void n_GetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Airbnb.Lottie.IDrawingContent __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.IDrawingContent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.RectF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Matrix p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetBounds (p0, p1);
		}

		public unsafe void GetBounds (global::Android.Graphics.RectF p0, global::Android.Graphics.Matrix p1)
		{
			if (id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ == IntPtr.Zero)
				id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "getBounds", "(Landroid/graphics/RectF;Landroid/graphics/Matrix;)V");
			JValue* __args = stackalloc JValue [2];
			// p0 comes first and p1 second, matching the RectF-then-Matrix order of the signature
			// string.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_, __args);
		}

		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Name is declared on IContent, so the receiver is cast to it. The returned string becomes
		/// a new local reference handed back to Java as the method result.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Airbnb.Lottie.IDrawingContent __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.IDrawingContent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (((global::Com.Airbnb.Lottie.IContent) __this).Name);
		}

		public string Name {
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				// TransferLocalRef hands the returned local reference to GetString, which releases
				// it after converting to a C# string.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetSetContents_Ljava_util_List_Ljava_util_List_Handler ()
		{
			if (cb_setContents_Ljava_util_List_Ljava_util_List_ == null)
				cb_setContents_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetContents_Ljava_util_List_Ljava_util_List_);
			return cb_setContents_Ljava_util_List_Ljava_util_List_;
		}

		static void n_SetContents_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contentsBefore, IntPtr native_contentsAfter)
		{
			global::Com.Airbnb.Lottie.IDrawingContent __this = global::Java.Lang.Object.GetObject<global::Com.Airbnb.Lottie.IDrawingContent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Both Java lists are wrapped with DoNotTransfer because Java keeps ownership of them
			// while SetContents runs.
			global::System.Collections.Generic.IList<Com.Airbnb.Lottie.IContent> p0 = global::Android.Runtime.JavaList<global::Com.Airbnb.Lottie.IContent>.FromJniHandle (native_contentsBefore, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<Com.Airbnb.Lottie.IContent> p1 = global::Android.Runtime.JavaList<global::Com.Airbnb.Lottie.IContent>.FromJniHandle (native_contentsAfter, JniHandleOwnership.DoNotTransfer);
			((global::Com.Airbnb.Lottie.IContent) __this).SetContents (p0, p1);
		}

		/// <summary>
		/// contentsBefore and contentsAfter map to the first and second List parameters of the Java
		/// setContents, in that order.
		/// </summary>
		public unsafe void SetContents (global::System.Collections.Generic.IList<Com.Airbnb.Lottie.IContent> contentsBefore, global::System.Collections.Generic.IList<Com.Airbnb.Lottie.IContent> contentsAfter)
		{
			if (id_setContents_Ljava_util_List_Ljava_util_List_ == IntPtr.Zero)
				id_setContents_Ljava_util_List_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setContents", "(Ljava/util/List;Ljava/util/List;)V");
			// ToLocalJniHandle produces local references that must be deleted after the call,
			// which the last two lines do.
			IntPtr native_contentsBefore = global::Android.Runtime.JavaList<global::Com.Airbnb.Lottie.IContent>.ToLocalJniHandle (contentsBefore);
			IntPtr native_contentsAfter = global::Android.Runtime.JavaList<global::Com.Airbnb.Lottie.IContent>.ToLocalJniHandle (contentsAfter);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_contentsBefore);
			__args [1] = new JValue (native_contentsAfter);
			JNIEnv.CallVoidMethod  (Handle, id_setContents_Ljava_util_List_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_contentsBefore);
			JNIEnv.DeleteLocalRef (native_contentsAfter);
		}

		/// <summary>
		/// Resolved once when the type is first used and read only by Validate for the instance
		/// check; it is never released.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/airbnb/lottie/DrawingContent");
	}
}
