/*
 * Exception type carrying an EdiTypeErrorCode, with an optional message.
 */
using Eai.Services.Declarations.Model.Declaration;
using Ubiquis.Kernel.Core;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files;

public class RibToIbanException : UbiException
{
  private EdiTypeErrorCode _code;

  public RibToIbanException(EdiTypeErrorCode code, string msg)
    : base(msg)
  {
    _code = code;
  }

  /// <summary>
  /// The code-only constructor uses an empty message, so callers rely on Code.
  /// </summary>
  public RibToIbanException(EdiTypeErrorCode code)
    : base("")
  {
    _code = code;
  }

  public EdiTypeErrorCode Code
  {
      get { return _code; }
  }
}
