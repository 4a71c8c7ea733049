/*
 * Callbacks for walking a Node tree: per-node visits, begin and end hooks around subtrees, levels
 * and the whole walk, with one caller parameter passed to every call.
 */
namespace Valdaza.Kernel.Tools.Collection
{
    public interface TreeWalker
    {
        void Walk(Node node, object param);
        bool BeginWalkSubtree(Node node, object param);
        void EndWalkSubtree(Node node, object param);
        void BeginWalkLevel(Node node, object param);
        void EndWalkLevel(Node node, object param);
        void BeginWalk(Node rootNode, object param);
        void EndWalk(object param);
    }
}
