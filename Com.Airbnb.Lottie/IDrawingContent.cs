/*
 * Binds a Java interface that adds drawing to IContent: adding a colour filter, drawing under a
 * parent matrix at an alpha, and getting bounds. The third Register argument on each member names
 * the handler on IDrawingContentInvoker that connects it.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Airbnb.Lottie
{
    [Register ("com/airbnb/lottie/DrawingContent", "", "Com.Airbnb.Lottie.IDrawingContentInvoker")]
    public partial interface IDrawingContent : IContent
    {
        [Register ("addColorFilter", "(Ljava/lang/String;Ljava/lang/String;Landroid/graphics/ColorFilter;)V", "GetAddColorFilter_Ljava_lang_String_Ljava_lang_String_Landroid_graphics_ColorFilter_Handler:Com.Airbnb.Lottie.IDrawingContentInvoker, Com.Airbnb.Lottie")]
        void AddColorFilter (string p0, string p1, ColorFilter p2);

        /// <summary>
        /// The trailing "I" in the signature makes alpha a Java int, and "V" marks a void return.
        /// </summary>
        [Register ("draw", "(Landroid/graphics/Canvas;Landroid/graphics/Matrix;I)V", "GetDraw_Landroid_graphics_Canvas_Landroid_graphics_Matrix_IHandler:Com.Airbnb.Lottie.IDrawingContentInvoker, Com.Airbnb.Lottie")]
        void Draw (Canvas canvas, Matrix parentMatrix, int alpha);

        [Register ("getBounds", "(Landroid/graphics/RectF;Landroid/graphics/Matrix;)V", "GetGetBounds_Landroid_graphics_RectF_Landroid_graphics_Matrix_Handler:Com.Airbnb.Lottie.IDrawingContentInvoker, Com.Airbnb.Lottie")]
        void GetBounds (RectF p0, Matrix p1);
    }
}
