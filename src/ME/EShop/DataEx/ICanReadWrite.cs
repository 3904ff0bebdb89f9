/*
 * Pairs bool queries CanRead and CanWrite with void CheckRead and CheckWrite, plus one
 * notification for before and one for after a server update.
 */
namespace ME.EShop.DataEx
{
	public interface ICanReadWrite
	{
		bool CanRead();
		bool CanWrite();
		void CheckRead();
		void CheckWrite();
		void NotifyUpdateBeforeOnServer();
		void NotifyUpdateAfterOnServer();
	}
}
