/*
 * Plain user record of string ids, a username and a password, with no JSON attributes.
 */
namespace NextGenApp.Models
{
   public class MobileUser
    {
        public string Id { get; set; }
        public string TeamMemberID { get; set; }
        public string TeamID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }


    }
}
