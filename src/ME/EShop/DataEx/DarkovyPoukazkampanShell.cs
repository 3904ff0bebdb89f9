/*
 * Wraps a gift-voucher campaign together with a ShellObjectList of its items, so change detection
 * and saving cover both. A missing campaign is replaced with a new one. StoredValue wraps the
 * campaign's stored state in a new shell, or returns null when there is none.
 */
using System;
using ME.EShop.Common;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public class DarkovyPoukazKampanShell
        : IHasChanged
        , IHasStoredValue<DarkovyPoukazKampanShell>
        , IHasUpdateSmart
        , IHasCopyTo<DarkovyPoukazKampanShell>
    {


        public IDataManager DataSource { get; private set; }

        public DarkovyPoukazKampan Kampan { get; private set; }
        public ShellObjectList<DarkovyPoukazKampanPolozka> Polozky { get; private set; }


        public DarkovyPoukazKampanShell(DarkovyPoukazKampan kampan)
        {
            if (kampan == null)
                throw new ArgumentNullException();

            Init(kampan, kampan.DataSource);
        }
        public DarkovyPoukazKampanShell(IDataManager dataSource)
        {
            if (dataSource == null)
                throw new ArgumentNullException();

            Init(null, dataSource);
        }
        void Init(DarkovyPoukazKampan kampan, IDataManager dataSource)
        {
            // The second check guards direct calls to Init; both constructors already reject null.
            DataSource = dataSource ?? throw new ArgumentNullException();
            if (kampan != null)
                Kampan = kampan;
            else
                Kampan = new DarkovyPoukazKampan(dataSource);

            // Each time, the list reads the items from the current Kampan. It builds new items
            // from the data source, and the last callback points each item at this campaign.
            Polozky = new ShellObjectList<DarkovyPoukazKampanPolozka>(
                    () => Kampan.Polozky
                    , () => new DarkovyPoukazKampanPolozka(DataSource)
                    , a => a.DarkovyPoukazKampan = Kampan
                );
        }

        public bool HasChanged()
        {
            if (Kampan.HasChanged()) return true;
            if (Polozky.HasChanged()) return true;

            return false;
        }

        public DarkovyPoukazKampanShell StoredValue()
        {
            var kampanStored = Kampan.StoredValue();
            // Returns null when the campaign has no stored state, for example one that was never
            // saved.
            if (kampanStored != null)
                return new DarkovyPoukazKampanShell(kampanStored);
            else
                return null;
        }

        public void UpdateSmart()
        {
            // The campaign is saved before its items, which point at it through the callback set
            // in Init.
            Kampan.UpdateSmart();
            Polozky.UpdateSmart();
        }

        public void CopyTo(DarkovyPoukazKampanShell obj)
        {
            throw new NotImplementedException();
        }
    }
}
