/*
 * Holds an attachment's content type: media type, optional charset and name.
 */
namespace Alvivel.Interfaces.Net.Mime.Types
{
    public interface IMimeContentType
    {
        Enums.EMediaType MediaType { get; }

        Enums.ECharset? Charset { get; }

        string Name { get; }
    }
}
