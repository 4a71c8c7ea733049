namespace Eai.Shell.Desktop.Main
{
	/// <summary>
	/// The page shown when no other page is: it has no grid and offers no command.
	/// </summary>
	public class DoNothing : EaiGridPage
	{
	}
}
