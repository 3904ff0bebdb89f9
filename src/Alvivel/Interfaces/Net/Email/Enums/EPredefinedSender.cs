namespace Alvivel.Interfaces.Net.Email.Enums
{
    /// <summary>
    /// Names of fixed sender accounts; the enum values are sequential from zero, so inserting or
    /// reordering members changes the numbers of all later members.
    /// </summary>
    public enum EPredefinedSender
    {
        MultiAutomat_CalnoLia,
        Eshopy_CalnoLia,
        Sender_CalnoLia,
        Automat1_CalnoLia,
        Automat2_CalnoLia,
        Automat3_CalnoLia,
        Automat4_CalnoLia,
        Automat5_CalnoLia,
        Automat6_CalnoLia,
        Automat7_CalnoLia,
        Automat8_CalnoLia,
        Automat9_CalnoLia,
        Automat10_CalnoLia,
        Automat11_CalnoLia,
        Automat12_CalnoLia,
        Automat13_CalnoLia,
        Automat14_CalnoLia,
        Automat15_CalnoLia,
        Automat16_CalnoLia,
        Automat17_CalnoLia,
        Automat18_CalnoLia,
        Automat19_CalnoLia,
        Automat20_CalnoLia,
        ZpravaZVasehoWebu_CalnoLia,
        ZpravaZWebu_CalnoLia,

        // Names under which the shop program reads the predefined accounts above: its fallback
        // for shop mail when the shop has no SMTP account of its own is the e-shop account, its
        // own reports go from the general sender.
        Depot = Eshopy_CalnoLia,
        evmeMFServices = Eshopy_CalnoLia,
        evmeDefault = Sender_CalnoLia,
    }
}
