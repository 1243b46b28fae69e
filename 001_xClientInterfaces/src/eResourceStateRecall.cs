/*
 * Gives a resource's recall state, with NONE at zero as the default, then RECALLING and RECALLED.
 */
namespace xClientInterfaces
{
    public enum eResourceStateRecall
    {
        NONE = 0,
        RECALLING = 1,
        RECALLED = 2,
    }
}
