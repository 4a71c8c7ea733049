namespace Eai.Shell.Model.Shared
{
	/// <summary>
	/// Asks the user the portal password of a login found in a restored file; null when the user gives none.
	/// </summary>
	public delegate string AskPasswordPortal(string login);
}
