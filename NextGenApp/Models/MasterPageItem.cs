/*
 * Holds a title, an icon source string and a target System.Type.
 */
using System;

namespace NextGenApp.Models
{
   public class MasterPageItem
    {
        public string Title { get; set; }

        public string IconSource { get; set; }

        public Type TargetType { get; set; }
    }
}
