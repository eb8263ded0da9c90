/*
 * Lets managed code drive a Java stroke-drawing content object: drawing onto a Canvas under a
 * Matrix, filling bounds, reacting to value changes, receiving the surrounding content lists,
 * adding color filters and reading a name. Each bound member has two halves: a managed method that
 * turns its arguments into JNI values and calls the Java method through a cached method ID, and a
 * static n_ callback that turns Java handles back into managed objects when Java calls an override
 * in a managed subclass. AddColorFilter and Name are abstract here, so the invoker subclass
 * carries the Java calls for them. Method IDs and callback delegates are created on first use and
 * kept in static fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Graphics;
using Android.Runtime;

namespace Com.Airbnb.Lottie
{
    [Register("com/airbnb/lottie/BaseStrokeContent", DoNotGenerateAcw = true)]
    public abstract class BaseStrokeContent : Java.Lang.Object, IDrawingContent, IContent
    {
        /// <summary>
        /// Wraps the nested Java PathGroup type; it exposes no members, and its internal
        /// constructor means only code in this assembly wraps handles as this type.
        /// </summary>
        [Register("com/airbnb/lottie/BaseStrokeContent$PathGroup", DoNotGenerateAcw = true)]
        public sealed class PathGroup : Java.Lang.Object
        {
            internal static IntPtr java_class_handle;

            internal static IntPtr class_ref {
                get {
                    return JNIEnv.FindClass ("com/airbnb/lottie/BaseStrokeContent$PathGroup", ref java_class_handle);
                }
            }

            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override Type ThresholdType {
                get { return typeof (PathGroup); }
            }

            internal PathGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }

        /// <summary>
        /// Global class reference filled in by the first FindClass through class_ref and shared by
        /// every method-ID lookup in both classes here.
        /// </summary>
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/airbnb/lottie/BaseStrokeContent", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType decide, in each bound method, between a virtual JNI
        /// call and a non-virtual call to this Java class's own code.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (BaseStrokeContent); }
        }

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether the wrapper takes over that
        /// reference or leaves it with the caller.
        /// </summary>
        protected BaseStrokeContent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static Delegate cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I;

        /// <summary>
        /// Creates the marshalling delegate once and reuses it; Register names this method, so the
        /// runtime can find it when a managed subclass overrides Draw.
        /// </summary>
        static Delegate GetDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_IHandler ()
        {
            if (cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I == null)
                cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr, int> (n_Draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I));
            return cb_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I;
        }

        /// <summary>
        /// Entry point when Java calls draw on a managed subclass; every handle is borrowed from
        /// the Java caller, so each lookup uses DoNotTransfer and nothing is released here.
        /// </summary>
        static void n_Draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
        {
            BaseStrokeContent __this = Java.Lang.Object.GetObject<BaseStrokeContent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Canvas p0 = Java.Lang.Object.GetObject<Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
            Matrix p1 = Java.Lang.Object.GetObject<Matrix> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.Draw (p0, p1, p2);
        }

        static IntPtr id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I;

        [Register("draw", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;I)V", "GetDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_IHandler")]
        public virtual unsafe void Draw (Canvas p0, Matrix p1, int p2)
        {
            // The method ID is looked up once against class_ref and reused on later calls.
            if (id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I == IntPtr.Zero)
                id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I = JNIEnv.GetMethodID (class_ref, "draw", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;I)V");

            // Three JNI argument slots on the stack, in the Java signature's order: Canvas,
            // Matrix, then the int.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            __args [2] = new JValue (p2);

            // Instances whose type equals ThresholdType get a virtual call that Java dispatches. A
            // managed subclass calling its base gets a non-virtual call to this Java class's draw,
            // so the call does not loop back into the managed override; that path looks up its
            // method ID on every call.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_draw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_I, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "draw", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;I)V"), __args);
        }

        static Delegate cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_;

        static Delegate GetGetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_Handler ()
        {
            if (cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ == null)
                cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_GetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_));
            return cb_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_;
        }

        /// <summary>
        /// Called from Java for a managed override of getBounds; the RectF and Matrix are wrapped
        /// without taking ownership.
        /// </summary>
        static void n_GetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            BaseStrokeContent __this = Java.Lang.Object.GetObject<BaseStrokeContent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            RectF p0 = Java.Lang.Object.GetObject<RectF> (native_p0, JniHandleOwnership.DoNotTransfer);
            Matrix p1 = Java.Lang.Object.GetObject<Matrix> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.GetBounds (p0, p1);
        }

        static IntPtr id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_;

        [Register("getBounds", "(Landroid/graphics/RectF;Landroid/graphics/Matrix;)V", "GetGetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_Handler")]
        public virtual unsafe void GetBounds (RectF p0, Matrix p1)
        {
            // A managed override can return through this to the Java base implementation via the
            // non-virtual branch.
            if (id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ == IntPtr.Zero)
                id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "getBounds", "(Landroid/graphics/RectF;Landroid/graphics/Matrix;)V");

            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);

            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_getBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBounds", "(Landroid/graphics/RectF;Landroid/graphics/Matrix;)V"), __args);
        }

        static Delegate cb_onValueChanged;

        static Delegate GetOnValueChangedHandler ()
        {
            if (cb_onValueChanged == null)
                cb_onValueChanged = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_OnValueChanged));
            return cb_onValueChanged;
        }

        /// <summary>
        /// Called from Java when a managed subclass overrides onValueChanged; it only resolves the
        /// wrapper and forwards the call.
        /// </summary>
        static void n_OnValueChanged (IntPtr jnienv, IntPtr native__this)
        {
            BaseStrokeContent __this = Java.Lang.Object.GetObject<BaseStrokeContent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnValueChanged ();
        }

        static IntPtr id_onValueChanged;

        [Register("onValueChanged", "()V", "GetOnValueChangedHandler")]
        public virtual void OnValueChanged ()
        {
            // With no arguments, this needs only the cached ID and the same virtual or non-virtual
            // choice as Draw.
            if (id_onValueChanged == IntPtr.Zero)
                id_onValueChanged = JNIEnv.GetMethodID (class_ref, "onValueChanged", "()V");

            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod (Handle, id_onValueChanged);
            else
                JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onValueChanged", "()V"));
        }

        static Delegate cb_setContents_Ljava_util_List_Ljava_util_List_;

        static Delegate GetSetContents_Ljava_util_List_Ljava_util_List_Handler ()
        {
            if (cb_setContents_Ljava_util_List_Ljava_util_List_ == null)
                cb_setContents_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_SetContents_Ljava_util_List_Ljava_util_List_));
            return cb_setContents_Ljava_util_List_Ljava_util_List_;
        }

        /// <summary>
        /// Java passes two java.util.List handles; FromJniHandle gives IList&lt;IContent&gt; views
        /// of them without taking ownership.
        /// </summary>
        static void n_SetContents_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_contentsBefore, IntPtr native_contentsAfter)
        {
            BaseStrokeContent __this = Java.Lang.Object.GetObject<BaseStrokeContent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IList<IContent> contentsBefore = JavaList<IContent>.FromJniHandle (native_contentsBefore, JniHandleOwnership.DoNotTransfer);
            IList<IContent> contentsAfter = JavaList<IContent>.FromJniHandle (native_contentsAfter, JniHandleOwnership.DoNotTransfer);
            __this.SetContents (contentsBefore, contentsAfter);
        }

        static IntPtr id_setContents_Ljava_util_List_Ljava_util_List_;

        [Register("setContents", "(Ljava/util/List;Ljava/util/List;)V", "GetSetContents_Ljava_util_List_Ljava_util_List_Handler")]
        public virtual unsafe void SetContents (IList<IContent> contentsBefore, IList<IContent> contentsAfter)
        {
            if (id_setContents_Ljava_util_List_Ljava_util_List_ == IntPtr.Zero)
                id_setContents_Ljava_util_List_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "setContents", "(Ljava/util/List;Ljava/util/List;)V");

            // Each managed list becomes a new local Java list reference, which the finally block
            // must free whether or not the call throws.
            IntPtr native_contentsBefore = JavaList<IContent>.ToLocalJniHandle (contentsBefore);
            IntPtr native_contentsAfter = JavaList<IContent>.ToLocalJniHandle (contentsAfter);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_contentsBefore);
                __args [1] = new JValue (native_contentsAfter);

                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod (Handle, id_setContents_Ljava_util_List_Ljava_util_List_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setContents", "(Ljava/util/List;Ljava/util/List;)V"), __args);
            } finally {
                // The local references are deleted even after a failed call, so they do not pile
                // up in the JNI local frame.
                JNIEnv.DeleteLocalRef (native_contentsBefore);
                JNIEnv.DeleteLocalRef (native_contentsAfter);
            }
        }

        static Delegate cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_;

        static Delegate GetAddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_Handler ()
        {
            if (cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ == null)
                cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> (n_AddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_));
            return cb_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_;
        }

        /// <summary>
        /// The two Java strings are copied into managed strings. None of the three handles is owned
        /// here, so none is deleted.
        /// </summary>
        static void n_AddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            BaseStrokeContent __this = Java.Lang.Object.GetObject<BaseStrokeContent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            ColorFilter p2 = Java.Lang.Object.GetObject<ColorFilter> (native_p2, JniHandleOwnership.DoNotTransfer);
            __this.AddColorFilter (p0, p1, p2);
        }

        /// <summary>
        /// Abstract here; the invoker subclass forwards it to Java, and a managed subclass supplies
        /// its own body, which Java reaches through the handler named in Register.
        /// </summary>
        [Register("addColorFilter", "(Ljava/lang/String;Ljava/lang/String;Landroid/graphics/ColorFilter;)V", "GetAddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_Handler")]
        public abstract void AddColorFilter (string p0, string p1, ColorFilter p2);

        static Delegate cb_getName;

        static Delegate GetGetNameHandler ()
        {
            if (cb_getName == null)
                cb_getName = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetName));
            return cb_getName;
        }

        /// <summary>
        /// Returns the managed Name to Java as a new Java string local reference, which Java takes
        /// over.
        /// </summary>
        static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
        {
            BaseStrokeContent __this = Java.Lang.Object.GetObject<BaseStrokeContent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Name);
        }

        /// <summary>
        /// Abstract, so every concrete managed subclass must supply it; Java reads it through the
        /// n_GetName callback.
        /// </summary>
        public abstract string Name {
            [Register("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get;
        }
    }

    /// <summary>
    /// Concrete class for Java instances of this abstract type. Its ThresholdType is its own type,
    /// so the inherited methods make virtual calls for it.
    /// </summary>
    [Register("com/airbnb/lottie/BaseStrokeContent", DoNotGenerateAcw = true)]
    internal class BaseStrokeContentInvoker : BaseStrokeContent
    {
        public BaseStrokeContentInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        protected override Type ThresholdType {
            get { return typeof (BaseStrokeContentInvoker); }
        }

        static IntPtr id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_;

        [Register("addColorFilter", "(Ljava/lang/String;Ljava/lang/String;Landroid/graphics/ColorFilter;)V", "GetAddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_Handler")]
        public override unsafe void AddColorFilter (string p0, string p1, ColorFilter p2)
        {
            // The invoker keeps its own cached method ID, since the abstract base has no outbound
            // call for addColorFilter.
            if (id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ == IntPtr.Zero)
                id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_ = JNIEnv.GetMethodID (class_ref, "addColorFilter", "(Ljava/lang/String;Ljava/lang/String;Landroid/graphics/ColorFilter;)V");

            // Both managed strings become new local Java strings. The ColorFilter goes by its
            // existing handle, so only the strings need freeing afterwards.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (p2);
                // The call is always virtual here, with no threshold check, so Java dispatches to
                // whatever class the object really has.
                JNIEnv.CallVoidMethod (Handle, id_addColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_, __args);
            } finally {
                // Runs even if the Java call throws, releasing the two string references.
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        static IntPtr id_getName;

        public override string Name {
            [Register("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get {
                if (id_getName == IntPtr.Zero)
                    id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
                // TransferLocalRef converts the returned Java string to a managed string and
                // releases its local reference.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
