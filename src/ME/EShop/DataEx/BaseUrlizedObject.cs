/*
 * Intermediate base for data objects that carry a URL and a name; it adds only these two abstract
 * properties and passes the data manager through to BaseDataObjectEx.
 */
using System;

using FentaNex.Collections.Generic;
using FentaNex.Data.RemoteSql;
using FentaNex.Data.Sql;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Net;
using FentaNex.Sys;
using ME.WinForm;

using ME.EShop;
using ME.EShop.Data;
using System.Data.SqlClient;

namespace ME.EShop.DataEx
{
    [Serializable]
    public abstract class BaseUrlizedObject< T > : BaseDataObjectEx< T > where T : BaseUrlizedObject< T >, new( )
    {
        public BaseUrlizedObject( ME.EShop.Common.IDataManager dataSource ) : base( dataSource ) { }

        protected BaseUrlizedObject() { }

        public abstract Url Url { get; set; }

        public abstract string Nazev { get; set; }

    }



}
