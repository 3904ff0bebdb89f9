/*
 * Exposes two sub-objects through get-only properties, so callers can edit their fields but cannot
 * replace them here.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

public interface I_TravelAgency_Data
{
    I_CKRezervace_Data ReservationCK { get; }
    I_TravelAgencyReservationShell_Data ReservationShell { get; }
}
