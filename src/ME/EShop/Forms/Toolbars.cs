/*
 * Routes toolbar and menu commands from an AppForm to its WebEngine, wrapping each in one of three
 * runners. Navigation, browser preview and list or dialog commands use TryFunWait, which puts a
 * wait cursor around form.TryFun. Save alone uses TryFunRawWait. Commands that change document
 * content or formatting use TryUndoFun. Engine is read from form on every call, so form must be
 * set through the constructor or field before any command runs.
 */
namespace ME.EShop.Forms
{
	using System;
	using System.Windows.Forms;
	using ME.Editor;
	using System.Drawing;

	using ME.BaseForms;
	using ME.Editor.Forms;
	using ME.EShop.Forms;
	using ME.EShop.FormEdit;
	using FentaNex.Windows.Forms;

    public class Toolbars
	{
		public AppForm form;

		/// <summary>
		/// The CursorWait is disposed when the using block ends, so the cursor scope closes even if
		/// form.TryFun throws.
		/// </summary>
		void TryFunWait(Action action)
		{
			using (new CursorWait(form))
			{
				form.TryFun(action);
			}
		}
		/// <summary>
		/// Creates no CursorWait of its own and leaves any cursor handling to form.TryFunWait.
		/// </summary>
		void TryFunRawWait(Action action)
		{
			form.TryFunWait(action);
		}
		/// <summary>
		/// Runs through the AppForm reached via Engine, not through the stored form field, so both
		/// must lead to a usable form.
		/// </summary>
		void TryUndoFun(Action action)
		{
			Engine.AppForm.TryUndoFunWait(action);
		}

		/// <summary>
		/// Not cached: if form is replaced, later commands use the new form's engine, and a null
		/// form makes every command throw here.
		/// </summary>
		public ME.Editor.WebEngine Engine => form.WebEngine;

		public Toolbars(AppForm form)
		{
			this.form = form;
		}

		#region MenuList
		public void Save()
		{
			TryFunRawWait(delegate
			{
				Engine.Save();
			});
		}
		public void Undo()
		{
			TryFunWait(delegate
			{
				Engine.IUndo.Undo();
			});
		}
		public void Redo()
		{
			TryFunWait(delegate
			{
				Engine.IUndo.Redo();
			});
		}
		public void Home()
		{
			TryFunWait(delegate
			{
				Engine.NavigateGoHome();
			});
		}
		public void GoBack()
		{
			TryFunWait(delegate
			{
				Engine.NavigateGoBack();
			});
		}
		public void GoForward()
		{
			TryFunWait(delegate
			{
				Engine.NavigateGoForward();
			});
		}
		public void Reload()
		{
			TryFunWait(delegate
			{
				Engine.NavigateReload();
			});
		}
		public void ShowInExplorer()
		{
			TryFunWait(delegate
			{
				Engine.ShowPageInExplorer();
			});
		}
		public void ShowInFirefox()
		{
			TryFunWait(delegate
			{
				Engine.ShowPageInFirefox();
			});
		}
		public void ShowInChrome()
		{
			TryFunWait(delegate
			{
				Engine.ShowPageInChrome();
			});
		}
		public void ShowInMSEdge()
		{
			TryFunWait(delegate
			{
				Engine.ShowPageInMSEdge();
			});
		}
		public void VlozitOdkaz()
		{
			TryUndoFun(delegate
			{
				ME.EShop.FormEdit.Anchor.MenuInsertHypertext(Engine);
			});
		}
		public void VlozitObrazek()
		{
			TryUndoFun(delegate
			{
				ME.Editor.VlozitImgElem.MenuInsertImage(Engine);
			});
		}
		public void VlozitTabulku()
		{
			TryUndoFun(delegate
			{
				ME.Editor.Dialog.Table.MenuInsertTable(Engine);
			});
		}
		public void VlozitPrilohu()
		{
			TryUndoFun(delegate
			{
			});
		}
		/// <summary>
		/// Takes the bold state explicitly, whereas Italic toggles its state through
		/// InvertItalicStatus.
		/// </summary>
		public void SetBold(bool bBold)
		{
			TryUndoFun(delegate
			{
				Engine.IEdit.SetBoldStatus(bBold);
			});
		}
		public void Italic()
		{
			TryUndoFun(delegate
			{
				Engine.IEdit.InvertItalicStatus();
			});
		}
		/// <summary>
		/// The four alignment commands pass CSS text-align keywords, with AlignFull sending
		/// "justify".
		/// </summary>
		public void AlignLeft()
		{
			TryUndoFun(delegate
			{
				Engine.IEdit.SetParagraphAlignment("left");
			});
		}
		public void AlignCenter()
		{
			TryUndoFun(delegate
			{
				Engine.IEdit.SetParagraphAlignment("center");
			});
		}
		public void AlignRight()
		{
			TryUndoFun(delegate
			{
				Engine.IEdit.SetParagraphAlignment("right");
			});
		}
		public void AlignFull()
		{
			TryUndoFun(delegate
			{
				Engine.IEdit.SetParagraphAlignment("justify");
			});
		}

