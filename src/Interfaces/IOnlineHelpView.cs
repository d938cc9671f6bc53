using System.Windows.Forms;

namespace LANNOLOR.Amelia.SharedComponents.Interfaces
{
    /// <summary>
    ///     Defines an HTML viewer to show documentation of the MIKE URBAN online.
    /// </summary>
    public interface IOnlineHelpView
    {
        /// <summary>
        ///     Shows the online help view from an HTML file.
        /// </summary>
        /// <param name="helpSource">The file name or a partial URL to be displayed in the TWebBrowser.</param>
        /// <param name="helpTopic">Anchor Name in the HTML document specified by <b>helpSource</b>. May be null if no anchor is targetted.</param>
        /// <returns><b>true</b> if everything went fine, otherwise <b>false</b>.</returns>
        bool ShowOnlineHelpView(string helpSource, string helpTopic = null);
    }


}
