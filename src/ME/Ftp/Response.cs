/*
 * Holds an FTP response as a result code and its text.
 */
namespace ME.Ftp;

public class Response
{
    public ECode Code;
    public string Text;

    public Response()
	{
	}
}
