/*
 * Binds a Java interface with type parameters V and O, which this C# interface drops; it exposes
 * only whether the value animates.
 */
using System;
using Android.Runtime;

namespace Com.Airbnb.Lottie
{
    [Register ("com/airbnb/lottie/AnimatableValue", DoNotGenerateAcw = true)]
    [global::Java.Interop.JavaTypeParameters (new string [] { "V", "O" })]
    public partial interface IAnimatableValue : IJavaObject
    {
        bool HasAnimation {
            // "()Z" is the JNI signature of a Java method that takes no arguments and returns a
            // boolean.
            [Register ("hasAnimation", "()Z", "GetHasAnimationHandler:Com.Airbnb.Lottie.BaseAnimatableValue, Com.Airbnb.Lottie")]
            get;
        }
    }
}
