/*
 * Holds one email address with its display name.
 */
namespace Alvivel.Interfaces.Net.Email.Types
{
    public interface IEmailAddress
    {
        string Address { get; }

        string DisplayName { get; }
    }
}
