/*
 * Declares a single accessor that returns a CenovaDanovaPolozka.
 */
namespace ME.EShop.Data
{
    public interface ICenovaDanovaPolozka
    {
		CenovaDanovaPolozka GetCenovaDanovaPolozka();
    }
}
