using System;

namespace LANNOLOR.Amelia.SharedComponents.Interfaces
{
    /// <summary>
    /// Used to provide context help.
    /// 
    /// This interface needs to be implemented by the plugins that expose links to the help documentation. 
    /// This object is used to provide the context links to show the HTML documents.
    /// </summary>
    public interface IContextHelp
    {
        /// <summary>
        /// String used to address the topic/page in the Help System
        /// </summary>
        string ContextHelpID { get; }
    }
}
