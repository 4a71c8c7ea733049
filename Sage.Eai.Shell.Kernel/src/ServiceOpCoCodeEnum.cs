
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
        /// <remarks>Filiales et sociétés nommées par les déclarations</remarks>
        FR,
        /// <remarks />
        SP,
        /// <remarks />
        UK,
        /// <remarks />
        BE,
        /// <remarks />
        IT,
        /// <remarks />
        FRSFPaie,
        /// <remarks />
        FRAltoGE,
        /// <remarks />
        AOC_COMPANY,
        /// <remarks />
        LAW_COMPANY,
    }
}