		public void SeznamPages()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamPages.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamClanku()
		{
			TryFunWait(delegate
			{
				SeznamSkupinClanku.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamUrl()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamUrl.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamAnket()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamAnket.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamDiskuzi()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamDiskuzi.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamProduktu()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamProduktu.Run(Engine.MasterInfo, null);
			});
		}
		/// <summary>
		/// The only list command here that also passes the engine's current category, along with
		/// MasterInfo.
		/// </summary>
		public void SeznamKategorií()
		{
			TryFunWait(delegate
			{
				SeznamKategorii.Run(Engine.MasterInfo, Engine.CurrentKategorie, null);
			});
		}
		public void SeznamTypuProduktu()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamTypuProduktu.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamObjednavek()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamObjednavek.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamZakazniku()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamZakazniku.Run(Engine.MasterInfo, null);
			});
		}
		/// <summary>
		/// Opens with the cached data manager instead of MasterInfo, unlike the neighbouring list
		/// commands.
		/// </summary>
		public void SeznamSkupinZakazniku()
		{
			TryFunWait(delegate
			{
				Seznam_CustomerGroup.Run(Engine.DataManagerCached);
			});
		}
		public void SeznamVyrobcu()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamVyrobcu.Run(Engine.MasterInfo, null);
			});
		}
		public void SeznamFotogalerii()
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.SeznamFotogalerii.Run(Engine.MasterInfo, null);
			});
		}
		public void CurrentUrl()
		{
			TryFunWait(delegate
			{
				UrlForm.RunForm(Engine.DataManagerCached, null, Engine.CurrentUrl);
			});
		}
		public void PřejítNaCíl()
		{
			TryFunWait(delegate 
			{
				FormEdit.Anchor.MenuGoToTarget(Engine);
			});
		}
		public void VnejsiSablona()
		{
			TryFunWait(delegate
			{
				Engine.RunVnejsiSablona();
			});
		}
		public void VnitrniSablona()
		{
			TryFunWait(delegate
			{
				Engine.RunVnitrniSablona();
			});
		}
		public void W3C()
		{
			TryFunWait(delegate
			{
				Engine.RunW3C();
			});
		}
		public void Image()
		{
			TryUndoFun(delegate
			{
				ME.Editor.Dialog.ImageForm.MenuFormat(Engine);
			});
		}
		public void Odkaz()
		{
			TryUndoFun(delegate
			{
				FormEdit.Anchor.MenuHypertextFormatEx(Engine);
			});
		}

		/// <summary>
		/// The sender is expected to be a ToolStripMenuItem whose Tag holds the
		/// ME.EShop.DataEx.Menu to edit.
		/// </summary>
		public void MenuList(object sender)
		{
			TryFunWait(delegate
			{
				Run_MenuList(sender);
			});
		}

		 void Run_MenuList(object sender)
		{
			// For a sender that is not a ToolStripMenuItem, the as-cast yields null and reading
			// Tag throws inside the wrapper. A Tag that is not a Menu passes null to RunForm.
			// Item2 of the returned pair is the URL handed to RedirectIfUrl.
			string url
				= MenuForm.RunForm(Engine.DataManagerCached, null, (sender as ToolStripMenuItem).Tag as ME.EShop.DataEx.Menu).Item2;

			Engine.RedirectIfUrl(url);
		}

		/// <summary>
		/// The Tag must be a string. Any other Tag reaches CssForm as null, and the CSS form opens
		/// modeless.
		/// </summary>
		public void CSSList(object sender)
		{
			TryFunWait(delegate
			{
				ME.Editor.Forms.CssForm.RunFormModeless(Engine.DataManagerCached, (sender as ToolStripMenuItem).Tag as string);
			});
		}

		#endregion
	}
}
