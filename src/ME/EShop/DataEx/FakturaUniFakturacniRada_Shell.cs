/*
 * Wraps a FakturaUniFakturacniRada together with its FakturaUniFakturacniRadaObdobi children so
 * they can be change-checked and saved as one unit. Both constructors go through Init, which takes
 * an existing Rada or creates a new one on the data source, then builds a ShellObjectList tied to
 * Rada.Obdobi. HasChanged and UpdateSmart visit Rada first and the Obdobi list second, and
 * StoredValue rebuilds a shell around the stored entity.
 */
using System;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public class FakturaUniFakturacniRada_Shell : IHasChanged, IHasStoredValue<FakturaUniFakturacniRada_Shell>, IHasUpdateSmart, IHasCopyTo<FakturaUniFakturacniRada_Shell>, IHasClone<FakturaUniFakturacniRada_Shell>
    {
        public ME.EShop.Common.IDataManager DataSource { get; private set; }
        public FakturaUniFakturacniRada Rada { get; private set; }
        public ShellObjectList<FakturaUniFakturacniRadaObdobi> Obdobi { get; private set; }

        public FakturaUniFakturacniRada_Shell(FakturaUniFakturacniRada rada)
        {
            if (rada == null) throw new ArgumentNullException();
            // The shell takes the entity's own DataSource, so shell, entity and any new children
            // share one data manager.
            Init(rada, rada.DataSource);
        }
        public FakturaUniFakturacniRada_Shell(ME.EShop.Common.IDataManager dataSource)
        {
            if (dataSource == null) throw new ArgumentNullException();
            Init(null, dataSource);            
        }
        private void Init(FakturaUniFakturacniRada rada, ME.EShop.Common.IDataManager dataSource)
        {
            // This null check also covers the first constructor when the given entity has no
            // DataSource.
            DataSource = dataSource ?? throw new ArgumentNullException();
            if (rada != null) Rada = rada;
            else Rada = new FakturaUniFakturacniRada(dataSource);

            // The three delegates give the list its stored children, a factory for new children on
            // the shared DataSource, and a hook that sets FakturacniRada to this Rada; the first
            // lambda reads the Rada property each time it is called.
            Obdobi = new ShellObjectList<FakturaUniFakturacniRadaObdobi>(
                () => { return Rada.Obdobi; },
                () => { return new FakturaUniFakturacniRadaObdobi(DataSource); },
                a => { a.FakturacniRada = Rada; });
        }

        public bool HasChanged()
        {
            // Short-circuits, so Obdobi is only checked when Rada itself reports no change.
            if (Rada.HasChanged()) return true;
            else if (Obdobi.HasChanged()) return true;
            return false;
        }

        public FakturaUniFakturacniRada_Shell StoredValue()
        {
            FakturaUniFakturacniRada rada = Rada.StoredValue();
            // Returns null when the entity has no stored value; otherwise the new shell builds its
            // Obdobi list from the stored entity.
            if (rada != null) return new FakturaUniFakturacniRada_Shell(rada);
            else return null;
        }

        public void UpdateSmart()
        {
            Rada.UpdateSmart();
            Obdobi.UpdateSmart();
        }

        public FakturaUniFakturacniRada_Shell Clone()
        {
            throw new NotImplementedException();
        }

        public void CopyTo(FakturaUniFakturacniRada_Shell obj)
        {
            throw new NotImplementedException();
        }
    }
}
