/*
 * Keeps chains of linked nodes per key and site under composite keys of the form "key#site", with
 * "_global" as the fallback site. AddObject appends nodes to a site chain. A lookup returns the
 * site chain if one exists and otherwise the global chain. When both exist, the lookup first links
 * the site tail to the global head, so a walk from the site head carries on into the global
 * entries. Lookups therefore change node links. RemoveObject unlinks one node and drops the entry
 * once it is empty.
 */
namespace Valdaza.Kernel.Tools.Cache
{
    using Ubiquis.Kernel.Core;
    using Ubiquis.Kernel.Collections;
	
    public class SiteHash : UbiHashtable
    {
        public SiteHash(UbiLock lck) : base(lck)
        {
        }

        public SiteEntry GetSiteEntry(string key, string siteName)
        {
            string siteKey = key + "#" + siteName;
            string globalKey = key + "#_global";

            SiteEntry vse = null;
            SiteEntry sei = (SiteEntry)this[globalKey];

            // When the site is "_global" itself, only the global entry is looked up.
            if (!siteName.Equals("_global"))
            {
                vse = (SiteEntry)this[siteKey];
            }

            if (vse != null && vse.lastNode != null && sei != null)
            {
                // For example, with site chain A→B and global chain G→H, B's next becomes G, so a
                // walk from A visits A, B, G, H.
                vse.lastNode.SetNextNode(sei.firstNode);
            }
			
            if (vse != null)
            {
                return vse;
            }
            else
            {
                return sei;
            }
        }
		
        public UbiLinkedNode GetObject(string key, string siteName)
        {
            SiteEntry vse = GetSiteEntry(key, siteName);

            if (vse != null)
            {
                return vse.firstNode;
            }

            return null;
        }

        /// <summary>
        /// The appended node's next pointer is nulled, which also cuts any earlier link from the
        /// old tail into the global chain until the next GetSiteEntry call relinks it.
        /// </summary>
        public void AddObject(string key, string siteName, UbiLinkedNode node)
        {
            string siteKey = key + "#" + siteName;
            SiteEntry vse = (SiteEntry)this[siteKey];

            if (vse == null)
            {
                vse = new SiteEntry();
                this[siteKey] = vse;
            }

            if (vse.firstNode == null)
            {
                vse.firstNode = node;
                vse.lastNode = node;
                node.SetNextNode(null);
            }
            else
            {
                vse.lastNode.SetNextNode(node);
                vse.lastNode = node;
                node.SetNextNode(null);
            }
        }
		
        /// <summary>
        /// A node that is not found, or a key with no entry, leaves the table unchanged.
        /// </summary>
        public void RemoveObject(string key, string siteName, UbiLinkedNode obj)
        {
            string siteKey = key + "#" + siteName;
            SiteEntry vse = (SiteEntry) this[siteKey];
			
            if (vse == null)
            {
                return;
            }

            UbiLinkedNode cn = vse.firstNode;
            UbiLinkedNode pn = cn;

            while (cn != null && cn != obj)
            {
                pn = cn;
                // The search stops at lastNode instead of following NextNode, because the tail may
                // point into the global chain and must not walk into it.
                cn = (cn == vse.lastNode) ? null : cn.NextNode;
            }

            if (cn == null)
            {
                return;
            }

            if (cn == vse.firstNode)
            {
                if (cn == vse.lastNode)
                {
                    vse.firstNode = null;
                    vse.lastNode = null;
                    // The emptied entry is removed from the table, so later lookups fall back to
                    // the global chain.
                    Remove(siteKey);
                }
                else
                {
                    vse.firstNode = cn.NextNode;
                }
            }
            else
            {
                if (cn == vse.lastNode)
                {
                    // Nulling the new tail's next pointer also drops any link that led into the
                    // global chain.
                    pn.SetNextNode(null);
                    vse.lastNode = pn;
                }
                else
                {
                    pn.SetNextNode(cn.NextNode);
                }
            }
        }
		
        public EntryEnumerator EntryEnumerator
        {
            get
            {
                // The default enumerator has no site name and is not thread-safe.
                return GetEntryEnumerator(null, false);	
            }
        }

        public EntryEnumerator GetEntryEnumerator(bool threadSafe)
        {
            return GetEntryEnumerator(null, threadSafe);
        }

        public EntryEnumerator GetEntryEnumerator(string siteName)
        {
            return new EntryEnumerator(this, siteName, false);
        }
        
        public EntryEnumerator GetEntryEnumerator(string siteName, bool threadSafe)
        {
            return new EntryEnumerator(this, siteName, threadSafe);
        }

        /// <summary>
        /// Each entry's first and last nodes are detached before the base table is emptied. The
        /// links between the nodes themselves are left as they are.
        /// </summary>
        public override void Clear()
        {
            foreach (SiteEntry se in this.Values)
            {
                se.firstNode = null;
                se.lastNode = null;
            }
            base.Clear();
        }
    }
}
