/*
 * Names the kinds of payload an email attachment can carry.
 */
namespace Alvivel.Interfaces.Net.Email.Enums
{
    public enum EEmailAttachmentType
    {
        File,
        Binary,
        String,
        Stream,
    }
}
