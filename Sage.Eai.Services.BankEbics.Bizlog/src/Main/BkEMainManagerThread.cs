/*
 * Exposes one static method, RunAllThreads, whose body performs no work.
 */
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Bizlog.Main
{
    public class BkEMainManagerThread
    {
        public static void RunAllThreads()
        {
        }
    }
}
