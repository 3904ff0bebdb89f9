/*
 * Extension methods that rebuild or trim a System.Uri. SchemeAndAuthority and ChangeLocalPath
 * split the uri into parts and pass them to Join, which concatenates them into a new Uri.
 * AbsoluteUriForIO and AbsoluteUriDir work on the uri directly.
 */
using System.Text;

namespace FentaNex.Sys
{

public static class UriExtension
{

	public static string AbsoluteUriForIO(this System.Uri uri)
	{
		// A file uri yields its local path, which file IO can open; other schemes keep the escaped
		// absolute form.
		if (uri.Scheme == "file")
			return uri.LocalPath;

		return uri.AbsoluteUri;
	} // End Function AbsoluteUriForIO 


	public static System.Uri SchemeAndAuthority(this System.Uri uri)
	{
		return Join(uri.Scheme, uri.Authority, null, null);
	} // End Function SchemeAndAuthority


	public static System.Uri ChangeLocalPath(this System.Uri uri, string strLocalPath)
	{
		// uri.Query already begins with "?", so Join appends it without adding a separator.
		return Join(uri.Scheme, uri.Authority, strLocalPath, uri.Query);
	} // End Function ChangeLocalPath  


	private static System.Uri Join(string strScheme, string strAuthority, string strLocalPath, string strQuery)
	{
		StringBuilder sb = new StringBuilder();

		if(String_Extensions.IsNotEmpty(strScheme))
			sb.Append(strScheme).Append("://");
                
		// The authority is appended even when it is empty; path and query are added only when
		// IsNotEmpty passes.
		sb.Append(strAuthority);

		if(String_Extensions.IsNotEmpty(strLocalPath))
			sb.Append(strLocalPath);

		if(String_Extensions.IsNotEmpty(strQuery))
			sb.Append(strQuery);

		return new System.Uri(sb.ToString());
	}


    public static System.Uri AbsoluteUriDir(this System.Uri uri)
    {
        string strAbsoluteUri = uri.AbsoluteUri;
        int iIndexOfLastSlashUnix = strAbsoluteUri.LastIndexOf('/');

        int iIndexOfLastSlashWindows = strAbsoluteUri.LastIndexOf('\\');

        int iIndexOfLastSlashAny = System.Math.Max(iIndexOfLastSlashUnix, iIndexOfLastSlashWindows);

        if (iIndexOfLastSlashAny < 0)
            return uri;

        // A uri that already ends with a slash is treated as a directory and returned unchanged.
        if (iIndexOfLastSlashAny + 1 >= strAbsoluteUri.Length)
            return uri;

        string strDirectoryOnly = strAbsoluteUri.Substring(0, iIndexOfLastSlashAny + 1);

        return new System.Uri(strDirectoryOnly);
    } // End Function AbsoluteUriDir 


} // End Class UriExtension 

} // End Namespace FentaNex.Sys 
