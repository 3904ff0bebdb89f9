/*
 * Writes a product's imported HTML description into its editable content during import. It does
 * this only for newly created products, so content on existing products is left as it is.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;


namespace FentaNex.BO
{
	using FentaNex.Sys;

	public class EditableContentManager_Import : EditableContentManager
	{

		// ======================== ======================== ========================
		// Konstruktory
		// ======================== ======================== ========================
		public EditableContentManager_Import(IDataManager dataSource) : base(dataSource)
		{

		}
		// ======================== ======================== ========================
		// Metody
		// ======================== ======================== ========================

		public void ImportEditableContent(IProduktImport produktImport, ProduktCombo produktCombo, bool bIsNew)
		{
			// The write is skipped when bIsNew is false or PopisHTML is blank or whitespace-only.
			// It is also skipped when the product has no EditableContent.
			if(bIsNew && produktImport.PopisHTML.IsNotEmptyTrim() )
			{
				var editContent = produktCombo.EditableContent;
				editContent?.SaveFileData(produktImport.PopisHTML);
			}
		}
}
}
