namespace ME.Editor.UserControl.Data
{
	#region Objekt obdélníka orientovaného v rovině po celých čtvrtotáčkách
	/// <summary>
	/// Umí si uložit stav čtvercové matice, otočenou po celých 90°* k mřížce a jak se vrací zpět.
	/// </summary>
	/// <remarks>
	/// Orientace počítána ve směru chodu hodinových ručiček, tedy 270 = 90 proti směru hodinových ručiček.
	/// <p/>
	/// Pro obrázky z http://commons.wikimedia.org/wiki/File:Skew_cartesianplane.png pak
	/// osa x = qxy a osa y = qyx, tedy v principu je jednotkový vektor y směrem doleva dolů. A když
	/// se říká, že normálně je matice [i:j] = [X:Y] pak toto se redudukuje na [d:a] = [y:x], nicméně
	/// odpovídající prvky se tak určí. Jde to souměrně stejně jako dole na obrázku:
	/// http://commons.wikimedia.org/wiki/File:Skew3.svg
	/// </remarks>
	public class SquareRotation
	{
		/// <summary>
		/// A count of quarter turns, kept in 0..3 by Normalize.
		/// </summary>
		private int nAngleQuad = 0;

		public SquareRotation()
		{
		}

		#region Úhel natočení
		/// <summary>
		/// Úhel natočení obdélníka v př za hodinovými ručičkami, je v násobcích 90.
		/// </summary>
		public int Angle
		{
			get { return nAngleQuad * 90; }
			set
			{
				// Only multiples of 90 are accepted. For example, -90 stores 3 (Angle 270) and 450
				// stores 1 (Angle 90).
				if (value % 90 != 0) throw new System.ArgumentException();
				nAngleQuad = value / 90;
				this.Normalize();
			}
		}
		#endregion
		#region Vlastnosti
		/// <summary>
		/// Je-li nyní aktuální stav rotace 90 či 270.
		/// </summary>
		/// <remarks>
		/// Pak se prohazují pozice X a Y.
		/// </remarks>
		public bool Is_90_270 { get { return nAngleQuad % 2 == 1; } }
		#endregion
		#region Normalizace
		private void Normalize()
		{
			// In C#, % keeps the sign of the dividend, so -1 % 4 is -1. Adding 4 turns that into
			// 3.
			nAngleQuad %= 4;
			if (nAngleQuad < 0)
			{
				nAngleQuad += 4;
			}
		}
		#endregion
		#region Transformace (metody)
		/// <summary>
		/// 90 stupňů plus proti směru hodinových ručiček.
		/// </summary>
		public void RotateLeft()
		{
			// Normalizing wraps the count, so 3 + 1 becomes 0.
			nAngleQuad++;
			this.Normalize();
		}

		/// <summary>
		/// 90 stupňů minus proti směru hodinových ručiček.
		/// </summary>
		public void RotateRight()
		{
			nAngleQuad--;
			this.Normalize();
		}

		/// <summary>
		/// Otočení o 180 stupňů.
		/// </summary>
		public void RotateUpsideDown()
		{
			// Normalizing wraps the count, so 3 + 2 becomes 1.
			nAngleQuad += 2;
			this.Normalize();
		}
		#endregion
	}
	#endregion
}
