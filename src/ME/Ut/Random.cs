namespace ME.Ut
{
	/// <summary>
	/// Náhodné hodnoty pro ME.Ut a jeho volající; stojí na FentaNex.Sys.Random.
	/// </summary>
	public static class Random
	{
		/// <summary>
		/// 22 znaků z GUID, bezpečných do URL i do jména souboru.
		/// </summary>
		public static string GenerateUniqueID()
		{
			return FentaNex.Sys.Random.GenerateUniqueID();
		}

		/// <summary>
		/// Libovolné int, i záporné.
		/// </summary>
		public static int RandomInt()
		{
			return FentaNex.Sys.Random.RandomInt(int.MinValue, int.MaxValue);
		}
	}
}
