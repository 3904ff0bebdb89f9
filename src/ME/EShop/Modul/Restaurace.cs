/*
 * Holds a data manager for the restaurant module; CreateDB returns at once when that module is off
 * and otherwise does nothing further.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Ut;

namespace ME.EShop.Modul
{
  public class Restaurace
  {
    IDataManager DataSource { get; }

    public Restaurace(IDataManager dataSource)
    {
      this.DataSource = dataSource;
    }
    public void CreateDB()
    {
      if (!DataEx.Modules.GetModule(DataSource).MaModulRestaurace)
        return;
    }
    public void CreateTableRestauraceMenu()
    {
    }
  };
}
