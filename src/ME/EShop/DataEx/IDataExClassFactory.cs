/*
 * Creates ImageVersion objects, either blank or from an ImageOriginal with a System.Drawing.Size
 * and a name, and separately accepts an ImageVersion through NotifyInsert.
 */
using ME.EShop.DataEx;
using FentaNex.Sys;
using System.Drawing;

namespace ME.EShop.DataEx
{
	public interface IDataExClassFactory
	{
		ImageVersion New_ImageVersion();
		ImageVersion New_ImageVersion(ImageOriginal masterImage, Size size, string strNazev);

		void NotifyInsert(ImageVersion imageVersion);
	}
}
