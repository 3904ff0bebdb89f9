/*
 * Walks an exception's InnerException chain: ComposedMessage joins messages innermost first, one
 * per CRLF line, and Deepest returns the innermost exception.
 */
using System;

namespace ME
{
	public static class ExceptionExtensions
	{
		public static string ComposedMessage( this Exception ex )
		{
			if( ex.InnerException != null ) return ex.InnerException.ComposedMessage() + "\r\n" + ex.Message;
			else return ex.Message;
		}

		public static Exception Deepest( this Exception ex )
		{
			if( ex.InnerException == null ) return ex;
			else return ex.InnerException.Deepest();
		}
	}
}
