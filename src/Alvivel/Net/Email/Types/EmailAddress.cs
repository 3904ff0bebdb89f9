/*
 * Immutable address with an optional display name; ParseEmailAddresses stores null rather than an
 * empty name.
 */
using Alvivel.Interfaces.Net.Email.Types;

namespace Alvivel.Net.Email.Types
{
    public class EmailAddress : IEmailAddress
    {
        public EmailAddress(string address, string displayName = null)
        {
            Address = address;
            DisplayName = displayName;
        }

        public string Address { get; }

        public string DisplayName { get; }
    }
}
