/*
 * Declares two data modes, text-based and binary, and nothing more.
 */
namespace LANNOLOR.Amelia.SharedComponents
{
    public enum DataMode
    {
        TextBased,
        Binary,
    }
}
