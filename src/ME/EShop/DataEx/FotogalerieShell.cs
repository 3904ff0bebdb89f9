/*
 * Wraps a photo gallery record (Fotogalerie) with its per-language records, held in a dictionary
 * keyed by language ID. Language-aware properties read and write the record for the language in
 * DataSource.Status, and fall back to the base record when that language has none. HasChanged and
 * UpdateSmart compare this working dictionary with the language records stored on the gallery.
 * Saving writes the gallery and each held language record, then deletes stored records whose
 * language is no longer held. Insert and Update both go through UpdateSmart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Sys;
using Class = ME.EShop.DataEx.FotogalerieShell;
using ClassInner = ME.EShop.DataEx.Fotogalerie;
using ME.WinForm;
using ME.EShop.Common;
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.Html;
using FentaNex.Text;

namespace ME.EShop.DataEx
{
   public partial class FotogalerieShell : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete,
      IShell, IHasChanged, IHasStoredValue<Class>, IHasUpdateSmart, IDisposable, ILangObjectEdit, ILangObject, IHasIDataManager, IHasLanguage, IHasNazev
   {
      public bool NoDefaultLanguageVersion { get => this.Fotogalerie.NoDefaultLanguageVersion; }
      public Language Language { get => this.DataSource.Status.CurrentLanguage; }
      /// <summary>
      /// The shell itself is the master version, and SlaveLangSpec lists the language records it
      /// holds.
      /// </summary>
      public ILangObject MasterLangVersion { get => this; }
      public ILangObject[] SlaveLangSpec { get => this.DictLangSpec.Values.ToArray(); }
      public ILangObject CreateLanguageVersionAndInsert(Language lang, bool bNastavHodnoty) => CreateLanguageVersionEx(lang, bNastavHodnoty);

      public string Nazev { get => this.Fotogalerie.Nazev; set => this.Fotogalerie.Nazev = value; }

      public FotogalerieLangSpec CreateLanguageVersionEx(Language lang, bool bNastavHodnoty)
      {
         var langSpec = FotogalerieLangSpec.Create(this.Fotogalerie, lang, bNastavHodnoty);
         // Stored under the language ID, in place of any record already held for that language.
         this.DictLangSpec[lang.ID] = langSpec;
         return langSpec;
      }

      public IDataManager DataSource { get; }
      public ClassInner Fotogalerie { get; private set; }

      public ClassInner Parent
      {
         get { return this.Fotogalerie.Parent; }
         set { this.Fotogalerie.Parent = value; }
      }

      public ClassInner[] Kids
      {
         get { return this.Fotogalerie.Kids; }
      }

      public FotogalerieObrazek[] Obrazky
      {
         get { return this.Fotogalerie.Obrazky; }
      }

      /// <summary>
      /// NazevLang, PopisLang and GetNazev treat a null result here as no record and use the base
      /// Fotogalerie fields instead.
      /// </summary>
      public FotogalerieLangSpec CurrentLangSpec
      {
         get { return this.DictLangSpec[this.CurrentLanguage.ID]; }
      }

      public ClassInner[] CanUseAsParent
      {
         get { return this.Fotogalerie.CanUseAsParent; }
      }

      public ImageOriginal UvodniObrazek
      {
         get { return this.Fotogalerie.UvodniObrazek; }
         set { this.Fotogalerie.UvodniObrazek = value; }
      }

      public string NazevLang
      {
         get { return this.CurrentLangSpec?.Nazev ?? this.Fotogalerie.Nazev; }
         set
         {
            // na exp hodne cekuje
            var langSpec = this.CurrentLangSpec;
            if (langSpec != null)
               langSpec.Nazev = value;
            else
               this.Fotogalerie.Nazev = value;
         }
      }

      public string PopisLang
      {
         get { return this.CurrentLangSpec?.Popis ?? this.Fotogalerie.Popis; }
         set
         {
            // na exp hodne cekuje
            var langSpec = this.CurrentLangSpec;
            if (langSpec != null)
               langSpec.Popis = value;
            else
               this.Fotogalerie.Popis = value;
         }
      }

      Language CurrentLanguage
      {
         get => this.DataSource.Status.CurrentLanguage;
      }

      /// <summary>
      /// Working set of language records, loaded from the gallery's stored ones; it can differ from
      /// storage until UpdateSmart runs.
      /// </summary>
      SafeDictionary<int, FotogalerieLangSpec> DictLangSpec { get; } = new SafeDictionary<int, FotogalerieLangSpec>();

      public FotogalerieShell(ClassInner fotogalerie) : this(fotogalerie.DataSource, fotogalerie.ID) { }

      public FotogalerieShell(IDataManager dataSource, int nFotogalerieID)
      {
         this.DataSource = dataSource;
         this.Fotogalerie = this.DataSource.SelectByID<ClassInner>(nFotogalerieID);
         // An unknown ID gives a new, unsaved gallery, so Fotogalerie is set after construction.
         if (this.Fotogalerie == null)
            this.Fotogalerie = new ClassInner(dataSource);

         this.DictLangSpec = this.Fotogalerie.LangSpecs.ToSafeDictionary(a => a.LanguageID);
      }

      public Class StoredValue()
      {
         // Reloads the gallery by ID from DataSource, which gives its stored state and its stored
         // language records.
         return new Class(this.Fotogalerie);
      }

      public void RemoveLanguageVersion(Language lang)
      {
         // Only removes the record from the working set; the stored record is deleted on the next
         // UpdateSmart.
         this.DictLangSpec.Remove(lang.ID);
      }

      public void NormalizeKids()
      {
         this.Fotogalerie.NormalizeKids();
      }

      public bool HasChanged()
      {
         if (this.Fotogalerie.HasChanged())
            return true;
         if (this.DictLangSpec.Values.Any(a => a.HasChanged()))
            return true;

         // A language added or removed since loading counts as a change even when no record was
         // edited.
         var dictLangSpecOrig = this.Fotogalerie.LangSpecs.ToSafeDictionary(a => a.LanguageID);
         if (!this.DictLangSpec.AllKeysEqual(dictLangSpecOrig)) // pokud jsou stejného klíče
            return true;

         return false;
      }

      public void UpdateSmart()
      {
         // The gallery is saved before its language records.
         this.Fotogalerie.UpdateSmart();
         this.DictLangSpec.Values.ForEach(a =>
         {
            a.UpdateSmart();
         });


         var dictLangSpecOrig = this.Fotogalerie.LangSpecs.ToSafeDictionary(a => a.LanguageID);
         // Stored records minus the working set leaves the versions dropped through
         // RemoveLanguageVersion, and these are deleted from storage.
         var diff = dictLangSpecOrig - this.DictLangSpec;
         diff.Values.ForEach(a =>
         {
            a.DeleteSmart();
         });
      }



      public void Insert()
      {
         this.UpdateSmart();
      }

      public void Update()
      {
         this.UpdateSmart();
      }

      public void Delete()
      {
         // Afterwards Fotogalerie is null, so members that read through it fail with a
         // NullReferenceException.
         this.Fotogalerie?.DeleteSmart();
         this.Fotogalerie = null;

         this.DictLangSpec.Clear();
      }

      public IDataObjectBase CloneX()
      {
         System.Diagnostics.Debug.Assert(false, "Unimplemented");
         return null;
      }

      public string NazevDoComba
      {
         get
         {
            return this.Fotogalerie.NazevDoComba;
         }
      }

      public int ID
      {
         get
         {
            return this.Fotogalerie.ID;
         }
         set
         {
            // protoze na exportu to vola podle typu! - takž beznej setter to nemuže bejt

         }
      }

      public FotogalerieLangSpec GetLangSpec(Language lang)
      {
         return this.DictLangSpec[lang.ID];
      }

      Class IHasStoredValue<Class>.StoredValue()
      {
         // Explicit interface form that builds the same reloaded shell as the public StoredValue.
         return new Class(this.Fotogalerie);
      }


      #region IDisposable Support
      protected virtual void Dispose(bool disposing)
      {
         // Later calls do nothing because disposedValue is set on the first call.
         if (!this.disposedValue)
         {
            if (disposing)
            {
               this.DictLangSpec.Clear();
            }

            this.disposedValue = true;
         }
      }

      private bool disposedValue = false; // Zjištění nadměrných volání

      public void Dispose()
      {
         // Neměňte tento kód. Zadejte kód pro vyčištění v metodě Dispose(bool disposing) výše.
         this.Dispose(true);
      }
      #endregion
      public string GetNazev(Language lang)
      {
         return this.GetLangSpec(lang)?.Nazev ?? this.Fotogalerie.Nazev;
      }
   }
}
