/*
 * Declares shared enums and event delegate types for a help system: combinable dump flags,
 * information-type modes, index link kinds, dump compression levels and internal help file kinds.
 * Each delegate takes a sender and an event-argument object of its own type.
 */
#region Namespace imports

using System;
using System.Resources;
using System.Windows.Forms;

#endregion

#region Namespace

namespace LANNOLOR.Amelia.SharedComponents
{
    #region Enums, delegate definitions
    /// <summary>
    /// hidden
    /// </summary>
    [FlagsAttribute()]
    public enum DumpingFlags
    {
        /// <summary>
        /// Each value is its own bit, so flags combine with bitwise OR; for example, DumpTextTOC |
        /// DumpStrings gives 0x0011.
        /// </summary>
        DumpTextTOC		= 0x0001,
        DumpBinaryTOC	= 0x0002,
        DumpTextIndex	= 0x0004,
        DumpBinaryIndex	= 0x0008,
        DumpStrings		= 0x0010,
        DumpUrlStr		= 0x0020,
        DumpUrlTbl		= 0x0040,
        DumpTopics		= 0x0080,
        DumpFullText	= 0x0100,
    };
    public enum InformationTypeMode
    {
        Inclusive,
        Exclusive,
        Hidden
    }
    public enum IndexType
    {
        KeywordLinks,
        AssiciativeLinks
    }
    public enum DumpCompression
    {
        None,
        Minimum,
        Medium,
        Maximum
    }
    internal enum HtmlHelpFileType
    {
        CHM,
        CHI,
        CHQ,
        CHW
    }
    #endregion

    /// <summary>
    /// Each handler receives the raising object and the event-argument type for that event.
    /// </summary>
    public delegate void TocSelectedEventHandler(object sender, TocEventArgs e);
    public delegate void IndexSelectedEventHandler(object sender, IndexEventArgs e);
    public delegate void TopicsFoundEventHandler(object sender, TopicsFoundEventArgs e);
    public delegate void FTSearchEventHandler(object sender, SearchEventArgs e);
    public delegate void HitSelectedEventHandler(object sender, HitEventArgs e);
}
#endregion
