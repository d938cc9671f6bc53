using System.Collections.Generic;
using System.IO;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Exceptions;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.BackNode;
using Xunit;

namespace SharedComponents.Tests
{
    public class BackNodeTests
    {
        private class ProjectData : IProjectData
        {
        }

        private class LazyNode : BackNodeBase
        {
            public int InitCalls;
            public IProjectData DataToLoad;

            public LazyNode() : base(null)
            {
            }

            protected override void InitBackNodeData()
            {
                InitCalls++;
                NodeProjectData = DataToLoad;
            }
        }

        private class OtherNode : BackNodeBase
        {
            public OtherNode() : base(null)
            {
            }
        }

        private readonly List<string> _events = new List<string>();

        private ListBackNodeBase<BackNodeBase> NewList(params string[] titles)
        {
            var list = new ListBackNodeBase<BackNodeBase>(null) { NodeSectionName = "Part" };
            foreach (string title in titles)
                list.AddSubNode(new BackNodeBase(list) { TreeNodeTitle = title });
            list.SubNodeChangingHandler += (s, e) => _events.Add("changing " + e.Action + " " + e.Index);
            list.SubNodeChangedHandler += (s, e) => _events.Add("changed " + e.Action + " " + e.Index);
            return list;
        }

        private static string Titles(IBackNode list)
        {
            var titles = new List<string>();
            for (int i = 0; i < list.GetSubNodeCount(); i++)
                titles.Add(list.GetSubNode(i).TreeNodeTitle);
            return string.Join(",", titles);
        }

        [Fact]
        public void TreeGivesParentRootIndexAndNumberedSectionNames()
        {
            var list = NewList("a", "b");
            var plain = new BackNodeBase(list.GetSubNode(1)) { NodeSectionName = "Own" };
            var stray = new BackNodeBase(list) { NodeSectionName = "Own" };

            Assert.Same(list, plain.ParentNode.ParentNode);
            Assert.Same(list, plain.RootBackNode);
            Assert.Same(list, list.RootBackNode);
            Assert.Equal(1, list.GetSubNode(1).FindMyIndex());
            Assert.Equal(-1, list.FindMyIndex());
            Assert.Equal("Part_1", list.GetSubNode(0).NodeSectionName);
            Assert.Equal("Part_2", list.GetSubNode(1).NodeSectionName);
            Assert.Equal("Own", plain.NodeSectionName);
            Assert.Equal("Part", stray.NodeSectionName);
        }

        [Fact]
        public void TitleKeepsTheOldOneWhenSetEmpty()
        {
            var node = new BackNodeBase(null) { TreeNodeTitle = "Pipe" };
            node.TreeNodeTitle = null;
            node.TreeNodeTitle = "";
            Assert.Equal("Pipe", node.TreeNodeTitle);
        }

        [Fact]
        public void ProjectDataIsInitialisedWhileNull()
        {
            var node = new LazyNode();
            Assert.Null(node.BackNodeProjectData);
            node.DataToLoad = new ProjectData();
            Assert.Same(node.DataToLoad, node.BackNodeProjectData);
            Assert.Same(node.DataToLoad, node.BackNodeProjectData);
            Assert.Equal(2, node.InitCalls);
        }

        [Fact]
        public void UpdateListBackNodeAppliesEachEditWithItsEvents()
        {
            var list = NewList();
            var a = new BackNodeBase(list) { TreeNodeTitle = "a" };
            list.UpdateListBackNode(-1, ListNodeChangedAction.Append, new object[] { a });
            Assert.Equal(new[] { "changing Append 0", "changed Append 0" }, _events);
            _events.Clear();

            var nodes = new List<object> { new BackNodeBase(list) { TreeNodeTitle = "b" }, "not a node", new BackNodeBase(list) { TreeNodeTitle = "c" } };
            list.UpdateListBackNode(-1, ListNodeChangedAction.Append, new object[] { nodes });
            Assert.Equal("a,b,c", Titles(list));
            Assert.Equal(new[] { "changing Append 1", "changed Append 1" }, _events);

            list.UpdateListBackNode(1, ListNodeChangedAction.Rename, new object[] { "B" });
            list.UpdateListBackNode(0, ListNodeChangedAction.Delete, null);
            Assert.Equal("B,c", Titles(list));
            Assert.Equal(new[] { "changing Append 1", "changed Append 1", "changed Rename 1", "changing Delete 0", "changed Delete 0" }, _events);
        }

