using System;
using System.Linq;

using ME.EShop.Common;
using ME.EShop.DataEx;

using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Sys;

namespace FentaNex.BO
{
	public class ImageManager_Import : ImageManager
	{
		public bool UpdateAllImages;

		// ======================== ======================== ========================
		// Konstruktory
		// ======================== ======================== ========================
		public ImageManager_Import(IDataManager dataSource, string[] srcImageDirs) : base(dataSource, srcImageDirs)
		{

		}
		// ======================== ======================== ========================
		// Metody
		// ======================== ======================== ========================

		public void ImportImages(IProduktImport produktImport, ProduktCombo produktCombo)
		{
			// Paths that cannot be found on disk are dropped, and the first one found becomes the
			// master image.
			var arrUnique = produktImport.ImageURLs.Distinct().ToArray();

			//Načíst identifikátory
			var arrImgIdents = 
				arrUnique
				.Select(a=>GetImageUrl(a))
				.Where(a=>a!=null)
				.ToArray();

			if (arrImgIdents.Length == 0) return;

			//Pokud ještě nemá obrázky, nebo pokud je zadán bImportAllImages, pak importovat

			bool bImportAllImages = false;

			if (UpdateAllImages) bImportAllImages = true;

			if ((produktCombo.MasterImageID == 0)) bImportAllImages = true;

			// The count uses the identifiers left after duplicates and missing files are removed.
			if ((produktCombo.DalsiObrazky.Length + 1) != arrImgIdents.Length) bImportAllImages = true;

			if (!bImportAllImages) return;

			// Any failure during registration is swallowed, and images already assigned before the
			// failure stay in place.
			try
			{
				//masterImg
				var masterImgIdent = arrImgIdents[0];
				var masterImgUri = new Uri(masterImgIdent);
				ImageOriginal masterImg = ImageOriginal.RegisterImageByUri(masterImgUri, _dataSource);

				//Zaregistrovat a naimportovat URL
				produktCombo.MasterImage = masterImg;

				//Ostatní zaregistrovat a naimportovat pro URL
				var arrOstatni = arrImgIdents.Skip(1).ToArray();

				var arrOstatniOtazniky = arrOstatni.Select(a => ImageOriginal.RegisterImageByUri(new Uri(a), _dataSource)).ToArray();
				produktCombo.AddDalsiObrazekRange(arrOstatniOtazniky);

				//Pokud je požadováno Update Všech obrázků, pak nastavit i vazbu na obrázky
				if (UpdateAllImages)
				{
					// Only when UpdateAllImages is set, extra images not in this import are
					// removed.
					var setDalsiObrazkyID = arrOstatniOtazniky.Select(a => a.ID).ToMnozina();

					foreach(var oExistujiciDalsiObrazek in produktCombo.DalsiObrazky.ToArray())
					{
						if(!setDalsiObrazkyID.Contains(oExistujiciDalsiObrazek.ImageID))
						{
							produktCombo.RemoveDalsiObrazek(oExistujiciDalsiObrazek);
						}
					}
				}

			}
			catch (Exception)
			{


			}
		}




	}
}
