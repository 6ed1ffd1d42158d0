/*
 * Left, right and center alignment choices, numbered zero to two.
 */
namespace ZalbeVex
{
    public enum DevAlign
    {
        Left = 0,
        Right = 1,
        Center = 2,
    }
}
