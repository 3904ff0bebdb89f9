/*
 * Joins the Hours and Minutes components with ':', so whole days are left out.
 */
using System;

namespace FentaNex.Sys {
  public static class TimeSpan_Extensions {
    public static String ToTimeString_HHMM(this TimeSpan timeSpan) => timeSpan.Hours.FZL(2) + ":" + timeSpan.Minutes.FZL(2);
  }
}
