/*
 * Declares an empty class with no members in this namespace.
 */
namespace TorvaTor.Elvero.Constants
{
    public class MasterChefProperties
    {
    }
}
