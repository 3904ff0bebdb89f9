/*
 * Handlers and helpers for a product editing form. Most toolbar and menu actions run inside
 * TryFun, change the product held in Combo, then call LoadAll on the matching Bridge so its grid
 * shows Combo's collections again. The Bridge objects for variants, categories and further images
 * are wired to Combo's add, remove and replace methods and to their toolbar buttons. Version and
 * single-image actions go to ProduktFormVerze. A change of product type must update Combo before
 * the info values, tab pages and version part are adjusted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ME.EShop.DataEx;
using FentaNex.Sys;
using ME;
using FentaNex.Windows.Forms;
using FentaNex.Collections.Generic;
using FentaNex.Windows.Forms.DataGrid;
using System.Collections.Generic;
using ME.BaseForms;
using FentaNex.BO;
using ME.ThirdParty.Google;
using ME.ThirdParty;
using ME.ThirdParty.Seznam;
using ME.Ut;
using FentaNex;

namespace ME.Editor.Forms
{
	/// <summary>
	/// Produktu
	/// </summary>
	public partial class ProduktForm : Form, IClosingForm
	{
		#region private methods
		//*******************************************
		/// <summary>
		/// handles ToolStripButton_PridatDoplky.Click
		/// </summary>
		private void ToolStripButton_PridatDoplky_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				// The current accessories come from the product type's accessory groups, so with
				// no type selected the click does nothing.
				TypProduktu pTyp = Combo.TypProduktu;

				if (pTyp == null)
					return;

				// získat aktuální doplňky
				Mnozina<Produkt> mnoz = new Mnozina<Produkt>(pTyp.SkupinyDoplnku.SelectMany(sd => sd.Produkt_Doplnky), p => p.ID);

				// Passes the accessories of every group of the type, collected into a Mnozina
				// keyed by ID, together with Combo's current accessories; items are matched by ID
				// and labelled by NazevLang.
				var arrVyber = BaseForms.VyberObjektu.RunVyberExceptMany(mnoz.ToArray(), Combo.Doplnky, p => p.ID, p => p.NazevLang);

				foreach (var prod in arrVyber)
					Combo.AddDoplnek(prod);

				// Reloads once after all chosen products are added, so the grid shows them.
				BridgeDoplnky.LoadAll();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_OtevritDoplky.Click
		/// </summary>
		private void ToolStripButton_OtevritDoplky_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				// Uses SelectedItem_NotDirty; with nothing returned the click does nothing.
				var A = BridgeDoplnky.SelectedItem_NotDirty;

				if (A == null)
					return;

				// The accessory's own form may change it, so the grid is reloaded after the form
				// returns.
				RunForm(DataManagerCached, this, A);

				BridgeDoplnky.LoadAll();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_OdebratDoplky.Click
		/// </summary>
		private void ToolStripButton_OdebratDoplky_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				// Removes every selected accessory from Combo, then reloads the grid a single
				// time.
				foreach (var prod in BridgeDoplnky.SelectedItems)
					Combo.RemoveDoplnek(prod);

				BridgeDoplnky.LoadAll();

			});
		}

		//*******************************************
		/// <summary>
		/// handles ComboBox_TypProduktu.SelectedIndexChanged
		/// </summary>
		private void ComboBox_TypProduktu_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				TypProduktuChanged();
			});
		}

		//*******************************************
		private void TypProduktuChanged()
		{
			// The as-cast gives null when the combo value is not a TypProduktu, and then nothing
			// changes.
			var typ = comboBox_TypProduktu.Value as TypProduktu;

			if (typ != null)
			{
				// typ se podařilo změnit
				if ((Combo.TypProduktu?.ID ?? 0) != (typ?.ID ?? 0))
				{
					// Reached only when the IDs differ, with a missing type counted as ID 0, so
					// picking the same type again keeps info values and tabs. The type is assigned
					// first so the following steps work with the new type.
					Combo.TypProduktu = typ;

					// přizpůsobit info hodnoty dle typu produktu
					Combo.PrizpusobInfoHodnotyTypuProduktu();

					// řešení tabdelete pages ve form builderu
					InitTabPages();

					// přizpůsobení formuláře na typ produktu
					ProduktFormVerze.TypProduktuChanged();
				}
			}

		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_OdebratVerzi.Click
		/// </summary>
		private void ToolStripButton_OdebratVerzi_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				ProduktFormVerze.OdebratVybraneVerze();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_Clone.Click
		/// </summary>
		private void ToolStripButton_Clone_Click(object sender, EventArgs e)
		{
			// Unlike the other handlers this runs through Procesor.RunWithSaveLoadEx on Combo;
			// CopyMe is set before Close is called.
			Procesor.RunWithSaveLoadEx(Combo, () =>
			{
				this.CopyMe = true;
				this.Close();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton1_PridatVerzi.Click
		/// </summary>
		private void ToolStripButton1_PridatVerzi_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				ProduktFormVerze.PridatVerzi();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ZbožíczToolStripMenuItem.Click
		/// </summary>
		private void ZbožíczToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				Zbozi.ShowProdukt(textBox_Nazev.Text);
			});
		}

		//*******************************************
		/// <summary>
		/// handles HeurékaczToolStripMenuItem.Click
		/// </summary>
		private void HeurékaczToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				Heureka.ShowProdukt(textBox_Nazev.Text);
			});
		}

		//*******************************************
		/// <summary>
		/// handles GoogleMerchantToolStripMenuItem.Click
		/// </summary>
		private void GoogleMerchantToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				Merchant.ShowProdukt(textBox_Nazev.Text);
			});
		}

		//*******************************************
		/// <summary>
		/// handles Button_NastavitDleNazvu.Click
		/// </summary>
		private void Button_NastavitDleNazvu_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				NastavitDleNazvu();
			});
		}

		//*******************************************
		private void NastavitDleNazvu()
		{
			// The name is trimmed, so a name of only spaces counts as empty and leaves the URL
			// unchanged.
			string nazev = textBox_Nazev.Text.Trim();

			if (Ut.Text.IsEmpty(nazev))
				return;

			string url = textBox_URL.Text.Trim();

			// A URL that already matches the name is kept, so it is not overwritten with a freshly
			// built one.
			if (Url.URLMatchesNazev(url, nazev))
				return;

			textBox_URL.Text = Url.GetURLFromNazev(nazev);
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_PridatObrazek.Click
		/// </summary>
		private void ToolStripButton_PridatObrazek_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				ProduktFormVerze.PridatObrazek();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_SmazatObrazek.Click
		/// </summary>
		private void ToolStripButton_SmazatObrazek_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				ProduktFormVerze.SmazatObrazek();
			});
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_AddMainImage_Click
		/// </summary>
		private void ToolStripButton_AddMainImage_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				AddMainImage();
			});
		}

		//*******************************************
		private void AddMainImage()
		{
			// An ID of 0 means no main image is set, which is reported through ExceptionMessage.
			int nImageID = Combo.MasterImageID;

			if (nImageID == 0)
				throw new ExceptionMessage("Není nastaven hlavní obrázek");

			// duplicita?
			if (Combo.DalsiObrazky.Any(a => a.ImageID == nImageID))
				throw new ExceptionMessage("Hlavní obrázek už je mezi dalšími obrázky");

			// Both checks passed, so the main image is added once to the further images and the
			// grid is reloaded.
			Combo.AddDalsiObrazek(Combo.MasterImage);
			BridgeDalsiObrazky.LoadAll();
		}

		//*******************************************
		/// <summary>
		/// handles ToolStripButton_ChráněnáSekce_Click
		/// </summary>
		private void ToolStripButton_ChráněnáSekce_Click(object sender, EventArgs e)
		{
			this.TryFun(() =>
			{
				string strPopis = "Omezení přístupu pro produkt '" + Combo.Nazev + "'";

				UrlAccessForm.Run(Combo.UrlCombo, strPopis);

				// Called after the access dialog so the toolstrip reflects the access settings
				// changed there.
				SetToolstrip();
			});
		}

		//*******************************************
		private void CreateBridgeVarianty()
		{
			// The two message texts are the Czech forms for one page and for several pages of
			// variants.
			BridgeVarianty = new Bridge<ProduktVariantaCombo>(dataGridView_Varianty)
			{
				MessageText_1Stránky = "varianty",
				MessageText_Stránek = "variant"
			};

			BridgeVarianty.SetLoad(() => Combo.ArrProduktVariantaCombo);
			BridgeVarianty.SetSave(a => a.UpdateSmart());

			// The factory builds a variant without adding it to the product;
			// Combo.AddProduktVariantaCombo is the step that adds it.
			BridgeVarianty.SetCreateForCombo(
				() => ProduktVariantaCombo.CreateNewWithoutAddToParent(Combo),
				Combo.AddProduktVariantaCombo,
				ToolStripButton_CreateVarianta,
				false);

			// The form's result goes to Combo.ReplaceProduktVariantaCombo to replace the edited
			// variant.
			BridgeVarianty.SetEditForCombo(
				a => ProduktVariantaComboForm.RunForm(a, DataManagerCached),
				Combo.ReplaceProduktVariantaCombo,
				ToolStripButton_OpenVarianta);

			BridgeVarianty.SetDelete(Combo.RemoveProduktVariantaCombo, ToolStripButton_DeleteVarianta, false);

			BridgeVarianty.AllowDragDrop();

			ProduktVariantaCombo.SetGrid(BridgeVarianty);
		}

		//*******************************************
		private void CreateBridgeKategorie()
		{
			BridgeKategorie = new Bridge<Kategorie>(dataGrid_Kategorie)
			{
				MessageText_1Stránky = "kategorie",
				MessageText_Stránek = "kategorií"
			};

			BridgeKategorie.SetLoad(() => Combo.Kategorie);
			BridgeKategorie.SetSave(a => a.UpdateSmart());

			// ProvedVyber supplies the categories chosen from all cached categories, and
			// Combo.AddKategorieRange adds them as one range.
			BridgeKategorie.SetCreateRange(ProvedVyber, Combo.AddKategorieRange, toolStripButton_PridatKategorie);

			BridgeKategorie.SetDelete(Combo.RemoveKategorie, toolStripButton_OdebratKategorii, true);

			BridgeKategorie.SetEdit(EditKategorie, toolStripButton_OtevritKategorii);

			KategorieManager.SetGridProVyber(BridgeKategorie);
		}

		//*******************************************
		private Kategorie[] ProvedVyber() => Ut.Vyber.RunVyber(DataManagerCached.SelectAll<Kategorie>().ToArray(), Combo.Kategorie,
			a => a.ID, a => a.FullPath, $"Volba kategorií pro produkt \"{Combo.NazevLang}\"", "Přidat produkt do vybraných kategorií").ToArray();

		//*******************************************
		private Kategorie EditKategorie(Kategorie kat)
		{
			// The category form runs inside RunWithSaveLoadEx on Combo, as the clone action does.
			Procesor.RunWithSaveLoadEx(Combo, () => KategorieForm.RunForm(DataManagerCached, this, kat));
			// Returns kat.StoredValue() as the edited category for the bridge.
			return kat.StoredValue();
		}

		//*******************************************
		private void CreateBridgeDalsiObrazky()
		{
			BridgeDalsiObrazky = new Bridge<ProduktImage>(DataGrid_DalsiObrazky);
			BridgeDalsiObrazky.SetLoad(() => Combo.DalsiObrazky);
			BridgeDalsiObrazky.SetCreateRange(CreateDalsiObrazky, Combo.AddDalsiObrazekRange, Button_PridatDalsiObrazek);
			BridgeDalsiObrazky.SetDelete(Combo.RemoveDalsiObrazek, Button_OdebratDalsiObrazek, false);
			BridgeDalsiObrazky.AllowDragDrop();

			// A fresh Mnozina keyed by ID is created and handed to GridSettings along with the
			// bridge and data manager.
			MnozUlozit = new Mnozina<ProduktImage>(a => a.ID);
			GridSettings.SetGridProduktImage(BridgeDalsiObrazky, MnozUlozit, DataManagerCached);
		}

		//*******************************************
		private IEnumerable<ProduktImage> CreateDalsiObrazky()
		{
			// This is an iterator, so the progress bar is reset and shown only when the caller
			// starts enumerating, not when the method is called.
			progressBar.Value = 0;
			progressBar.Show();

			int nProgFazeA = 100;

			// Multiselect is on; a cancelled dialog gives an empty array and the loop yields
			// nothing.
			string[] arrImages = AskForImages(true);

			int nDone = 0;

			foreach (string strAbsoluteURL in arrImages)
			{
				// Each file is registered by its path; a null result throws and stops the
				// enumeration at that file.
				var image = ImageOriginal.RegisterImageByAbsoluteURL_OnKlient(strAbsoluteURL, DataManagerCached);

				if (image == null)
					throw new Exception("Image not processed: " + strAbsoluteURL);

				ProduktImage pi = new ProduktImage(DataManagerCached)
				{

					Produkt = Combo,
					Image = image
				};

				if (pi.Image == null)
					throw new Exception("Image not processed(2): " + strAbsoluteURL);

				// The counter rises before the yield, so the progress update after it counts the
				// image just handed out.
				nDone++;

				yield return pi;

				// Runs when the caller asks for the next item. Multiplying before dividing keeps
				// integer results usable: with 3 files, after the first 100*1/3 = 33, whereas
				// 1/3*100 would be 0.
				progressBar.Value = (nProgFazeA * nDone) / arrImages.Length;
			}
		}

		//*******************************************
		private string[] AskForImages(bool bMultiSelect)
		{
			using (OpenFileDialog ofd = new OpenFileDialog()
			{
				Filter = "Obrázky|*.jpg;*.jpeg;*.gif;*.bmp;*.png|Všechny soubory (*.*)|*.*",
				FilterIndex = 1,
				RestoreDirectory = true,
				CheckFileExists = true,
				Multiselect = bMultiSelect
			})
			{

				// Only a successful dialog returns the chosen paths; any other result gives an
				// empty array, never null.
				if (ofd.ShowDialog().Succeeded())
					return ofd.FileNames;
				else
					return new string[0];
			}
		}

		//*******************************************
		/// <summary>
		/// handles CheckBox_CenaDohodou.CheckedChanged
		/// </summary>
		private void CheckBox_CenaDohodou_CheckedChanged(object sender, EventArgs e)
		{
			// Any change of the checkbox only refreshes the controls through UpdateControls.
			this.TryFun(UpdateControls);
		}

		//*****************************************
		/// <summary>
		/// A clean up method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Follows the Dispose pattern: components are disposed only when disposing is true,
			// then the base form is disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
