
namespace Eai.Shell.Kernel
{
    /// <summary>
    ///     Corresponding OpCo Code (Couple Service - OpCo)
    /// </summary>
    public enum ServiceOpCoCodeEnum
    {
        /// <remarks>Inconnu</remarks>
        Unknown,
        /// <remarks />
        Ciel,
        /// <remarks />
        SageFrance,
        /// <remarks>Autres filiales nommées par les services</remarks>
        Cec,
        /// <remarks />
        Becas,
        /// <remarks />
        SAGEDIRECT,
        /// <remarks />
        GP,
        /// <remarks />
        Test,
    }
}
