/*
 * Describes an outgoing mail message whose subject, body, HTML flag, recipient arrays and
 * attachments are read through getters and filled only through the Add methods. Recipients can be
 * added as raw strings, as IEmailAddress values or as sequences of them. Attachments can be added
 * as ready IEmailAttachment objects or built from bytes, text or a file name.
 */
namespace Alvivel.Interfaces.Net.Email.Types
{
    public interface IEmailMessage
    {
        string Subject { get; }

        string Body { get; }

        /// <summary>
        /// Tells whoever sends the message whether Body is HTML or plain text.
        /// </summary>
        bool IsBodyHtml { get; }

        IEmailAddress[] To { get; }

        IEmailAddress[] CC { get; }

        IEmailAddress[] Bcc { get; }

        IEmailAttachment[] Attachments { get; }

        void AddTo(string to);

        void AddCC(string cc);

        void AddBcc(string bcc);

        void AddTo(IEmailAddress emailAddress);

        void AddToRange(System.Collections.Generic.IEnumerable<IEmailAddress> emailAddresses);

        void AddCC(IEmailAddress emailAddress);

        void AddCCRange(System.Collections.Generic.IEnumerable<IEmailAddress> emailAddresses);

        void AddBCC(IEmailAddress emailAddress);

        void AddBccRange(System.Collections.Generic.IEnumerable<IEmailAddress> emailAddresses);

        void AddAttachment(IEmailAttachment attachment);

        void AddAttachmentRange(System.Collections.Generic.IEnumerable<IEmailAttachment> attachments);

        /// <summary>
        /// The media type travels separately from the bytes and becomes part of the attachment's
        /// content type.
        /// </summary>
        void AddBinaryAttachment(byte[] data, string name, Mime.Enums.EMediaType mediaType);

        void AddJpegAttachment(byte[] data, string name);

        void AddPngAttachment(byte[] data, string name);

        void AddPdfAttachment(byte[] data, string name);

        void AddFileAttachment(string fileName);

        /// <summary>
        /// The text media types in EMediaType are Text_Plain and Text_Html, which
        /// CheckTextTypeWithException accepts.
        /// </summary>
        void AddTextAttachment(string text, string name, Mime.Enums.EMediaType mediaType);

        void AddHtmlAttachment(string html, string name);
    }
}
