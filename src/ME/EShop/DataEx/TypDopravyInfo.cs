/*
 * Pairs a TypDopravy with a Used flag so that it can be listed and selected by ID.
 */
using FentaNex.Sys;
using System;

namespace ME.EShop.DataEx
{
	public class TypDopravyInfo : IHasID, IHasStoredValue<TypDopravyInfo>
	{
		public TypDopravy TypDopravy { get; set; }

		public bool Used { get; set; }

		public TypDopravyInfo(TypDopravy typDopravy, bool bUsed)
		{
			this.TypDopravy = typDopravy;
			this.Used = bUsed;
		}

		#region IHasID

		/// <summary>
		/// Reads and writes the ID of the wrapped TypDopravy, so setting it here also changes that
		/// object.
		/// </summary>
		public int ID
		{
			get
			{
				return TypDopravy.ID;
			}
			set
			{
				TypDopravy.ID = value;
			}
		}

		public void CopyTo(TypDopravyInfo obj) => throw new NotImplementedException();
		public TypDopravyInfo Clone() => throw new NotImplementedException();
		/// <summary>
		/// Returns this same instance, not a copy.
		/// </summary>
		public TypDopravyInfo StoredValue() => this;

		#endregion IHasID
	}
}
