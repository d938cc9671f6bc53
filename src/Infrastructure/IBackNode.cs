using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// A node of the back node tree
    /// </summary>
    public interface IBackNode
    {
        string NodeSectionName { get; set; }

        IBackNode RootBackNode { get; }

        IBackNode ParentNode { get; }

        string TreeNodeTitle { get; set; }

        void AddSubNode(IBackNode subNode);

        void RemoveSubNode(IBackNode subNode);

        int GetSubNodeCount();

        IBackNode GetSubNode(int index);

        int FindMyIndex();

        IProjectData BackNodeProjectData { get; set; }
    }

    /// <summary>
    /// A back node holding a list of sub nodes
    /// </summary>
    public interface IListBackNode : IBackNode
    {
        void UpdateListBackNode(int index, ListNodeChangedAction action, object[] extInfo);
    }
}
