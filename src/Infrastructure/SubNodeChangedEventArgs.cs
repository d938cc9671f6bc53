using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Change applied to the sub nodes of a list back node
    /// </summary>
    public enum ListNodeChangedAction
    {
        Insert,
        Append,
        Delete,
        MoveUp,
        MoveDown,
        Rename,
        MoveToTop,
        MoveToBottom,
        ChangePosition
    }

    /// <summary>
    /// Reports a change made to the sub nodes of a list back node
    /// </summary>
    public class SubNodeChangedEventArgs : EventArgs
    {
        public SubNodeChangedEventArgs(List<IBackNode> nodes, ListNodeChangedAction action, int index, object[] extInfo)
        {
            Nodes = nodes;
            Action = action;
            Index = index;
            ExtInfo = extInfo;
        }

        public List<IBackNode> Nodes { get; }

        public ListNodeChangedAction Action { get; }

        public int Index { get; }

        public object[] ExtInfo { get; }
    }

    /// <summary>
    /// Reports a change about to be made to the sub nodes of a list back node; setting Cancel stops it
    /// </summary>
    public class SubNodeChangingCancelEventArgs : CancelEventArgs
    {
        public SubNodeChangingCancelEventArgs(List<IBackNode> nodes, ListNodeChangedAction action, int index, object[] extInfo)
        {
            Nodes = nodes;
            Action = action;
            Index = index;
            ExtInfo = extInfo;
        }

        public List<IBackNode> Nodes { get; }

        public ListNodeChangedAction Action { get; }

        public int Index { get; }

        public object[] ExtInfo { get; }
    }
}
