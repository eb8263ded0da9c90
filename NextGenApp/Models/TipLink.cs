/*
 * Record pairing a link and its description with a TipId string.
 */
namespace NextGenApp.Models
{
    public class TipLink
    {
        public string Id { get; set; }
        public string TipId { get; set; }
        public string Link { get; set; }
        public string LinkDescription { get; set; }
    }
}
