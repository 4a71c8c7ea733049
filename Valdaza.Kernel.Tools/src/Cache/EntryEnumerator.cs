using System;
using System.Collections;
using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.Tools.Cache
{
    public class EntryEnumerator : IEnumerator
    {
        public sealed class ModeMove : UbiEnum
        {
            public const int RESOURCE_I = 1;
            public const int SITEHASH_I = 2;

            private ModeMove(int i) : base(i) { }

            public static readonly ModeMove RESOURCE = new ModeMove(RESOURCE_I);
            public static readonly ModeMove SITEHASH = new ModeMove(SITEHASH_I);

            public Domain DefaultDomain = new Domain(typeof(ModeMove));
        }

        /// <summary>
        /// In thread-safe mode it enumerates a copy made under the lock, so later changes to the
        /// cache are not seen.
        /// </summary>
        public EntryEnumerator(SiteHash hash, string siteName, bool threadSafe)
        {
            _siteName = siteName;
            if (threadSafe)
            {
                lock (hash.SyncRoot)
                {
                    _hash = (Hashtable)hash.Clone();
                }
            }
            else
            {
                _hash = hash;
            }
            Reset();
        }

        /// <summary>
        /// Alternates between two modes: SITEHASH finds the next matching site entry, and RESOURCE
        /// follows that entry's linked nodes.
        /// </summary>
        public bool MoveNext()
        {
            if (_mode == ModeMove.RESOURCE)
            {
                lock (_hash.SyncRoot)
                {
                    // Advances from the current node. The entry's firstNode is returned first by
                    // the SITEHASH step, so this step moves on to the following nodes, and stops
                    // at its lastNode: a lookup joins a site's chain onto the global one, whose
                    // nodes come with the global entry.
                    _currentNode = (_currentNode == _entry.lastNode) ? null : _currentNode.NextNode;
                }

                if (_currentNode == null)
                {
                    _mode = ModeMove.SITEHASH;
                    // At the end of an entry's chain, it recurses to move on to the next site.
                    return MoveNext();
                }

                return true;
            }

            if (_mode == ModeMove.SITEHASH)
            {
                var val = false;
                SiteEntry entry = null;

                while (!val)
                {
                    if (!_siteHashEnum.MoveNext())
                        return false;

                    entry = (SiteEntry)_siteHashEnum.Value;

                    if (_siteName == null)
                    {
                        val = true;
                    }
                    else
                    {
                        var key = (string)_siteHashEnum.Key;
                        // Keys are written as key#site, so they match by ending with "#" plus the site
                        // name, or by containing "#_global". A null site name accepts every entry.
                        if (key.EndsWith("#" + _siteName, StringComparison.Ordinal) || key.Contains("#_global"))
                        {
                            val = true;
                        }
                    }
                }

                // An entry whose firstNode is null is still reported, with Current returning null.
                _entry = entry;
                _currentNode = entry.firstNode;
                _mode = ModeMove.RESOURCE;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Restarts the site enumeration; Current is undefined until MoveNext is called.
        /// </summary>
        public void Reset()
        {
            _siteHashEnum = _hash.GetEnumerator();
            _mode = ModeMove.SITEHASH;
        }

        public object Current => _currentNode;

        private IDictionaryEnumerator _siteHashEnum;
        private UbiLinkedNode _currentNode;
        private SiteEntry _entry;
        private ModeMove _mode = ModeMove.SITEHASH;
        private readonly Hashtable _hash;
        private readonly string _siteName;
    }
}
