using System;

namespace FentaNex.Sys
{
    /// <summary>
    /// Implementovat v classes, která obsahuje 1 a více NULL promenných které by patřily do Dapper RECORDu
    /// V implementaci pak testovat jaké promenné nejsou naplnené a vyhodit exception.
    /// public void CheckNull(){
    /// Zmena 02.2018: časy mohou být NUL, a on pak +- udělá nějaký default.
    /// Promenné s DateTime(0) nejsou NULL. A v DB budou uloženy jako NULL
    /// }
    /// </summary>
    public interface ICheckNull
    {
        /// <summary>
        /// Throws when a field that the record must have is not filled in.
        /// </summary>
        void CheckNull();
    } // End Interface ICheckNull


    public interface ICheckCanDelete
    {
        /// <summary>
        /// Throws when the object may not be deleted.
        /// </summary>
        void CheckCanDelete();
    } // End Interface ICheckCanDelete


    /// <summary>
    /// Typed clone that returns T with no cast.
    /// </summary>
    public interface ICloneable<T>
    {
        T Clone();
    } // End Interface ICloneable


    /// <summary>
    /// Funkce poskytované dopravcem pro napojení na Eshop
    /// </summary>
    public interface IDopravce
    {
        /// <summary>
        /// Detail výdejního místa podle ID do DB
        /// </summary>
        /// <param name="nID"></param>
        IDopravceVydejna GetVydejnaByID(int nID);

        /// <summary>
        /// Země ve kterých je výdejní sít dopravce podle ISO kódů
        /// </summary>
        /// <param name="CountryCode"></param>
        IDopravceVydejna[] GetVydejnyByCountryCode(string CountryCode);
    } // End Interface IDopravce 

    /// <summary>
    /// Informace o výdejnímmístě dopravce pro zobrazení v e-shopu při výběru aJEHO uložení do DB e-shopu.
    /// </summary>
    public interface IDopravceVydejna
    {
        /// <summary>
        /// Key of the pickup point as stored in the shop database and passed to GetVydejnaByID.
        /// </summary>
        int ID { get; }
        string NazevKratky { get; }
        string Nazev { get; }
        string Ulice { get; }
        string Obec { get; }
        string PSC { get; }
        /// <summary>
        /// Address lines ready for display, alongside the separate address fields.
        /// </summary>
        string[] AdresaRadky { get; }

        /// <summary>
        /// Coordinates are decimal, so stored values keep their exact digits.
        /// </summary>
        decimal Longitude { get; }
        decimal Latitude { get; }
    } // End Interface IDopravceVydejna 


    /// <summary>
    /// Invoice values are given as ready-made text, so formatting belongs to the implementation and
    /// not to the invoice layout.
    /// </summary>
    public interface IFaktura
    {
        string TypFaktury { get; }
        string TypFaktury2 { get; }
        string VariabilniSymbol { get; }
        string KonstantniSymbol { get; }
        string DatumVystaveni_Text { get; }
        string DatumSplatnosti_Text { get; }
        string DatumPlneni_Text { get; }
        string TotalBezDPH_Text { get; }
        string TotalSDPH_Text { get; }
        string ZaplacenaZaloha_Text { get; }
        string KUhrade_Text { get; }
        string DatumSplatnostiLabel { get; }
        string CastkaKUhradeLabel { get; }

        IFakturaDodavatel Dodavatel { get; }
        IFakturaOdberatel Odberatel { get; }
        /// <summary>
        /// Line items; DanovePolozky holds per-rate tax lines for the summary.
        /// </summary>
        IFakturaPolozka[] Polozky { get; }
        IFakturaDanovaPolozka[] DanovePolozky { get; }
    } // End Interface IFaktura 

    public interface IFakturaDanovaPolozka
    {
        string Nazev { get; }
        string Castka_Text { get; }
    } // End Interface IFakturaDanovaPolozka 

    public interface IFakturaDodavatel
    {
        string Adresa1 { get; }
        string Adresa2 { get; }
        string Adresa3 { get; }
        string Adresa4 { get; }
        string ICO { get; }
        string DIC { get; }
        string Telefon { get; }
        string Email { get; }
        string ObchodniRejstrik { get; }
        string Ucet { get; }
        string IBAN { get; }
        string SWIFT { get; }
    } // End Interface IFakturaDodavatel 

    public interface IFakturaOdberatel
    {
        string Adresa1 { get; }
        string Adresa2 { get; }
        string Adresa3 { get; }
        string Adresa4 { get; }
        string ICO { get; }
        string DIC { get; }
    } // End Interface IFakturaOdberatel 

    public interface IFakturaPolozka
    {
        string Nazev { get; }
        string CenaJednotkova_Text { get; }
        string Mnozstvi_Text { get; }
        string CenaBezDPH_Text { get; }
        string SazbaDPH_Text { get; }
        string CenaSDPH_Text { get; }
    } // End Interface IFakturaPolozka 

