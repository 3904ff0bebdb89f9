/*
 * Turns the program's email attachments into System.Net.Mail attachments, reading the content in a
 * way chosen by AttachmentType. File attachments are opened from the local path of their URI.
 * Binary ones wrap their bytes in a memory stream, and string ones are first encoded as UTF-8. For
 * the two in-memory kinds, CreateAttachment builds the content type text from the media type and
 * the optional charset, and copies the name onto the attachment.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using Alvivel.Interfaces.Net.Email.Enums;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Interfaces.Net.Mime.Enums;

namespace Alvivel.Net.Email.Services
{
    public static class EmailAttachmentServices
    {
        /// <summary>
        /// Turns an attachment into a System.Net.Mail one; the content type is written as
        /// "media/type; charset=…" with the attachment's name.
        /// </summary>
        public static Attachment ConvertToAttachment(IEmailAttachment attachment)
        {
            if (attachment == null) throw new ArgumentNullException(nameof(attachment));

            switch (attachment.AttachmentType)
            {
                case EEmailAttachmentType.File:
                    return new Attachment(((IEmailFileAttachment)attachment).FilePath.LocalPath);

                case EEmailAttachmentType.Binary:
                    var binary = (IEmailBinaryAttachment)attachment;
                    return CreateAttachment(new MemoryStream(binary.Content), binary);

                case EEmailAttachmentType.String:
                    var text = (IEmailStringAttachment)attachment;
                    // UTF-8 matches the Utf_8 charset that EmailMessage.AddTextAttachment
                    // declares, so the bytes and the header agree.
                    return CreateAttachment(new MemoryStream(Encoding.UTF8.GetBytes(text.Content)), text);

                default:
                    throw new NotImplementedException();
            }
        }

        private static Attachment CreateAttachment(Stream content, IEmailAttachment attachment)
        {
            var contentType = attachment.ContentType;
            var strContentType = contentType.MediaType.ConvertToString();
            if (contentType.Charset != null)
                strContentType += "; charset=" + contentType.Charset.Value.ConvertToString();

            var result = new Attachment(content, new System.Net.Mime.ContentType(strContentType));
            result.Name = contentType.Name;
            return result;
        }
    }
}
