namespace ME.EShop.DataEx
{
	/// <summary>
	/// A record that belongs to a master record (TypDopravySpecialni to its TypDopravy).
	/// </summary>
	public interface IHasMaster<T>
	{
		T Master { get; set; }
	}
}
