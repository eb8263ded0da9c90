/*
 * Wraps a Java animatable-value object so managed code can ask whether it animates and read its
 * initial value, and so Java can call back into managed subclasses that override either property.
 * Each property pairs a cached JNI method ID for outbound calls with a lazily built callback
 * delegate for inbound calls. The invoker subclass gives Java instances of this abstract type a
 * concrete managed class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Airbnb.Lottie
{
    [Register("com/airbnb/lottie/BaseAnimatableValue", DoNotGenerateAcw = true)]
    [JavaTypeParameters(new string[] { "V", "O" })]
    public abstract class BaseAnimatableValue : Java.Lang.Object, IAnimatableValue
    {
        // Global class reference that the first FindClass call through class_ref fills in; every
        // method-ID lookup in both classes here goes through it.
        internal static IntPtr java_class_handle;

        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/airbnb/lottie/BaseAnimatableValue", ref java_class_handle);
            }
        }

        // ThresholdClass and ThresholdType tell the getters below which Java class holds the bound
        // code and which managed type may use plain virtual calls.
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (BaseAnimatableValue); }
        }

        protected BaseAnimatableValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static Delegate cb_hasAnimation;

        // Builds the marshalling delegate once; Register names this method, so the runtime can
        // find it when a managed subclass overrides HasAnimation.
        static Delegate GetHasAnimationHandler ()
        {
            if (cb_hasAnimation == null)
                cb_hasAnimation = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_HasAnimation));
            return cb_hasAnimation;
        }

        // Runs when Java calls hasAnimation on a managed subclass; the handles belong to the Java
        // caller, so DoNotTransfer leaves them unreleased.
        static bool n_HasAnimation (IntPtr jnienv, IntPtr native__this)
        {
            BaseAnimatableValue __this = Java.Lang.Object.GetObject<BaseAnimatableValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.HasAnimation;
        }

        static IntPtr id_hasAnimation;

        public virtual bool HasAnimation {
            [Register("hasAnimation", "()Z", "GetHasAnimationHandler")]
            get {
                if (id_hasAnimation == IntPtr.Zero)
                    id_hasAnimation = JNIEnv.GetMethodID (class_ref, "hasAnimation", "()Z");

                // A virtual call lets Java choose the implementation; a managed subclass calling
                // its base instead gets a non-virtual call, which keeps Java from dispatching
                // straight back into the managed override.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod (Handle, id_hasAnimation);
                return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasAnimation", "()Z"));
            }
        }

        static Delegate cb_getInitialValue;

        static Delegate GetGetInitialValueHandler ()
        {
            if (cb_getInitialValue == null)
                cb_getInitialValue = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetInitialValue));
            return cb_getInitialValue;
        }

        static IntPtr n_GetInitialValue (IntPtr jnienv, IntPtr native__this)
        {
            BaseAnimatableValue __this = Java.Lang.Object.GetObject<BaseAnimatableValue> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a new local reference as the return value.
            return JNIEnv.ToLocalJniHandle (__this.InitialValue);
        }

        static IntPtr id_getInitialValue;

        public virtual Java.Lang.Object InitialValue {
            [Register("getInitialValue", "()Ljava/lang/Object;", "GetGetInitialValueHandler")]
            get {
                if (id_getInitialValue == IntPtr.Zero)
                    id_getInitialValue = JNIEnv.GetMethodID (class_ref, "getInitialValue", "()Ljava/lang/Object;");

                // TransferLocalRef gives the returned local reference to the wrapper, which then
                // releases it.
                if (GetType () == ThresholdType)
                    return Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getInitialValue), JniHandleOwnership.TransferLocalRef);
                return Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInitialValue", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
            }
        }
    }

    /// <summary>
    /// Its ThresholdType is its own type, so for its instances the base getters take the virtual
    /// path.
    /// </summary>
    [Register("com/airbnb/lottie/BaseAnimatableValue", DoNotGenerateAcw = true)]
    internal class BaseAnimatableValueInvoker : BaseAnimatableValue
    {
        public BaseAnimatableValueInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

        protected override Type ThresholdType {
            get { return typeof (BaseAnimatableValueInvoker); }
        }
    }
}
