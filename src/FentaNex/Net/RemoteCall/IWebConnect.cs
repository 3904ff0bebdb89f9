/*
 * Declares two methods with identical signatures, each taking raw key bytes and a key password
 * string; they differ only in which member is called, test or production.
 */
using FentaNex.FileFormat.JavaScript;

namespace FentaNex.Net.RemoteCall
{
	public interface IWebConnect
	{
		void StoreGPWebpayMechantTestKey(byte[] arrKeyData, string strKeyPassword);
		void StoreGPWebpayMechantProductionKey(byte[] arrKeyData, string strKeyPassword);
	}
}
