/*
 * Plain data holder describing a parent–child link between two types by the column on each side.
 */
using System;

namespace ME.EShop.Common
{
    public class ForeignKey
    {
        public Type ParentType { get; set; }

        public Type KidType { get; set; }

        public string ParentColumnName { get; set; }

        public string KidColumnName { get; set; }
    }
}