    /// <summary>
    /// Attaches this object to the given parent of type P.
    /// </summary>
    public interface IHasAddToParent<P>
    {
        void AddToParent(P parent);
    } // End Interface IHasAddToParent


    public interface IHasChanged
    {
        bool HasChanged();
    } // End Interface IHasChanged 


    public interface IHasClone<T>
    {
        T Clone();
    } // End Interface IHasClone

    public interface IHasCopyTo<T>
    {
        void CopyTo(T obj);
    } // End Interface IHasCopyTo 


    public interface IHasDelete
    {
        void Delete();
    } // End Interface IHasDelete 


    public interface IHasDeleteBase
    {
        void DeleteBase();
    } // End Interface IHasDeleteBase 


    public interface IHasDeleteSmart
    {
        void DeleteSmart();
    } // End Interface IHasDeleteSmart 


    public interface IHasDuplicate<T>
    {
        T Duplicate();
    } // End Interface IHasDuplicate 
    
    
    /// <summary>
    /// T is not used by the member; cleanup runs on the object after it is duplicated.
    /// </summary>
    public interface IHasDuplicatingCleanup<T>
    {
        void DuplicatingCleanup();
    } // End Interface IHasDuplicatingCleanup 


    public interface IHasID
    {
        /// <summary>
        /// Settable so the key can be assigned after an insert.
        /// </summary>
        int ID { get; set; }
    } // End Interface IHasID 


    public interface IHasInsert
    {
        void Insert();
    } // End Interface IHasInsert 


    public interface IHasInsertBase
    {
        void InsertBase();
    } // End Interface IHasInsertBase 


    public interface IHasJoinedMasterID
    {
        int JoinedMasterID { get; set; }
    } // End Interface IHasJoinedMasterID 


    public interface IHasJoinedMaster<Master>
    {
        Master JoinedMaster { get; set; }
    } // End Interface IHas JoinedMaster


    public interface IHasJoinedTarget<Target>
    {
        Target JoinedTarget { get; set; }
    } // End Interface IHasJoinedTarget 


    public interface IHasMetaDescription
    {
        string MetaDescription { get; set; }
    } // End Interface IHasMetaDescription 


    public interface IHasNazev
    {
        string Nazev { get; set; }
    } // End Interface IHasNazev


    /// <summary>
    /// The type parameter must be the implementing type, so Parent has the same type as the child,
    /// as in a tree.
    /// </summary>
    public interface IHasParent<T> where T : class, IHasParent<T>
    {
        T Parent { get; }
    } // End Interface IHasParent 
    

    /// <summary>
    /// The same rule for the child, with a parent of a different class type.
    /// </summary>
    public interface IHasParent<TYP, PARENT>
         where TYP : class, IHasParent<TYP, PARENT>
         where PARENT : class
    {
        PARENT Parent { get; }
    } // End Interface IHasParent 

    
    public interface IHasPoradi
    {
        /// <summary>
        /// Display or sort position of the item.
        /// </summary>
        int Poradi { get; set; }
    } // End Interface IHasPoradi 


    public interface IHasReadFrom<SOURCE>
    {
        void ReadFrom(SOURCE src);
    } // End Interface IHasReadFrom 


    public interface IHasSequenceNo
    {
        /// <summary>
        /// 0, 1, 2, 3 ..., protože kolekce je normálně 0-based.
        /// </summary>
        int SequenceNo { get; }
    } // End Interface IHasSequenceNo 


    /// <summary>
    /// Returns the value in the form in which it is stored.
    /// </summary>
    public interface IHasStoredValue<T> 
    {
        T StoredValue();
    } // End Interface IHasStoredValue 


    public interface IHasUpdate
    {
        void Update();
    } // End Interface IHasUpdate 


    public interface IHasUpdateBase
    {
        void UpdateBase();
    } // End Interface IHasUpdateBase 


    public interface IHasUpdateSmart
    {
        void UpdateSmart();
    } // End Interface IHasUpdateSmart 


    /// <summary>
    /// Fills this object from the given source.
    /// </summary>
    public interface ILoadFrom<TMaster>
    {
        void LoadFrom(TMaster source);
    } // End Interface ILoadFrom 


    /// <summary>
    /// Jak v Webu, tak v Desktop appce
    /// </summary>
    public interface ISave
    {
        void Save();
    } // End Interface ISave 


    public interface ISmtpAccount
    {
        string Address { get; }
        /// <summary>
        /// Host and Port give the mail server; EnableSSL turns on an encrypted connection.
        /// </summary>
        string Host { get; }
        bool EnableSSL { get; }
        int Port { get; }

        /// <summary>
        /// Login name and password used to sign in to the SMTP server.
        /// </summary>
        string Name { get; }
        string Password { get; }
    }

} // End Namespace FentaNex.Sys 
