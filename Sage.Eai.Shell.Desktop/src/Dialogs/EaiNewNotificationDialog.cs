using Eai.Shell.Kernel;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Adds a notification e-mail address: the edit dialog opened on "Tous les services", an empty
    /// address, kept for every declaration.
    /// </summary>
    public class EaiNewNotificationDialog : EaiNotificationEMailDialog
    {
        public EaiNewNotificationDialog()
            : base(ServiceTypeEnum.Unknown, "", true)
        {
            Text = "Nouvelle adresse e-mail de notification";
        }

        public bool PersistantEmail
        {
            get { return PersistentEmail; }
        }
    }
}
