using System;

namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// Event data of the help system delegates in HtmlHelpSystem.cs
    /// </summary>
    public class TocEventArgs : EventArgs
    {
    }

    public class IndexEventArgs : EventArgs
    {
    }

    public class TopicsFoundEventArgs : EventArgs
    {
    }

    public class SearchEventArgs : EventArgs
    {
    }

    public class HitEventArgs : EventArgs
    {
    }
}
