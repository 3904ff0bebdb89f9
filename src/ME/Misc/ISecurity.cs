/*
 * Supplies credentials and login state. LoginIfNecessary reports whether a login is in effect.
 */
namespace ME.Misc;

public interface ISecurity
{
    string UserName { get; }

    string Password { get; }

    bool IsLoggedIn { get; }

    bool LoginIfNecessary ();
}
