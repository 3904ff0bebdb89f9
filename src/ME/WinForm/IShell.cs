/*
 * Identifies a shell by number and lets it refresh itself.
 */
namespace ME.WinForm;

public interface IShell
{
    int ID { get; }

    void UpdateSmart ();
}
