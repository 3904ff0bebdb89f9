/*
 * Converts an EVlastnostVerzeNo value to its integer, and lists V1 to V5 in order as a new array
 * on each call.
 */
using System;
using ME.EShop.DataEx;

namespace ME
{
    public static class EVlastnostiVerzeNo_Extensions
    {
        public static Int32 Int(this EShop.DataEx.EVlastnostVerzeNo no) { return (Int32)no; }
        public static EVlastnostVerzeNo[] All()
        {
            return new[] { EVlastnostVerzeNo.V1, EVlastnostVerzeNo.V2, EVlastnostVerzeNo.V3, EVlastnostVerzeNo.V4, EVlastnostVerzeNo.V5 };
        }
    }


}
