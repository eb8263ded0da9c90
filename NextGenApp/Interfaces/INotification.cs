/*
 * An empty marker interface with no members to implement.
 */
namespace NextGenApp.Interfaces
{
    public interface INotification
    {
    }
}
