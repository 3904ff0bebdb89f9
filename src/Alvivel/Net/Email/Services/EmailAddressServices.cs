/*
 * Converts the program's IEmailAddress to and from System.Net.Mail.MailAddress and checks single
 * addresses. Parsing relies on MailAddress, which also accepts the "Name <address>" form.
 */
using System.Linq;
using System.Net.Mail;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Net.Email.Types;
using FentaNex.Web;

namespace Alvivel.Net.Email.Services
{
    public static class EmailAddressServices
    {
        public static MailAddress GetNetMailAddress(IEmailAddress address)
        {
            return new MailAddress(address.Address, address.DisplayName);
        }

        /// <summary>
        /// Empty parts are skipped; each part may be "Name &lt;address&gt;". A malformed part throws
        /// FormatException.
        /// </summary>
        public static EmailAddress[] ParseEmailAddresses(string addresses, char delimiter)
        {
            return addresses.Split(delimiter)
                .Where(part => !string.IsNullOrWhiteSpace(part))
                .Select(part => new MailAddress(part.Trim()))
                .Select(mail => new EmailAddress(mail.Address, string.IsNullOrEmpty(mail.DisplayName) ? null : mail.DisplayName))
                .ToArray();
        }

        public static bool IsEmailAddressCorrect(string address)
        {
            return address.IsEmailAddress();
        }
    }
}
