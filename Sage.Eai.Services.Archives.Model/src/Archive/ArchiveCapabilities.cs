using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Core;

namespace Eai.Services.Archives.Model.Archive
{
	/// <summary>
	/// Defines Share specific Capabilities.
	/// </summary>
	public sealed class ArchiveCapabilities
	{
        #region Variables

        /// <summary>
        /// Cached after the first lookup; the lazy initialisation is not locked, so two threads may
        /// both perform the lookup.
        /// </summary>
        private static EdiArchiveCapabilities _capabilities;

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor, so the class is used only through its static members.
        /// </summary>
        private ArchiveCapabilities() {}

        #endregion

        /// <summary>
        /// Returns a static instance of the customer specific capabilities.
        /// </summary>
		public static EdiArchiveCapabilities Instance
		{
            get
			{
                if (_capabilities == null)
				{
                    // The cast throws if the manager returns a different capabilities type for
                    // this key.
                    _capabilities = (EdiArchiveCapabilities)UbiCapabilitiesManager.GetCapabilities(typeof(EdiArchiveCapabilities));
                }

                return _capabilities;
            }
        }

        /// <summary>
        /// Returns AuthorizationPortalName.
        /// </summary>
        public static string AuthorizationPortalName
        {
            get
            {
                return ArchiveBaseStrings.AuthorizationPortalName;
            }
        }
	} // class ArchiveCapabilities
} // namespace Eai.Services.Archives.Model.Archive
