/*
 * Holds the first and last linked nodes of one cache entry's chain.
 */
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.Cache
{
    public class SiteEntry
    {
        public UbiLinkedNode firstNode;
        public UbiLinkedNode lastNode;
    }
}
