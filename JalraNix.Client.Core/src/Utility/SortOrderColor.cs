/*
 * Four colour names, numbered 0 to 3 in declaration order.
 */
namespace JalraNix.Client.Core.Utility
{
    public enum SortOrderColor
    {
        Pink,
        Orange,
        Red,
        Olive
    }
}
