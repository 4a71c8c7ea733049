namespace Eai.Shell.Model.Shared
{
	/// <summary>
	/// Asks the user for the portal password of a login; null when the user cancels.
	/// </summary>
	public delegate string AskPasswordPortal(string login);
}
