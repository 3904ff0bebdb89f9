using System;
using System.Runtime.Serialization;

namespace ME.DNS
{
	#region ExceptionInvalidResponse

	/// <summary>
	/// Invalid response exception.
	/// </summary>
	[Serializable]
	public class ExceptionInvalidResponse : System.SystemException
	{
		/// <summary>
		/// Default class constructor.
		/// </summary>
		public ExceptionInvalidResponse() : base()
		{

		}

		/// <summary>
		/// Default class constructor.
		/// </summary>
		/// <param name="innerException">Original exception.</param>
		public ExceptionInvalidResponse( System.Exception innerException ) : base( null, innerException )
		{

		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="message">Message of the exception.</param>
		/// <param name="innerException">Original exception.</param>
		public ExceptionInvalidResponse( string message, System.Exception innerException ) : base( message, innerException )
		{

		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected ExceptionInvalidResponse( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	#endregion

	#region ExceptionNoResponse

	/// <summary>
	/// Process not responding exception.
	/// </summary>
	[Serializable]
	public class ExceptionNoResponse : System.SystemException
	{
		/// <summary>
		/// Default class constructor.
		/// </summary>
		public ExceptionNoResponse() : base()
		{

		}

		/// <summary>
		/// Default class constructor.
		/// </summary>
		/// <param name="innerException">Original exception.</param>
		public ExceptionNoResponse( System.Exception innerException ) : base( null, innerException )
		{

		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="message">Message of the exception.</param>
		/// <param name="innerException">Original exception.</param>
		public ExceptionNoResponse( string message, System.Exception innerException ) : base( message, innerException )
		{

		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected ExceptionNoResponse( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	#endregion
}
