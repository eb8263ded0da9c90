/*
 * Binds a Java interface for a named piece of content that is given the contents before and after
 * it through SetContents.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Airbnb.Lottie
{
    [Register ("com/airbnb/lottie/Content", DoNotGenerateAcw = true)]
    public partial interface IContent : IJavaObject
    {
        string Name {
            [Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Airbnb.Lottie.IDrawingContentInvoker, Com.Airbnb.Lottie")]
            get;
        }

        /// <summary>
        /// Maps to the Java method setContents, which takes two java.util.List arguments and
        /// returns void.
        /// </summary>
        [Register ("setContents", "(Ljava/util/List;Ljava/util/List;)V", "GetSetContents_Ljava_util_List_Ljava_util_List_Handler:Com.Airbnb.Lottie.IDrawingContentInvoker, Com.Airbnb.Lottie")]
        void SetContents (IList<IContent> contentsBefore, IList<IContent> contentsAfter);
    }
}