        [Theory]
        [InlineData(ListNodeChangedAction.MoveUp, 2, "a,c,b,d", "changing MoveUp 2|changed MoveUp 2")]
        [InlineData(ListNodeChangedAction.MoveDown, 1, "a,c,b,d", "changing MoveDown 1|changed MoveDown 1")]
        [InlineData(ListNodeChangedAction.MoveToTop, 2, "c,a,b,d", "changing MoveToTop 2|changed MoveToTop 0")]
        [InlineData(ListNodeChangedAction.MoveToBottom, 1, "a,c,d,b", "changing MoveToBottom 1|changed MoveToBottom 3")]
        [InlineData(ListNodeChangedAction.ChangePosition, 0, "b,c,a,d", "changing ChangePosition 0|changed ChangePosition 2")]
        public void MovesReorderAndReportOldThenNewIndex(ListNodeChangedAction action, int index, string titles, string events)
        {
            var list = NewList("a", "b", "c", "d");
            // ChangePosition moves a onto the target c given in extInfo; the other moves ignore it.
            list.UpdateListBackNode(index, action, new object[] { list.GetSubNode(2) });
            Assert.Equal(titles, Titles(list));
            Assert.Equal(events, string.Join("|", _events));
        }

        [Fact]
        public void CancelledChangesLeaveChildrenAndRaiseNoChangedEvent()
        {
            var list = NewList("a", "b", "c");
            list.SubNodeChangingHandler += (s, e) => e.Cancel = true;
            var extra = new BackNodeBase(list);
            list.UpdateListBackNode(-1, ListNodeChangedAction.Append, new object[] { extra });
            list.UpdateListBackNode(-1, ListNodeChangedAction.Append, new object[] { new List<BackNodeBase> { extra } });
            list.UpdateListBackNode(1, ListNodeChangedAction.Delete, null);
            list.UpdateListBackNode(1, ListNodeChangedAction.MoveUp, null);
            list.UpdateListBackNode(1, ListNodeChangedAction.MoveDown, null);
            list.UpdateListBackNode(1, ListNodeChangedAction.MoveToTop, null);
            list.UpdateListBackNode(1, ListNodeChangedAction.MoveToBottom, null);
            list.UpdateListBackNode(0, ListNodeChangedAction.ChangePosition, new object[] { list.GetSubNode(2) });
            Assert.Equal("a,b,c", Titles(list));
            Assert.Equal(8, _events.Count);
            Assert.All(_events, e => Assert.StartsWith("changing", e));
        }

        [Fact]
        public void NodeOfAnotherTypeIsRefused()
        {
            var list = new ListBackNodeBase<OtherNode>(null);
            Assert.Throws<BackNodeException>(() => list.UpdateListBackNode(-1, ListNodeChangedAction.Append, new object[] { new BackNodeBase(list) }));
            Assert.Equal(0, list.GetSubNodeCount());
        }

        [Fact]
        public void AddSubNodesReversePutsNodesAtTheFront()
        {
            var list = NewList("a");
            list.AddSubNodes(new List<IBackNode> { new BackNodeBase(list) { TreeNodeTitle = "x" }, new BackNodeBase(list) { TreeNodeTitle = "y" } }, true);
            Assert.Equal("y,x,a", Titles(list));
            Assert.Equal(new[] { "changing Append 0", "changed Append 0" }, _events);
        }

        [Fact]
        public void TestFoldersExist()
        {
            string temp = UnitTestHelper.TempDirectory;
            Assert.True(Directory.Exists(temp));
            Assert.True(Directory.Exists(UnitTestHelper.DataDirectory + "temp"));
        }
    }
}
