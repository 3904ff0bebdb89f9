/*
 * Pairs an object with a Checked flag. ID and Nazev read through to the wrapped object, and their
 * setters throw. Clone keeps the same Objekt reference, and CopyTo transfers only Checked.
 */
using FentaNex.Sys;
using System;

namespace ME.EShop.DataEx
{
	public class ObjectNazevChecked<OBJECT_TYPE> : IHasID, IHasNazev, IHasClone<ObjectNazevChecked<OBJECT_TYPE>>, IHasCopyTo<ObjectNazevChecked<OBJECT_TYPE>>
    where OBJECT_TYPE : IHasNazev, IHasID
	{
		public readonly OBJECT_TYPE Objekt;
		public bool Checked;
		
		public int ID { get { return Objekt.ID; } set => throw new NotImplementedException(); }
		public string Nazev { get { return Objekt.Nazev; } set => throw new NotImplementedException(); }

		public ObjectNazevChecked(OBJECT_TYPE obj, bool bChecked)
        {
			this.Objekt = obj;
			this.Checked = bChecked;
        }
		public ObjectNazevChecked<OBJECT_TYPE> Clone() => new ObjectNazevChecked<OBJECT_TYPE>(Objekt, Checked);
		public void CopyTo(ObjectNazevChecked<OBJECT_TYPE> obj)
        {
			obj.Checked = this.Checked;
        }
	}

}
