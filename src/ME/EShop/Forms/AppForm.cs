using System;
using System.Windows.Forms;
using FentaNex.Windows.Forms;

namespace ME.EShop.Forms
{
    /// <summary>
    /// Hlavní okno programu: horní menu (jedna položka na každou obsluhu HorniMenu), nástrojové
    /// lišty (Toolbars), kontextová menu editoru (ContextMenuManager) a prohlížeč stránek, nad
    /// kterým po otevření webu pracuje WebEngine. Chyby z obsluh menu zachytí TryFun.
    /// </summary>
    public partial class AppForm : Form
    {
        public AppForm()
        {
            InitializeComponent();
            VytvoritProhlizec();
            PripojitOvladani();
            UpdateMenu();
        }

        /// <summary>
        /// Vytvoří prohlížeč stránek v panelu okna (AppForm.Web.cs).
        /// </summary>
        partial void VytvoritProhlizec();

        /// <summary>
        /// Napojí položky menu, tlačítka lišt a kontextová menu na jejich obsluhy (AppForm.Menu.cs).
        /// </summary>
        partial void PripojitOvladani();

        /// <summary>
        /// Ukáže jen položky menu modulů, které otevřený web má (AppForm.Web.cs).
        /// </summary>
        partial void AktualizovatMenu();

        /// <summary>
        /// Okno je aktivní (má fokus); WebEngine podle toho zpracovává klávesy. Podle fokusu: Mono
        /// bez správce oken po zavření dialogu či menu Activated znovu nevyvolá.
        /// </summary>
        public bool IsActivated => ContainsFocus;

        public bool IsToolbarBoldChecked
        {
            get { return this.toolbox_Bold.Checked; }
        }

        public void UpdateMenu()
        {
            AktualizovatMenu();
        }

        /// <summary>
        /// Spustí akci; výjimku ukáže uživateli, ExceptionCloseApplication zavře program.
        /// </summary>
        public void TryFun(Action action)
        {
            try
            {
                action();
            }
            catch (ExceptionCloseApplication)
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Msg.Error(ex);
            }
        }

        public void TryFunWait(Action action)
        {
            using (new CursorWait(this))
            {
                TryFun(action);
            }
        }
    }
}
