/*
 * Sealed concrete strings class whose only member is a parameterless constructor that calls the
 * BkEBankEbicsStringsBase constructor.
 */
using Eai.Shell.Kernel;

namespace Eai.Services.BankEbics.Desktop
{
  sealed class BkEBankEbicsStrings : BkEBankEbicsStringsBase
  {
    public BkEBankEbicsStrings()
      : base()
    {
    }
  }
}
