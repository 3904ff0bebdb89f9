/*
 * Immutable MIME content type made of a media type, an optional charset and a name. EmailMessage
 * leaves the charset null for binary attachments, and EmailAttachmentServices uses the name as the
 * attachment name.
 */
using Alvivel.Interfaces.Net.Mime.Enums;
using Alvivel.Interfaces.Net.Mime.Types;

namespace Alvivel.Net.Mime.Types
{
    public class MimeContentType : IMimeContentType
    {
        public MimeContentType(EMediaType mediaType, ECharset? charset, string name)
        {
            MediaType = mediaType;
            Charset = charset;
            Name = name;
        }

        public EMediaType MediaType { get; }

        public ECharset? Charset { get; }

        public string Name { get; }
    }
}
