namespace FentaNex.Sys
{
	/// <summary>
	/// Marks an exception whose message is meant for the user (shown as it is, not as an error report).
	/// </summary>
	public interface IUserException
	{
	}
}
