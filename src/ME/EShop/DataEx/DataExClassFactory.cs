/*
 * Creates image-version objects for the data layer; the parameterless overload binds the new
 * version to DataSource, which must be assigned first, while the other builds one from a master
 * image.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    public class DataExClassFactory : IDataExClassFactory
    {
        public IDataManager DataSource { get; set; }

        public ImageVersion New_ImageVersion()
        {
            return ImageVersion.Create( DataSource );
        }

        public ImageVersion New_ImageVersion( ImageOriginal masterImage, System.Drawing.Size size, string strNazev )
        {
            return ImageVersion.Create( masterImage, size, strNazev );
        }

        public void NotifyInsert( ImageVersion imageVersion )
        {

        }
    }


}
