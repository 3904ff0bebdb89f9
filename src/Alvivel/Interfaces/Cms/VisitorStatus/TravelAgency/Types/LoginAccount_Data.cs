/*
 * Holds Pass1, Pass2, Name, a PasswordHash byte array and a nullable DatumVzniku as plain
 * properties. Nothing here compares them or derives one from another.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public class LoginAccount_Data : I_LoginAccount_Data
    {
        #region Property

        public string Pass1 { get; set; }
        public string Pass2 { get; set; }
        public string Name { get; set; }
        public byte[] PasswordHash { get; set; }
        public DateTime? DatumVzniku { get; set; }

        #endregion
    }
}
