/*
 * Declares an internal class named Comand that has no members.
 */
namespace NextGenApp.Models
{
    class Comand
    {
    }
}
