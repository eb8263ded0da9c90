/*
 * Plain event record with no JSON attributes; time, day and month are separate strings kept
 * alongside the DateTime Date.
 */
using System;

namespace NextGenApp.Models
{
    public class Event
    {
        public string Id { get; set; }
        public string EventName { get; set; }
        public string EventTime { get; set; }
        public string EventDay { get; set; }
        public string EventMonth { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
    }
}
