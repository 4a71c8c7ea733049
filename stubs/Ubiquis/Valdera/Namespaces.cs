// Stand-in for the Valdera.Kernel.* names of the Ubiquis framework: the same types, reached through the Ubiquis.Kernel.*
// namespaces that the using projects import globally; these placeholders only let the Valdera using lines resolve.
namespace Valdera.Kernel.Core { internal static class NamespacePlaceholder {} }
namespace Valdera.Kernel.Collections { internal static class NamespacePlaceholder {} }
namespace Valdera.Kernel.Xml { internal static class NamespacePlaceholder {} }
namespace Valdera.Kernel.Cryptography { internal static class NamespacePlaceholder {} }
namespace Valdera.Kernel.DateTime { internal static class NamespacePlaceholder {} }
namespace Valdera.Kernel.Expressions { internal static class NamespacePlaceholder {} }
namespace Valdera.Kernel.Domains { internal static class NamespacePlaceholder {} }
