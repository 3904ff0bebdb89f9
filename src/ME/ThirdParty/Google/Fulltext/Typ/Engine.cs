/*
 * Declares nine Engine values with implicit numbers running from 0 (GoogleCOM) to 8 (GoogleIT).
 */
namespace ME.ThirdParty.Google.Fulltext.Typ
{
	public enum Engine
	{
        GoogleCOM,

        GoogleCZ,

        GoogleDE,

        GoogleSK,

        GoogleHU,

        GoogleAT,

        GoogleCO_UK,

        GoogleRU,

        GoogleIT
    }
}
