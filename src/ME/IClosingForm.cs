using System.Windows.Forms;

namespace ME
{
    /// <summary>
    /// Používá se k tomu, aby formulář po zavření mohl zavolat metody ve zpětném formuláři pro obnovení jeho dat.
    /// </summary>
    public interface IClosingForm
    {
        /// <summary>
        /// Nastavte tuto hodnotu v okamžiku vytvoření nového formuláře (tj. když formulář se chystáte volat).
        /// </summary>
        IClosingForm _caller { get; set; }
    }
}
