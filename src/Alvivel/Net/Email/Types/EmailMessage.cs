/*
 * Collects the subject, body, recipients and attachments of one message. Recipients and
 * attachments sit in private lists, and every property read returns a new array copy, so callers
 * cannot change the message through those arrays. The string overloads parse ';'-separated lists
 * through EmailAddressServices. The typed attachment helpers wrap data in binary, string or file
 * attachments that carry a MimeContentType.
 */
using System;
using System.Collections.Generic;
using Alvivel.Interfaces.Net.Email.Types;
using Alvivel.Interfaces.Net.Mime.Enums;
using Alvivel.Net.Email.Services;
using Alvivel.Net.Mime.Types;

namespace Alvivel.Net.Email.Types
{
    /// <summary>
    /// A message to send through SmtpServices; the sender comes from the SMTP settings.
    /// </summary>
    public class EmailMessage : IEmailMessage
    {
        /// <summary>
        /// Lists keep the order of adding and do not filter duplicates.
        /// </summary>
        private readonly List<IEmailAddress> to = new List<IEmailAddress>();
        private readonly List<IEmailAddress> cc = new List<IEmailAddress>();
        private readonly List<IEmailAddress> bcc = new List<IEmailAddress>();
        private readonly List<IEmailAttachment> attachments = new List<IEmailAttachment>();

        public EmailMessage(string subject, string body, bool isBodyHtml = false)
        {
            Subject = subject;
            Body = body;
            IsBodyHtml = isBodyHtml;
        }

        public string Subject { get; }

        public string Body { get; }

        public bool IsBodyHtml { get; }

        /// <summary>
        /// A new array is made on each read, so an array already taken does not show later
        /// additions.
        /// </summary>
        public IEmailAddress[] To => to.ToArray();

        public IEmailAddress[] CC => cc.ToArray();

        public IEmailAddress[] Bcc => bcc.ToArray();

        public IEmailAttachment[] Attachments => attachments.ToArray();

        /// <summary>
        /// The text may hold several addresses separated by ';'.
        /// </summary>
        public void AddTo(string to) => AddToRange(EmailAddressServices.ParseEmailAddresses(to, ';'));

        /// <summary>
        /// The whole list is parsed into an array before anything is added, so one malformed part
        /// throws and none of that list's addresses are added.
        /// </summary>
        public void AddCC(string cc) => AddCCRange(EmailAddressServices.ParseEmailAddresses(cc, ';'));

        public void AddBcc(string bcc) => AddBccRange(EmailAddressServices.ParseEmailAddresses(bcc, ';'));

        public void AddTo(IEmailAddress emailAddress) => to.Add(emailAddress);

        public void AddToRange(IEnumerable<IEmailAddress> emailAddresses) => to.AddRange(emailAddresses);

        public void AddCC(IEmailAddress emailAddress) => cc.Add(emailAddress);

        public void AddCCRange(IEnumerable<IEmailAddress> emailAddresses) => cc.AddRange(emailAddresses);

        public void AddBCC(IEmailAddress emailAddress) => bcc.Add(emailAddress);

        public void AddBccRange(IEnumerable<IEmailAddress> emailAddresses) => bcc.AddRange(emailAddresses);

        public void AddAttachment(IEmailAttachment attachment) => attachments.Add(attachment);

        public void AddAttachmentRange(IEnumerable<IEmailAttachment> attachments) => this.attachments.AddRange(attachments);

        /// <summary>
        /// Binary content gets no charset, so CreateAttachment writes only the media type.
        /// </summary>
        public void AddBinaryAttachment(byte[] data, string name, EMediaType mediaType)
            => AddAttachment(new EmailBinaryAttachment(data, new MimeContentType(mediaType, null, name)));

        /// <summary>
        /// These shortcuts fix the media type; for example AddPdfAttachment(bytes, "a.pdf") stores
        /// a binary attachment of type Application_Pdf named a.pdf.
        /// </summary>
        public void AddJpegAttachment(byte[] data, string name) => AddBinaryAttachment(data, name, EMediaType.Image_Jpeg);

        public void AddPngAttachment(byte[] data, string name) => AddBinaryAttachment(data, name, EMediaType.Image_Png);

        public void AddPdfAttachment(byte[] data, string name) => AddBinaryAttachment(data, name, EMediaType.Application_Pdf);

        /// <summary>
        /// The file is read when the message is sent; its content type follows its extension.
        /// </summary>
        public void AddFileAttachment(string fileName)
            => AddAttachment(new EmailFileAttachment(new Uri(System.IO.Path.GetFullPath(fileName)), null));

        public void AddTextAttachment(string text, string name, EMediaType mediaType)
        {
            // The check runs first, so a media type it refuses throws before anything is added;
            // the text is then declared as UTF-8, which is how EmailAttachmentServices encodes
            // string content.
            mediaType.CheckTextTypeWithException();
            AddAttachment(new EmailStringAttachment(text, new MimeContentType(mediaType, ECharset.Utf_8, name)));
        }

        public void AddHtmlAttachment(string html, string name) => AddTextAttachment(html, name, EMediaType.Text_Html);
    }
}
