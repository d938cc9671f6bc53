/*
 * Holds two static string-to-integer dictionaries, which stay null until something assigns them.
 */
using System.Resources;
using System.Windows.Forms;

internal class StringSwitchTables
{
    internal static System.Collections.Generic.Dictionary<string,int> FirstTable;
    internal static System.Collections.Generic.Dictionary<string,int> SecondTable;
}
