using System.ComponentModel;
using Eai.Services.Archives.Model.Archive;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// A notification address of the Options tab, kept apart from the stored e-mail results until the tab is saved.
    /// </summary>
    public class ArchiveEMail
    {
        public ArchiveEMail()
        {
            TypeMail = TypeEmail.OnAll;
        }

        public ArchiveEMail(string applicationCode, string email, string identifiant, string libelleApplication,
                            bool onError, bool onSucces, TypeEmail typeMail)
        {
            ApplicationCode = applicationCode;
            Email = email;
            Identifiant = identifiant;
            LibelleApplication = libelleApplication;
            OnError = onError;
            OnSucces = onSucces;
            TypeMail = typeMail;
        }

        [DisplayName("Adresse e-mail")]
        public string Email { get; set; }

        [DisplayName("Application")]
        public string LibelleApplication { get; set; }

        [DisplayName("Notification")]
        public TypeEmail TypeMail { get; set; }

        [Browsable(false)]
        public string ApplicationCode { get; set; }

        [Browsable(false)]
        public string Identifiant { get; set; }

        [Browsable(false)]
        public bool OnError { get; set; }

        [Browsable(false)]
        public bool OnSucces { get; set; }
    }
}
