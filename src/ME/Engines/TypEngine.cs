
/*
 * Thirteen members with implicit values 0 to 12; Unknown is 0, so unassigned fields read as
 * Unknown.
 */
namespace ME.Engines
{
	public enum TypEngine
	{
		Unknown,
		Seznam,
		GoogleCZ,
		GoogleCOM,
		GoogleDE,
		GoogleSK,
		GoogleHU,
		GoogleAT,
		GoogleCO_UK,
		GoogleRU,
		GoogleIT,
		Jyxo,
		Morfeo,
	}
}
