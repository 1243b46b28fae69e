/*
 * Classifies an account as external or internal, with RESOLVING at zero as the default value.
 */
namespace xClientInterfaces
{
    public enum eRDAccountType
    {
        RESOLVING = 0,
        EXTERNAL = 1,
        INTERNAL = 2
    }
}
