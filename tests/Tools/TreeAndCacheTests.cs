using System.Collections.Generic;
using System.Linq;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Tools.Cache;
using Valdaza.Kernel.Tools.Collection;
using Xunit;

namespace Eai.Tests.Tools
{
    public class TreeAndCacheTests
    {
        class Recorder : TreeWalker
        {
            public readonly List<string> Steps = new List<string>();
            public void Walk( Node node, object param ) { Steps.Add( node.Label ); }
            public bool BeginWalkSubtree( Node node, object param ) { Steps.Add( "(" ); return node.Label != "skip"; }
            public void EndWalkSubtree( Node node, object param ) { Steps.Add( ")" ); }
            public void BeginWalkLevel( Node node, object param ) { Steps.Add( "[" ); }
            public void EndWalkLevel( Node node, object param ) { Steps.Add( "]" ); }
            public void BeginWalk( Node rootNode, object param ) { Steps.Add( "begin" ); }
            public void EndWalk( object param ) { Steps.Add( "end" ); }
        }

        static Tree _tree()
        {
            var tree = new Tree( null );
            var a = tree.RootNode.CreateChildNode( tree, "a", "A" );
            tree.RootNode.AddChild( a );
            a.AddChild( a.CreateChildNode( tree, "a-1", "A1" ) );
            var skip = a.CreateChildNode( tree, "s", "skip" );
            a.AddChild( skip );
            skip.AddChild( skip.CreateChildNode( tree, "h", "hidden" ) );
            tree.RootNode.AddChild( tree.RootNode.CreateChildNode( tree, "b&c", "B" ) );
            return tree;
        }

        [Fact]
        public void Walk_DepthVisitsParentsBeforeChildren_WidthVisitsLevelByLevel()
        {
            var depth = new Recorder();
            _tree().Walk( Tree.ExplorationEnum.DEPTH, depth, null );
            Assert.Equal( "begin ( A ( A1 skip ( ) ) B ) end", string.Join( " ", depth.Steps ) );

            var width = new Recorder();
            _tree().Walk( Tree.ExplorationEnum.WIDTH, width, null );
            Assert.Equal( "begin ( [ A B ] ( [ A1 skip ] ( ) ) end", string.Join( " ", width.Steps ) );
        }

        [Fact]
        public void Nodes_AreFoundByMangledId_AndKnowTheirLevel()
        {
            var tree = _tree();
            tree.InitDepthInfo();
            Assert.Equal( 3, tree.MaxDepth );
            Assert.Equal( 2, tree.MaxNodeByBranch );
            var b = tree.RootNode.LookupChildNode( "idb_c" );
            Assert.Equal( "B", b.Label );
            Assert.Equal( 1, b.NodeLevel );
            Assert.Equal( 3, tree.RootNode.LookupChildNode( "idh" ).NodeLevel );
            Assert.Null( tree.RootNode.LookupChildNode( "idnone" ) );
        }

        [Fact]
        public void SiteHash_SiteEntriesWinAndChainOntoGlobalOnes_RemovalFallsBack()
        {
            var hash = new SiteHash( new UbiLock() );
            UbiLinkedNode site = new UbiLinkedNode(), site2 = new UbiLinkedNode(), global = new UbiLinkedNode();
            hash.AddObject( "k", "_global", global );
            hash.AddObject( "k", "s1", site );
            hash.AddObject( "k", "s1", site2 );

            Assert.Same( site, hash.GetObject( "k", "s1" ) );
            Assert.Same( site2, site.NextNode );
            Assert.Same( global, site2.NextNode );
            Assert.Same( global, hash.GetObject( "k", "other" ) );
            Assert.Null( hash.GetObject( "missing", "s1" ) );

            var seen = new List<object>();
            var e = hash.GetEntryEnumerator( "other", true );
            while( e.MoveNext() )
                seen.Add( e.Current );
            Assert.Equal( new object[] { global }, seen );
            // A site whose name begins another site's name sees only its own and the global entries.
            seen.Clear();
            e = hash.GetEntryEnumerator( "s", true );
            while( e.MoveNext() )
                seen.Add( e.Current );
            Assert.Equal( new object[] { global }, seen );
            // The site's chain, joined onto the global one by the lookups, is walked up to its own last node.
            seen.Clear();
            e = hash.GetEntryEnumerator( "s1" );
            while( e.MoveNext() )
                seen.Add( e.Current );
            Assert.Equal( 3, seen.Count );
            Assert.Equal( new object[] { site, site2 }, seen.Except( new[] { global } ) );

            hash.RemoveObject( "k", "s1", site );
            hash.RemoveObject( "k", "s1", site2 );
            Assert.Same( global, hash.GetObject( "k", "s1" ) );
            hash.Clear();
            Assert.Null( hash.GetObject( "k", "_global" ) );
        }
    }
}
