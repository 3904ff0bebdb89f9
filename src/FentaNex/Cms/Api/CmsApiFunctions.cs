/*
 * Checks the arguments of CMS API operations, packs them into a JSDict and sends them through the
 * client's CallServerFunction under the matching ECmsFunctionName.
 */
using System;

using FentaNex.Sys;
namespace FentaNex.Cms.Api
{
    public class CmsApiFunctions
    {
        public const string PARAM_ID = "ID";
        public const string PARAM_NEW_VALUE = "NewValue";

        private ICmsApi_Client ICmsApiClient { get; }

        public static CmsApiFunctions CreateClientAPI(ICmsApi_Client cmsApiClient) => new CmsApiFunctions(cmsApiClient);

        private CmsApiFunctions(ICmsApi_Client cmsApiClient)
        {
            ICmsApiClient = cmsApiClient ?? throw new ArgumentNullException("cmsApiClient");
        }

        public void VyctovaHodnota_ChangeValue_Client(ME.EShop.DataEx.HodnotaVyctova vh, string strNewValue)
        {
            if ( vh == null )
				throw new ArgumentNullException("vh");
            // Empty or whitespace-only values are rejected before any server call is made.
            if ( string.IsNullOrWhiteSpace(strNewValue) )
				throw new ArgumentException("strNewValue");

			// The returned data is discarded; only the change processing inside CallServerFunction
			// has an effect.
			ICmsApiClient.CallServerFunction(ECmsFunctionName.VyctovaHodnota_ChangeValue,
				new FentaNex.FileFormat.JavaScript.JSDict()
					{
						{ PARAM_ID, vh.ID },
						{ PARAM_NEW_VALUE, strNewValue }
					}
				);
		}
    }
}
