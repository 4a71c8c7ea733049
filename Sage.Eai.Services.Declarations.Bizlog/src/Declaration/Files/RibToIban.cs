/*
 * Enums naming error codes, declaration-file actions and the states a before-create event may
 * take.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	public enum RibToIbanErrorCode
	{
        /// <summary>
        /// Numbering starts at 1, leaving 0 unnamed.
        /// </summary>
        Generic = 1,
		IsUpdating,
		NoExist,
        IsNotSendBack,
        NoSend

	}

	public enum ActionDeclarationFile
	{
        adSend = 0,
        adTranslate,
        adError,
    }

	public enum BeforeCreateDeclarationEventArgsState
	{
		Cancel = 0,
		Yes,
		No
	}
}
