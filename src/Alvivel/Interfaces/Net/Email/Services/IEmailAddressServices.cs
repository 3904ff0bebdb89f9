/*
 * Declares address services that convert an IEmailAddress into a System.Net.Mail.MailAddress,
 * split delimited address lists into IEmailAddress objects and check address text.
 */
namespace Alvivel.Interfaces.Net.Email.Services
{
    public interface IEmailAddressServices
    {
        System.Net.Mail.MailAddress GetNetMailAddress(Types.IEmailAddress address);

        Types.IEmailAddress[] ParseEmailAddresses(string addresses, char delimiter);

        bool IsEmailAddressCorrect(string address);
    }
}
