/*
 * Attachment contracts share a kind and a MIME content type. Derived interfaces add the payload as
 * a file URI, raw bytes or a string.
 */
namespace Alvivel.Interfaces.Net.Email.Types
{
    public interface IEmailFileAttachment : IEmailAttachment
    {
        System.Uri FilePath { get; }
    }

    public interface IEmailBinaryAttachment : IEmailAttachment
    {
        byte[] Content { get; }
    }

    public interface IEmailStringAttachment : IEmailAttachment
    {
        string Content { get; }
    }

    public interface IEmailAttachment
    {
        Enums.EEmailAttachmentType AttachmentType { get; }

        Mime.Types.IMimeContentType ContentType { get; }
    }
}
