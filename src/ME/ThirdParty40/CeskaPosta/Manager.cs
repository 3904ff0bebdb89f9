/*
 * Declares an empty Manager class in the CeskaPosta namespace.
 */
using FentaNex.Collections.Generic;
using System.Windows.Forms;

namespace ME.ThirdParty40.CeskaPosta
{
    public class Manager
    {
    }
}
