// Part of the Mono.Android stand-in (see Runtime.cs): the managed peer of a Java object, and the
// Android graphics types that the binding passes through. With no VM there are no Java objects, so
// a handle never resolves to a peer.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        public Object (IntPtr handle, JniHandleOwnership transfer)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof (Object);

        public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T> (handle, transfer);

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
            Handle = IntPtr.Zero;
        }
    }
}

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        public Canvas (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
    }

    public class Matrix : Java.Lang.Object
    {
        public Matrix (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
    }

    public class ColorFilter : Java.Lang.Object
    {
        public ColorFilter (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
    }
}
