/*
 * Carries two settable callbacks, each taking a Produkt, named for keeping its code or its name
 * unique.
 */
using FentaNex.FileFormat.JavaScript;
using FentaNex.Sys;
using ME.EShop.DataEx;
using ME.EShopCore.DataEx.Modules.EShop.Produkty.BO;
using System;

namespace FentaNex.BO
{
    public class ProduktSavingParams
    {
        public Action<Produkt> FunEnsureUniqueProduktCode { get; set; }
        public Action<Produkt> FunEnsureUniqueProduktNazev { get; set; }
    }
}
