/*
 * Holds the state pieces kept for a visitor: customer info, checkout data, a payment-module
 * record, a reservation shell and a few plain fields. The concrete-typed public properties store
 * the objects, and explicit interface members hand the same objects out as interface types. The
 * Ensure_ methods create a missing piece on first need. NonemptyObject reports which piece, if
 * any, holds data.
 */
using Alvivel.Interfaces.Cms.Main;
using Alvivel.Interfaces.Cms.VisitorStatus.Types;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using System.Collections.Generic;
using VS = Alvivel.Cms.VisitorStatus.Types;
using VSintf = Alvivel.Interfaces.Cms.VisitorStatus.Types;
using TAintf = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using Alvivel.Interfaces.Cms.ClassFactory;

namespace Alvivel.Cms.Main
{
    class VisitorStatus_Data : I_VisitorStatus_Data
    {
        #region members

        /// <summary>
        /// These explicit implementations return the stored concrete objects typed as interfaces.
        /// They stay null until set, or until created through the Ensure_ or Create_ methods.
        /// </summary>
        I_CustomerInfoEx_Data I_VisitorStatus_Data.CustomerInfoEx { get => this.CustomerInfoEx; }
        I_EshopCheckout_Data I_VisitorStatus_Data.EshopOrder_Data { get => EshopOrder_Data; }
        I_Module_GPWebPay_Data I_VisitorStatus_Data.Module_GPWebPay_Data { get => this.Module_GPWebPay_Data; }
        TAintf.I_CKRezervaceShell_Data I_VisitorStatus_Data.CKRezervaceShell_Data { get => this.CKRezervaceShell_Data; }

        /// <summary>
        /// Once the shell is cleared, NonemptyObject skips it.
        /// </summary>
        public void Nullify_CKRezervaceShell_Data() => this.CKRezervaceShell_Data = null;

        public VS.CustomerInfoEx_Data CustomerInfoEx { get; set; }
        public VS.EshopCheckout_Data EshopOrder_Data { get; set; }
        public VS.Module_GPWebPay_Data Module_GPWebPay_Data { get; set; }
        public TAintf.CKRezervaceShell_Data CKRezervaceShell_Data { get; set; }
        #endregion members

        #region non I interface methods
        /// <summary>
        /// When the object already exists it is returned, so repeated calls keep the same instance
        /// and its data. Only a null property gets a fresh empty object.
        /// </summary>
        public VSintf.I_CustomerInfoEx_Data Ensure_CustomerInfoEx_Data()
        {
            if (this.CustomerInfoEx == null)
                this.CustomerInfoEx = new VS.CustomerInfoEx_Data();
            return this.CustomerInfoEx;
        }

        public VSintf.I_EshopCheckout_Data Ensure_EshopCheckout_Data()
        {
            if (this.EshopOrder_Data == null)
                this.EshopOrder_Data = new VS.EshopCheckout_Data();
            return this.EshopOrder_Data;
        }
        public VSintf.I_Module_GPWebPay_Data Ensure_Module_GPWebPay_Data()
        {
            if (this.Module_GPWebPay_Data == null)
                this.Module_GPWebPay_Data = new VS.Module_GPWebPay_Data();
            return this.Module_GPWebPay_Data;
        }

        /// <summary>
        /// Every call replaces any previous shell with a new one built from the given parts, and
        /// returns it.
        /// </summary>
        public TAintf.I_CKRezervaceShell_Data Create_CKRezervaceShell_Data(TAintf.I_CKRezervace_Data RezervaceCK, TAintf.I_RezervaceShell_Data RezervaceShell, List<TAintf.I_CKRezervaceCestujiciShell_Data> ArrCestujici, List<TAintf.I_CKRezervaceDokument_Data> ArrDokumenty, List<TAintf.I_CKRezervaceOznameni_Data> ArrOznameni, TAintf.I_CKApartman_Data Apartman)
        {
            this.CKRezervaceShell_Data = new TAintf.CKRezervaceShell_Data
            {
                RezervaceCK = RezervaceCK,
                RezervaceShell = RezervaceShell,
                Dokumenty = ArrDokumenty,
                Cestujici = ArrCestujici,
                Oznameni = ArrOznameni,
                Apartman = Apartman
            };
            return this.CKRezervaceShell_Data;
        }
        #region Přetypování interface
        /// <summary>
        /// Downcasts from a type to one derived from it. A null source returns null instead of
        /// failing, while a non-null object of another type throws InvalidCastException.
        /// </summary>
        public static TGT SafeCast<SRC, TGT>(SRC src)
            where SRC : class
            where TGT : class, SRC
        {
            if (src == null)
                return null;
            return (TGT)src;
        }
        #endregion Přetypování interface
        #region TEST
        public int? UserID { get; set; }
        public string[] VisitorAkceFavorites { get; set; }
        public string CaptchaResult { get; set; }
        public string CaptchaQuery { get; set; }

        /// <summary>
        /// Names the first piece that holds data, or returns null when all checked pieces are
        /// empty. Sub-objects are asked first, in a fixed order, and their answer is passed on
        /// unchanged. Then UserID, a non-empty favorites array, CaptchaQuery and CaptchaResult are
        /// checked. For example, with no sub-objects and only CaptchaResult set, the result is
        /// "VisitorStatus_Data.CaptchaResult".
        /// </summary>
        public string NonemptyObject()
        {
            {
                // The null-conditional call yields null both when the piece is missing and when it
                // reports itself empty, so either case moves on to the next check.
                var result = this.CustomerInfoEx?.NonemptyObject();
                if (result != null)
                    return result;
            }
            {
                var result = this.EshopOrder_Data?.NonemptyObject();
                if (result != null)
                    return result;
            }
            {
                var result = this.CKRezervaceShell_Data?.NonemptyObject();
                if (result != null)
                    return result;
            }
            if (this.UserID.HasValue)
                return "VisitorStatus_Data.UserID";
            if (this.VisitorAkceFavorites != null && this.VisitorAkceFavorites.Length > 0)
                return "VisitorStatus_Data.VisitorAkceFavorites";
            if (this.CaptchaQuery != null)
                return "VisitorStatus_Data.CaptchaQuery";
            if (this.CaptchaResult != null)
                return "VisitorStatus_Data.CaptchaResult";
            return null;
        }
        #endregion TEST
        #endregion non I interface methods
    }
}
