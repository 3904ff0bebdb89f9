/*
 * Holds three immutable kinds of email attachment: a file given by Uri, raw bytes, or text, each
 * with a MIME content type. AttachmentType is a fixed tag for each class, so a reader can switch
 * on it and cast to the matching interface to get FilePath or Content.
 */
using System;
using Alvivel.Interfaces.Net.Email.Enums;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Interfaces.Net.Mime.Types;

namespace Alvivel.Net.Email.Types
{
    public class EmailFileAttachment : IEmailFileAttachment
    {
        public EmailFileAttachment(Uri filePath, IMimeContentType contentType)
        {
            FilePath = filePath;
            ContentType = contentType;
        }

        public EEmailAttachmentType AttachmentType => EEmailAttachmentType.File;

        public IMimeContentType ContentType { get; }

        public Uri FilePath { get; }
    }

    public class EmailBinaryAttachment : IEmailBinaryAttachment
    {
        /// <summary>
        /// The array is kept by reference, not copied, so changes the caller makes to it later show
        /// through Content.
        /// </summary>
        public EmailBinaryAttachment(byte[] content, IMimeContentType contentType)
        {
            Content = content;
            ContentType = contentType;
        }

        public EEmailAttachmentType AttachmentType => EEmailAttachmentType.Binary;

        public IMimeContentType ContentType { get; }

        public byte[] Content { get; }
    }

    public class EmailStringAttachment : IEmailStringAttachment
    {
        public EmailStringAttachment(string content, IMimeContentType contentType)
        {
            Content = content;
            ContentType = contentType;
        }

        public EEmailAttachmentType AttachmentType => EEmailAttachmentType.String;

        public IMimeContentType ContentType { get; }

        public string Content { get; }
    }
}
