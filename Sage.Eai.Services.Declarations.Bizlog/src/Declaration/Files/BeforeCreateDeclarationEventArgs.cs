/*
 * Holds the inputs of a declaration about to be created: application info, portal info, tax
 * debtor, protocol declaration info and message body, all stored by the constructor as given.
 * Canceled starts at Yes and Locked at true, so anything reading these arguments sees a cancelled,
 * locked state unless something changes them.
 */
using Eai.Shell.Adaptor;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Model.Shared;
using Eai.Shell.Kernel;
using ProtocolTaxDebtorInfo = Eai.Services.Declarations.Protocol.TaxDebtorInfo;
using ProtocolDeclarationInfo = Eai.Services.Declarations.Protocol.DeclarationInfo;
using Ubiquis.Kernel.Core;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class BeforeCreateDeclarationEventArgs
    {
        public BeforeCreateDeclarationEventArgsState Canceled = BeforeCreateDeclarationEventArgsState.Yes;

        public EaiApplicationInfo AppInfo;
        public EaiPortalInfo PortalInfo;
        public ProtocolTaxDebtorInfo TaxDebtor;
        public ProtocolDeclarationInfo Info;
        public string Body;
        public bool Locked = true;

        public BeforeCreateDeclarationEventArgs(EaiApplicationInfo appInfo, EaiPortalInfo portalInfo, ProtocolTaxDebtorInfo taxDebtor,
            ProtocolDeclarationInfo info, string body)
        {
            AppInfo = appInfo;
            PortalInfo = portalInfo;
            TaxDebtor = taxDebtor;
            Info = info;
            Body = body;
        }
    }
}
