using Ubiquis.Kernel.Meta;
// ReSharper disable IdentifierTypo
// ReSharper disable CommentTypo
// ReSharper disable InconsistentNaming

namespace Eai.Services.Archives.Model.Main
{
    /// <summary>
    /// Values start at 1, so a default-initialized field holds 0, matching no level.
    /// </summary>
    public enum GdprLevel
    {
        Level1 = 1,
        Level2 = 2,
        Level3 = 3
    }
}
