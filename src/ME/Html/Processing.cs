using System;

namespace ME.Html
{
	/// <summary>Třída obsahující statické metody upravující kód HTML.
	/// </summary>
	public class Processing
	{
		/// <summary>Optimalizuje FP vygenerovaný HTML.
		/// </summary>
		/// <param name="doc">Celý náš HTML dokument.</param>
        public static void Optimize(Doc doc)
        {
			RemoveMsoStuff(doc);
		}

		private static void RemoveMsoStuff(Doc doc)
		{
			foreach (Element elem in doc.AllElements)
			{
				foreach (string strName in elem.AttributeNames)
				{
					// This is case-sensitive for attribute names but not for the class value.
					// AttributeNames is enumerated while attributes are being removed.
					if (strName.StartsWith("mso"))
						elem.RemoveAttribute(strName);
				}
				string strClass = elem.GetAttribute("class");
				if (strClass !=null && strClass.ToLower().StartsWith("mso"))
					elem.RemoveAttribute("class");
			}
		}
    }
}
