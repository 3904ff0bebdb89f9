/*
 * Formats the current call stack, with file, line and column, as one text line per frame.
 */
using System.Reflection;
using System.Text;
using System.Diagnostics;

namespace ME
{
	public class Stack
	{
		    #region StackTrace
		    //contentdoc "Get Stack Trace"
		    public static string StackTrace
		    {
			    get
			    {
				    StringBuilder strRet = new StringBuilder();
				    StackTrace trace = new System.Diagnostics.StackTrace(true);
				    // Frame 0 is this getter itself, so it is skipped. Without debug symbols the
				    // file name comes out empty and line and column read 0.
				    for (int i = 1; i < trace.FrameCount; i++)
				    {
					    StackFrame frame = trace.GetFrame(i);
					    strRet.Append("\t at ");
					    strRet.Append(frame.GetMethod());
					    strRet.Append(" in ");
					    strRet.Append(frame.GetFileName());
					    strRet.Append(":line ");
					    strRet.Append(frame.GetFileLineNumber());
					    strRet.Append(", column: ");
					    strRet.Append(frame.GetFileColumnNumber());
					    strRet.Append("\n");
				    }
				
				    return strRet.ToString();
			    }
		    }	
		    #endregion
	}
}
