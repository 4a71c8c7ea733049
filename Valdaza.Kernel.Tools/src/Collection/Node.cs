/*
 * Builds a tree of labelled nodes and hands it, node by node, to a TreeWalker callback, either
 * depth-first or one level at a time. A Tree owns a root node marked by SetRoot, so walks never
 * report it and NodeLevel counts from it. Each Node keeps its children in insertion order and a
 * parent fixed when it is built. Tree.Walk brackets the chosen traversal between BeginWalk and
 * EndWalk. InitDepthInfo scans the whole tree once to record the deepest level and the longest
 * child list.
 */
using Ubiquis.Kernel.Collections;
using Valdaza.Kernel.Tools.StringHelpers;
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.Collection
{
    public class Node : UbiScriptable
    {
        private readonly string _prefix = "id";

        public Node(Tree tree, Node parentNode, string id, string label)
        {
            // Null id or label become empty, so the Replace calls below never see null.
            if (label == null) label = "";
            if (id    == null) id    = "";

            ListChildNode = new UbiArrayList();

            Label         = label.Replace('-', '_');
            // The Id is the "id" prefix plus the id with '&' turned into '_', passed through
            // EncodeName; for id "a&b" the text given to EncodeName is "ida_b". LookupChildNode
            // compares against this encoded form, not the raw id.
            Id            = StringEncoder.EncodeName(_prefix + id.Replace('&', '_'));
            oTree         = tree;
            ParentNode    = parentNode;
        }

        public void SetRoot()
        {
            IsRoot = true;
        }

        public Tree oTree { get; set; }
        public UbiArrayList ListChildNode {get;}
        public Node ParentNode {get;}

        /// <summary>
        /// Sets this node as parent but does not add the new node to ListChildNode; AddChild must
        /// follow, or walks and lookups never reach it.
        /// </summary>
        public virtual Node CreateChildNode(Tree tree, string id, string label)
        {
            return new Node(tree, this, id, label);
        }

        /// <summary>
        /// Leaves ParentNode unchanged, so NodeLevel still follows the parent given at
        /// construction.
        /// </summary>
        public void AddChild(Node node)
        {
            ListChildNode.Add(node);
        }

        /// <summary>
        /// Pre-order: this node is reported before its children, except the root. Leaves return
        /// before any subtree call. For other nodes, EndWalkSubtree runs even when BeginWalkSubtree
        /// returned false and the children were skipped.
        /// </summary>
        public void WalkNodeDepth(TreeWalker walker, object param)
        {
            if (!IsRoot)
            {
                walker.Walk(this, param);
            }

            if (ListChildNode.Count == 0)
            {
                return;
            }
            
            if(walker.BeginWalkSubtree(this, param))
            {
                foreach (Node node in ListChildNode)
                {
                    node.WalkNodeDepth(walker, param);
                }
            }
            walker.EndWalkSubtree(this, param);
        }

        /// <summary>
        /// Reports a parent's children as one level between BeginWalkLevel and EndWalkLevel, then
        /// recurses into each child. Levels are grouped per parent, not across the tree: a root
        /// with A (child A1) and B (child B1) gives the levels [A, B], [A1], [B1]. Unlike the depth
        /// walk, EndWalkSubtree runs only when BeginWalkSubtree returned true.
        /// </summary>
        public void WalkNodeWidth(TreeWalker walker, object param)
        {
            if (ListChildNode.Count == 0)
            {
                return;
            }

            if(walker.BeginWalkSubtree(this, param))
            {
                walker.BeginWalkLevel(this, param);
                foreach (Node node in ListChildNode)
                {
                    node.DisplayNodeWidth(walker, param);
                }
                walker.EndWalkLevel(this, param);

                foreach (Node node in ListChildNode)
                {
                    node.WalkNodeWidth(walker, param);
                }
                walker.EndWalkSubtree(this, param);
            }
        }

        public void DisplayNodeWidth(TreeWalker walker, object param)
        {
            if (!IsRoot)
            {
                walker.Walk(this, param);
            }
        }

        /// <summary>
        /// Searches descendants only, in pre-order, and returns the first node whose Id equals
        /// nodeId, or null. When Ids repeat, the earlier branch wins.
        /// </summary>
        public Node LookupChildNode(string nodeId)
        {
            foreach (Node node in ListChildNode)
            {
                if (node.Id.Equals(nodeId))
                    return node;
                if (node.ChildrenLength > 0)
                {
                    var result = node.LookupChildNode(nodeId);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        public int ChildrenLength
        {
            get
            {
                return ListChildNode.Count;
            }
        }

        public Node GetChild(int i)
        {
            return (Node)ListChildNode[i];
        }

        public Tree GeneralTree
        {
            get
            {
                return oTree;
            }
        }

        public string Label {get;}

        public string Id { get; }

        public bool IsRoot { get; private set; }

        public object ExtInfo { get; set; }

        /// <summary>
        /// Climbs ParentNode up to the node marked root: the root is 0 and its children are 1.
        /// Every non-root node needs a parent chain that ends at the root.
        /// </summary>
        public int NodeLevel
        {
            get
            {
                if (IsRoot)
                    return 0;

                return ParentNode.NodeLevel + 1;
            }
        }

        public bool IsExtendOnce { get; set; }

    }

    public sealed class Tree : UbiScriptable
    {

        public sealed class ExplorationEnum : UbiEnum
        {
            public const int DEPTH_I=0;
            public const int WIDTH_I=1;
            public Domain DefaultDomain = new Domain(typeof(ExplorationEnum));

            ExplorationEnum(int i) : base(i) { }

            public static readonly ExplorationEnum DEPTH = new ExplorationEnum(DEPTH_I);
            public static readonly ExplorationEnum WIDTH = new ExplorationEnum(WIDTH_I);
        }

        /// <summary>
        /// Both stay at -1 until InitDepthInfo has run.
        /// </summary>
        public int MaxDepth { get; private set; } = -1;

        public int MaxNodeByBranch { get; private set; } = -1;

        /// <summary>
        /// n : the root node of the tree
        /// </summary>
        public Tree(Node n)
        {
            // With no root given, a default node with id "root" is built.
            if (n == null)
                n = new Node(this, null, "root", "");

            RootNode = n;
            // Repoints a root node that was built for another tree to this one.
            n.oTree = this;
            RootNode.SetRoot();
        }

        /// <summary>
        /// explorationMode : DEPTH / WIDTH
        /// walker : bypass to the treeviewer component
        /// </summary>
        public void Walk(ExplorationEnum explorationMode, TreeWalker walker, object param)
        {
            walker.BeginWalk(RootNode, param);

            if (explorationMode == ExplorationEnum.DEPTH)
            {
                RootNode.WalkNodeDepth(walker, param);
            }
            else
            {
                RootNode.WalkNodeWidth(walker, param);
            }
            walker.EndWalk(param);
        }

        #region "properties"

        public Node ClickNode { get; set; }
        public Node RootNode {get;}
        public UbiCollection ColDataBase { get; set; }

        #endregion

        #region "help function"

        public void InitDepthInfo()
        {
            _initDepthInfo(RootNode, 0);
        }

        /// <summary>
        /// Visits every node once and only raises the maxima, never lowering them. A root with two
        /// children, one of which has three children, gives MaxDepth 2 and MaxNodeByBranch 3.
        /// </summary>
        public void _initDepthInfo(Node node, int depth)
        {
            if (depth > MaxDepth)
            {
                MaxDepth = depth;
            }

            int length = node.ChildrenLength;

            if (length > MaxNodeByBranch)
            {
                MaxNodeByBranch = length;
            }

            for (int i = 0; i < length; i++)
            {
                Node child = node.GetChild(i);

                _initDepthInfo(child, depth + 1);
            }
        }

        #endregion
    }

}
