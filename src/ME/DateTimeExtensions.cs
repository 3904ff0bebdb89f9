using System;

namespace ME
{
    /// <summary>
    /// An unset DateTime field equals DateTime.MinValue, so this replaces it with today's date
    /// before it is shown or used.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Vráti dnešní datím v případě, že je datum DateTime.MinValue, jinak se vrací datum daného date prametru.
        /// Používá se v případě, kdy není žádoucí enormní datum DateTime.MinValue a raději se v takovém případě vrací dnešní datum.
        /// </summary>
        /// <param name="dateTime">Daný datum</param>
        /// <returns>Vrací DateTime.Today nebo dateTime parametr</returns>
        public static DateTime GetDateOrTodayIfDefault(this DateTime dateTime) => (dateTime == DateTime.MinValue) ? DateTime.Today : dateTime;
    }
}
