/*
 * Pairs two nullable integer IDs with a string-returning NonemptyObject method.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_DataDoplnek_Data
{
    int? SkupinaDoplnku_ID { get; set; }
    int? Produkt_ID { get; set; }
    string NonemptyObject();
}
