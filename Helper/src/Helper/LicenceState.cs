/*
 * Licence activation state; NotActivated is declared first, so it is the type's default value.
 */
namespace Helper
{
    public enum LicenceState
    {
        NotActivated,
        Activated
    }
}
