using Ubiquis.Kernel.Meta;
// ReSharper disable IdentifierTypo
// ReSharper disable CommentTypo
// ReSharper disable InconsistentNaming

namespace Eai.Services.Archives.Model.Main
{
    /// <summary>
    /// Pairs a property with its protection level; both fields are readonly, so the pairing cannot
    /// change after construction.
    /// </summary>
    public class GdprProperty
    {
        public readonly UbiProperty Property;
        public readonly GdprLevel Level;

        public GdprProperty(UbiProperty property, GdprLevel level)
        {
            Property = property;
            Level = level;
        }
    }
}
