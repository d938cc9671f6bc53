/*
 * Makes a node's children a list of type T in which every change can be vetoed and is then
 * announced. The mutating methods follow one sequence: build event arguments, raise
 * SubNodeChangingHandler so a subscriber can set Cancel, and only if not cancelled change Children
 * and raise SubNodeChangedHandler with the action and index. UpdateListBackNode maps an action
 * code, an index and extra arguments onto these methods. Both events are published on global
 * EventBroker topics, so subscribers elsewhere in the CompositeUI application receive them.
 */
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Exceptions;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace LANNOLOR.Amelia.SharedComponents.BackNode
{
    /// <summary>
    /// T must be a reference type implementing IBackNode; adding or inserting a node that isn't a T
    /// throws BackNodeException before any event is raised.
    /// </summary>
    public class ListBackNodeBase<T> : BackNodeBase, IListBackNode where T:class, IBackNode
    {
        #region Constructor

        public ListBackNodeBase(IBackNode parentNode)
            : base(parentNode)
        { }

        #endregion

        #region Ext implementation functions

        /// <summary>
        /// Method executed before adding the sub node
        /// </summary>
        /// <param name="backNode">sub node</param>
       protected virtual void PreAddSubNode(IBackNode backNode)
        {
        }

       /// <summary>
       /// Method executed after removing the sub node
       /// </summary>
       /// <param name="backNode">sub node</param>
       protected virtual void PostRemoveSubNode(IBackNode backNode)
       {
       }

       /// <summary>
       /// Insert sub node to the index.
       /// </summary>
       /// <param name="index"></param>
       /// <param name="subNode"></param>
       protected virtual void InsertSubNode(int index, IBackNode subNode)
       {
           T tNode = subNode as T;
           if (tNode == null)
           {
               throw new BackNodeException("Node type is not matched");
           }

           // PreAddSubNode runs before the changing event, so it is called even when a subscriber
           // then cancels the insert.
           PreAddSubNode(tNode);
           List<IBackNode> tempBackNodes = new List<IBackNode> { tNode };
           // The insert position is passed both as the index and as the single extra argument.
           SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
              ListNodeChangedAction.Insert, index, new object[]{index});

           OnSubNodeChanging(cancelEventArgs);
           if (cancelEventArgs == null || !cancelEventArgs.Cancel)
           {
               // index must lie between 0 and Children.Count inclusive; List.Insert throws
               // ArgumentOutOfRangeException otherwise, after the changing event has been raised.
               Children.Insert(index, tNode);
               OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.Insert, index, new object[]{index}));
           }
            
       }

        /// <summary>
        /// Add a sub node to the end of the node if the change is not cancelled
        /// </summary>
        /// <param name="subNode"></param>
        public override void AddSubNode(IBackNode subNode)
        {
            T tNode = subNode as T;
            if (tNode == null)
            {
                throw new BackNodeException("Node type is not matched");
            }

            PreAddSubNode(tNode);
            List<IBackNode> tempBackNodes = new List<IBackNode> { tNode };
            // Both events report the same position: with three children the changing event gets 3,
            // the Count before the add, and the changed event gets Count - 1, which is again 3.
            SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
                ListNodeChangedAction.Append, Children.Count, null);

            OnSubNodeChanging(cancelEventArgs);
            if (cancelEventArgs == null || !cancelEventArgs.Cancel)
            {
                Children.InsertRange(Children.Count, tempBackNodes);
                OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.Append, Children.Count - 1, null));
            }

        }


        /// <summary>
        /// Add subnodes to the end of the node 
        /// </summary>
        /// <param name="subNodes"></param>
        /// <param name="reverse"></param>
        public virtual void AddSubNodes(List<IBackNode> subNodes,bool reverse=false)
        {
            // As in AddSubNode, a node that is not of type T is refused. PreAddSubNode runs for
            // every node even if the change is then cancelled.
            if (subNodes.Any(x => !(x is T)))
            {
                throw new BackNodeException("Node type is not matched");
            }
            subNodes.ForEach(x=>PreAddSubNode(x));
           
            // newList is a copy, so reversing it leaves the caller's list in its original order.
            var newList = new List<IBackNode>(subNodes);
            // Without reverse the nodes are appended in their given order starting at the old
            // Count. An empty list passes the type check and still raises both events with no
            // nodes.
            var index = Children.Count;
            // With reverse the nodes go to the front in reversed order: adding [x, y] to [a]
            // gives [y, x, a]. Both events then report 0 and carry the nodes in that reversed
            // order.
            if (reverse)
            {
                newList.Reverse();
                index = 0;
            }
            SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(newList,
                ListNodeChangedAction.Append, index, null);

            OnSubNodeChanging(cancelEventArgs);
            if (cancelEventArgs == null || !cancelEventArgs.Cancel)
            {
                Children.InsertRange(index, newList);
                OnSubNodeChanged(new SubNodeChangedEventArgs(newList, ListNodeChangedAction.Append, index, null));
            }
        }

        /// <summary>
        /// Remove the sub node if the change is not cancelled
        /// </summary>
        /// <param name="subNode"></param>
        public override void RemoveSubNode(IBackNode subNode)
        {
            // IndexOf gives -1 for a node that isn't a child; both events are then raised with -1
            // and the base removal leaves the list unchanged.
            int index = Children.IndexOf(subNode);
            List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
            SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
               ListNodeChangedAction.Delete, index, null);

            OnSubNodeChanging(cancelEventArgs);

            if (cancelEventArgs == null || !cancelEventArgs.Cancel)
            {
                base.RemoveSubNode(subNode);
                // PostRemoveSubNode runs after the node has left Children but before the changed
                // event, and only when the removal was not cancelled.
                PostRemoveSubNode(subNode);
                OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.Delete, index, null));
            }
        }

        protected virtual void MoveDownNode(IBackNode subNode, int index)
        {
            // Needs a slot below, so index must be under Count - 1.
            if (index >= 0 && index < Children.Count - 1)
            {
                List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
                SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
                 ListNodeChangedAction.MoveDown, index, null);

                OnSubNodeChanging(cancelEventArgs);

                if (cancelEventArgs == null || !cancelEventArgs.Cancel)
                {
                    // RemoveAt takes out whatever sits at index, so subNode must be the child at
                    // that index. For [a, b, c] moving a at 0 gives [b, c] and then [b, a, c];
                    // both events report the old index 0.
                    Children.RemoveAt(index);
                    Children.Insert(index + 1, subNode);
                    OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.MoveDown, index, null));
                }
            }
        }

        protected virtual void MoveUpNode(IBackNode subNode, int index)
        {
            // Only the lower bound is checked here; UpdateListBackNode also keeps index below
            // Count before calling.
            if (index > 0)
            {
                List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
                SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
                 ListNodeChangedAction.MoveUp, index, null);

                OnSubNodeChanging(cancelEventArgs);

                if (cancelEventArgs == null || !cancelEventArgs.Cancel)
                {
                    // For [a, b, c] moving c at 2 gives [a, b] and then [a, c, b]; both events
                    // report the old index 2.
                    Children.RemoveAt(index);
                    Children.Insert(index - 1, subNode);
                    OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.MoveUp, index, null));
                }
            }
        }

        protected virtual void MoveToTop(IBackNode subNode)
        {
            List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
            SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
               ListNodeChangedAction.MoveToTop, Children.IndexOf(subNode), null);

            OnSubNodeChanging(cancelEventArgs);

            if (cancelEventArgs == null || !cancelEventArgs.Cancel)
            {
                Children.Remove(subNode);
                Children.Insert(0, subNode);
                // The changing event reported the old index, and the changed event reports the new
                // one, which is 0 here.
                OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.MoveToTop, Children.IndexOf(subNode), null));
            }
        }

        protected virtual void MoveToBottom(IBackNode subNode)
        {
            List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
            SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
               ListNodeChangedAction.MoveToBottom, Children.IndexOf(subNode), null);

            OnSubNodeChanging(cancelEventArgs);

            if (cancelEventArgs == null || !cancelEventArgs.Cancel)
            {
                Children.Remove(subNode);
                Children.Add(subNode);
                // The changed event reports the new index, which is Count - 1 here.
                OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.MoveToBottom, Children.IndexOf(subNode), null));
            }
        }

        protected virtual void MovePostion(IBackNode subNode, IBackNode targetSubnode)
        {
            List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
            SubNodeChangingCancelEventArgs cancelEventArgs = new SubNodeChangingCancelEventArgs(tempBackNodes,
               ListNodeChangedAction.ChangePosition, Children.IndexOf(subNode), new object[] { targetSubnode });

            OnSubNodeChanging(cancelEventArgs);

            if (cancelEventArgs == null || !cancelEventArgs.Cancel)
            {
                // FindMyIndex searches the target's own parent, so the target must be a child of
                // this list. Its index is read before subNode is removed, so the node lands after
                // a target that followed it and before one that preceded it: in [a, b, c, d],
                // moving a onto c gives [b, c, a, d], and moving d onto b gives [a, d, b, c].
                var targetIndex = targetSubnode.FindMyIndex();
                Children.Remove(subNode);
                Children.Insert(targetIndex, subNode);

                // Unlike the changing event, which carried the old index, this reports the node's
                // new index.
                OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.ChangePosition, Children.IndexOf(subNode), new object[] { targetSubnode }));
            }
        }

        protected virtual void RenameSubNode(IBackNode subNode, string newName)
        {
            List<IBackNode> tempBackNodes = new List<IBackNode> { subNode };
            // Renaming raises no changing event and so can't be cancelled; the title is set
            // directly and only the changed event follows.
            subNode.TreeNodeTitle = newName;
            OnSubNodeChanged(new SubNodeChangedEventArgs(tempBackNodes, ListNodeChangedAction.Rename,
                Children.IndexOf(subNode), null));
        }


        #endregion

        #region IListBackNode members

        /// <summary>
        /// Method to update the back node
        /// </summary>
        /// <param name="index"></param>
        /// <param name="action"></param>
        /// <param name="extInfo"></param>
        public void UpdateListBackNode(int index, ListNodeChangedAction action, object[] extInfo)
        {
            // Most cases check index against Children before reading Children[index], then call
            // the matching method, which raises both events itself.
            switch (action)
            {
                case ListNodeChangedAction.Append:
                    // extInfo must not be null here because its Length is read directly. The first
                    // element is either a list of nodes or a single node; any other value adds
                    // nothing.
                    if (extInfo.Length > 0)
                    {
                        // List items that are not IBackNode are skipped, and the rest must be of
                        // type T.
                        if (extInfo[0] is IList)
                        {
                            var subNodes = new List<IBackNode>();
                            foreach (var item in (extInfo[0] as IList))
                            {
                                if (item is IBackNode)
                                {
                                    subNodes.Add(item as IBackNode);
                                }
                            }
                            // Called without reverse, so the nodes are appended in list order.
                            AddSubNodes(subNodes);
                        }
                        else if (extInfo[0] is IBackNode)
                        {
                            var node = extInfo[0] as IBackNode;
                            AddSubNode(node);
                        }
                    }
                    break;

                case ListNodeChangedAction.Delete:
                    if (index >= 0 && index < Children.Count)
                    {
                        T node = Children[index] as T;
                        RemoveSubNode(node);
                    }
                    break;

                case ListNodeChangedAction.MoveUp:
                    if (index > 0 && index < Children.Count)
                    {
                        T node = Children[index] as T;
                        MoveUpNode(node, index);
                    }
                    break;

                case ListNodeChangedAction.MoveDown:
                    if (index >= 0 && index < Children.Count - 1)
                    {
                        T node = Children[index] as T;
                        MoveDownNode(node, index);
                    }
                    break;
                case ListNodeChangedAction.Rename:
                    if (index >= 0 && index < Children.Count)
                    {
                        T node = Children[index] as T;
                        // A missing name becomes an empty string.
                        var name = extInfo != null && extInfo.Length > 0 ? extInfo[0].ToString() : string.Empty;
                        RenameSubNode(node, name);
                    }
                    break;

                case ListNodeChangedAction.MoveToTop:
                    // Only the lower bound is checked, so index must also be below Children.Count;
                    // index 0 is skipped because that node is already at the top.
                    if (index > 0)
                    {
                        T node = Children[index] as T;
                        MoveToTop(node);
                    }
                    break;

                case ListNodeChangedAction.MoveToBottom:
                    // Skipped when the node is already last.
                    if (index >= 0 && Children.Count - 1 != index)
                    {
                        T node = Children[index] as T;
                        MoveToBottom(node);
                    }
                    break;

                case ListNodeChangedAction.ChangePosition:
                    // Only index >= 0 is checked, so index must also be below Children.Count, and
                    // extInfo must not be null.
                    if (index >= 0 && extInfo.Length > 0 && extInfo[0] is IBackNode)
                    {
                        T movingNode = Children[index] as T;
                        MovePostion(movingNode, extInfo[0] as IBackNode);
                    }
                    break;

                default:
                    break;
            }

        }


        #endregion

        #region Event

        /// <summary>
        /// EventBroker publishes this on a global topic, so subscribers anywhere in the CompositeUI
        /// application hear of each completed change.
        /// </summary>
        [EventPublication("topic://TreeView/BackNodeSubNodeChangedEvent", PublicationScope.Global)]
        public event EventHandler<SubNodeChangedEventArgs> SubNodeChangedHandler;

        /// <summary>
        /// Raised before every change except a rename; a subscriber sets Cancel on the arguments to
        /// stop the change.
        /// </summary>
        [EventPublication("topic://TreeView/BackNodeSubNodeChangingEvent", PublicationScope.Global)]
        public event EventHandler<SubNodeChangingCancelEventArgs> SubNodeChangingHandler;

        protected virtual void OnSubNodeChanging(SubNodeChangingCancelEventArgs arg)
        {
            // The delegate is copied to a local first so that it cannot become null between the
            // check and the call if the last handler unsubscribes.
            EventHandler<SubNodeChangingCancelEventArgs> handler = SubNodeChangingHandler;

            if (handler != null)
                handler(this, arg);
        }

        protected virtual void OnSubNodeChanged(SubNodeChangedEventArgs arg)
        {
            EventHandler<SubNodeChangedEventArgs> handler = SubNodeChangedHandler;

            if (handler != null)
                handler(this, arg);
        }
        #endregion

    }

}
