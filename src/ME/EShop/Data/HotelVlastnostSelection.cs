/*
 * Pairs a HotelVlastnostPokoje with a Used flag. It fills a DataGridView with one editable row for
 * each pair.
 */
using ME.DataGridEx;
using ME.EShop.DataEx;

namespace ME.EShop.Data
{
	public class HotelVlastnostSelection
    {
        public HotelVlastnostSelection()
        {
        }

        #region Properties
        HotelVlastnostPokoje vlastnost;
        bool bUsed;

        public HotelVlastnostPokoje Vlastnost
        {
            get { return vlastnost; }
            set { vlastnost = value; }
        }

        public bool Used
        {
            get { return bUsed; }
            set { bUsed = value; }
        }
        #endregion

        #region DataGrid
        /// <summary>
        /// Defines the name, checkbox and object columns between EnterDesignMode and
        /// FinishDesignMode, then adds one row for each item. The hidden third cell holds the item
        /// itself, so a row can be mapped back to its object. Every Vlastnost must be non-null.
        /// </summary>
        public static void FillDataGridView(DataGridView dataGrid, HotelVlastnostSelection[] arrData)
        {
            dataGrid.EnterDesignMode();

            dataGrid.AddTextColumn("Vlastnost", 200, false, true);
            dataGrid.AddBoolColumn("Used", "Použít", true);
            dataGrid.AddObjectColumn(typeof(HotelVlastnostSelection));

            dataGrid.FinishDesignMode();

            foreach (HotelVlastnostSelection vs in arrData)
                dataGrid.AddRow(new object[] { vs.Vlastnost.NazevLang, vs.Used, vs });
        }
        #endregion

    }
}
