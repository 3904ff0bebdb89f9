/*
 * Gives the common manager base a settable Status and releases it on Dispose; Status is then set
 * to null, so calling Dispose twice disposes it only once.
 */
using ME.EShop;
using FentaNex;
using ME.EShop.Data;
using FentaNex.Sys;
using System.Runtime.CompilerServices;
using FentaNex.Data.RemoteSql;
using System.Security.Cryptography;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    public abstract class DataManagerBase : Common.DataManagerBase
    {
        #region IDataManager Members


        public override Status Status { get; set; }


        #endregion

        public override void Dispose()
        {
            if ( Status != null )
            {
                Status.Dispose();
                Status = null;
            }
        }
    }
}
