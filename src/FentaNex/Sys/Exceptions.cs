/*
 * Defines exception types. Three of them carry a fixed HTTP status code by overriding
 * HttpStatusCode from StatusCodeException, and the two message exceptions are marked
 * IUserException, with ExceptionInstallNewVersion building on ExceptionMessage.
 */
using System;
namespace FentaNex.Sys
{
    public class ExceptionInstallNewVersion : ExceptionMessage, IUserException
    {
        /// <summary>
        /// The parameterless form supplies a fixed Czech message telling the user to install the
        /// current version of the program.
        /// </summary>
        public ExceptionInstallNewVersion() : base("Je nutno nainstalovat aktuální verzi programu") { }
        public ExceptionInstallNewVersion(string strMessage) : base(strMessage) { }
        public ExceptionInstallNewVersion(string strMessage, Exception innerException) : base(strMessage, innerException) { }
    }
    public class ExceptionBadRequest : StatusCodeException
    {
        /// <summary>
        /// 400 is the standard HTTP Bad Request status.
        /// </summary>
        public override int HttpStatusCode => 400;
        /// <summary>
        /// bWriteLog defaults to true and is passed unchanged to StatusCodeException.
        /// </summary>
        public ExceptionBadRequest(string strMessage, bool bWriteLog = true) : base(strMessage, bWriteLog) { }
    }
    public class ExceptionNotImplemented : StatusCodeException
    {
        /// <summary>
        /// 501 is the standard HTTP Not Implemented status.
        /// </summary>
        public override int HttpStatusCode => 501;

        public ExceptionNotImplemented(string strMessage, bool bWriteLog = true) : base(strMessage, bWriteLog) { }

    }

    public class ExceptionForbidden : StatusCodeException
    {
        /// <summary>
        /// 403 is the standard HTTP Forbidden status.
        /// </summary>
        public override int HttpStatusCode => 403;

        public ExceptionForbidden(string strMessage, bool bWriteLog = true) : base(strMessage, bWriteLog) { }
    }

    public class ExceptionMessage : Exception, IUserException
    {
        public ExceptionMessage() : base() { }
        public ExceptionMessage(string strMessage) : base(strMessage) { }
        public ExceptionMessage(string strMessage, System.Exception innerException) : base(strMessage, innerException) { }
    }
}
