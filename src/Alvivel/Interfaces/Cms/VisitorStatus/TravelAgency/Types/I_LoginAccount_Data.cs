/*
 * Holds Name, Pass1, Pass2, a PasswordHash byte array and a nullable DatumVzniku. The type
 * declares no method that relates the password strings to the hash.
 */
using System;

namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types
{
    public interface I_LoginAccount_Data
    {
        string        Pass1          { get; set; }                    
        string        Pass2          { get; set; }                    
        string        Name           { get; set; } 
        byte[]        PasswordHash   { get; set; }
        DateTime?     DatumVzniku    { get; set; }
        
    }
}
