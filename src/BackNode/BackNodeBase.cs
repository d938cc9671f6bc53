/*
 * Keeps a tree of back nodes in which each node holds a parent fixed at construction and an
 * ordered list of children, and can walk up to the root or find its own position among its
 * parent's children. When the parent is a list node, the node's section name is built from that
 * position. Project data is created on first read through an overridable hook.
 */
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;
using System;
using System.Collections.Generic;
using LANNOLOR.Amelia.Infrastructure.Interface;

namespace LANNOLOR.Amelia.SharedComponents.BackNode
{
    /// <summary>
    /// Base back node type
    /// </summary>
    public class BackNodeBase : IBackNode
    {
        #region Declaration

        /// <summary>
        /// Child nodes in order; derived list nodes insert, reorder and remove entries here
        /// directly, and a child's FindMyIndex relies on its position in this list.
        /// </summary>
        protected List<IBackNode> Children = new List<IBackNode>();

        protected string SectionName;

        /// <summary>
        /// Set once in the constructor; null marks a root, which ends the walk in RootBackNode and
        /// makes FindMyIndex return -1.
        /// </summary>
        private readonly IBackNode _parentNode;

        protected string _treeNodeTitle;

        protected IProjectData NodeProjectData;

        #endregion

        #region Constructor

        public BackNodeBase(IBackNode parentNode)
        {
            _parentNode = parentNode;
        }

        #endregion

        #region IBackNode Members

        public virtual string NodeSectionName
        {
            get
            {
                // Set parent list node section name
                var nodeSectionName = SectionName;
                // Under a list node the node's own SectionName is ignored and the parent's name
                // gets a 1-based suffix, so the child at index 0 of a list named Items is Items_1.
                // If the node is not among the parent's children, the parent's name is returned
                // without a suffix.
                if (ParentNode is IListBackNode)
                {
                    nodeSectionName = ParentNode.NodeSectionName;
                    var index = FindMyIndex();
                    if (index != -1)
                    {
                        nodeSectionName += "_" + (index + 1);
                    }
                }
                return nodeSectionName;
            }
            set
            {
                SectionName = value;
            }
        }

        public IBackNode RootBackNode
        {
            get
            {
                IBackNode curNode = this;
                while (curNode.ParentNode != null)
                {
                    curNode = curNode.ParentNode;
                }
                return curNode;
            }
        }

        public IBackNode ParentNode
        {
            get { return _parentNode; }
        }

        public virtual string TreeNodeTitle
        {
            get { return _treeNodeTitle; }
            set
            {
                // Null or empty values are ignored, so once a title is set it can't be cleared.
                if (!string.IsNullOrEmpty(value))
                {
                    _treeNodeTitle = value;
                }
            }
        }

        public virtual void AddSubNode(IBackNode subNode)
        {
            Children.Add(subNode);
        }

        public virtual void RemoveSubNode(IBackNode subNode)
        {
            // A null node, or one that isn't a child, leaves the list unchanged without throwing.
            if (subNode == null)
                return;

            if (Children.Contains(subNode))
            {
                Children.Remove(subNode);
            }
        }

        public virtual int GetSubNodeCount()
        {
            return Children.Count;
        }

        public virtual IBackNode GetSubNode(int index)
        {
            IBackNode subNode = null;
            if (index >= 0 && index < Children.Count)
            {
                subNode = Children[index];
            }
            return subNode;
        }

        /// <summary>
        /// Find the node's index in the parent node list
        /// </summary>
        /// <returns></returns>
        public int FindMyIndex()
        {
            int index = -1;
            // Compares by reference against each of the parent's children in turn, so every read
            // of NodeSectionName under a list parent scans the parent's list.
            if (ParentNode != null)
            {
                for (int i = 0; i < ParentNode.GetSubNodeCount(); i++)
                {
                    IBackNode subNode = ParentNode.GetSubNode(i);
                    if (subNode == this)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        public virtual IProjectData BackNodeProjectData
        {
            get
            {
                // The base hook does nothing, so unless a derived class assigns NodeProjectData
                // the getter returns null and runs the hook again on every read.
                if (NodeProjectData == null)
                {
                    InitBackNodeData();
                }
                return NodeProjectData;
            }
            set { NodeProjectData = value; }
        }

        /// <summary>
        /// Initialize the back node data
        /// </summary>
        protected virtual void InitBackNodeData()
        {
        }

        #endregion
    }
}
