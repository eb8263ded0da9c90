/*
 * Plain tip record with text, a link, a presence flag, a CreatedAt timestamp with offset and a
 * double FurtherHeightRequest.
 */
using System;

namespace NextGenApp.Models
{
    public class Tip
    {
        public string Id { get; set; }
        public string Description { get; set; }
        public string Content { get; set; }

        public double FurtherHeightRequest { get; set; }
        public string Link { get; set; }

        public Boolean IsPresent { get; set; }

        public DateTimeOffset CreatedAt { get; set; }
    }
}
