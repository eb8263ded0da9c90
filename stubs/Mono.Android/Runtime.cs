// Stand-in for the Xamarin.Android runtime (assembly Mono.Android): only the types and members that
// the Com.Airbnb.Lottie binding uses. There is no Java VM behind it, so every call into Java
// returns JNI's default (a null handle, false, zero) and a method call does nothing.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute (string name)
        {
            Name = name;
        }

        public RegisterAttribute (string name, string signature, string connector) : this (name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    /// <summary>One argument of a JNI call: an object reference or a primitive.</summary>
    public struct JValue
    {
        readonly long value;

        public JValue (int value)
        {
            this.value = value;
        }

        public JValue (IntPtr handle)
        {
            value = (long) handle;
        }

        public JValue (IJavaObject value)
        {
            this.value = value == null ? 0 : (long) value.Handle;
        }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate (Delegate dlg)
        {
            // Returns the delegate as given, where Mono.Android wraps it so that an exception
            // thrown in managed code is reported rather than crossing into Java.
            return dlg ?? throw new ArgumentNullException (nameof (dlg));
        }
    }

    public static unsafe class JNIEnv
    {
        public static IntPtr FindClass (string classname) => IntPtr.Zero;

        public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
        {
            // FindClass always gives zero here, so the cache never fills and every call looks the
            // class up again.
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass (className);
            return cachedJniClassHandle;
        }

        public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;
        public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;
        /// <summary>
        /// True only for a null handle, which JNI counts as an instance of any class; any other
        /// handle gives false.
        /// </summary>
        public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => obj == IntPtr.Zero;
        public static string GetClassNameFromInstance (IntPtr jobject) => null;
        public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
        public static void DeleteGlobalRef (IntPtr jobject) { }
        public static void DeleteLocalRef (IntPtr jobject) { }
        public static IntPtr NewString (string text) => IntPtr.Zero;
        public static string GetString (IntPtr value, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

        public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;
        public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => false;
        public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
        public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => IntPtr.Zero;
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { }
        public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
    }

    /// <summary>A java.util.List seen from .NET; with no VM there is no list on either side.</summary>
    public class JavaList<T>
    {
        public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;

        public static IntPtr ToLocalJniHandle (IList<T> items) => IntPtr.Zero;
    }
}

namespace Java.Interop
{
    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute (string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; }
    }
}
