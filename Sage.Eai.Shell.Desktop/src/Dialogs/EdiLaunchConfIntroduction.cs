using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Wizard;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// First page of the launch configuration wizard: says what the wizard sets up, for the kind of
    /// product given (ServiceCapabilities.ProductType), and leads to the identification page.
    /// </summary>
    public class EdiLaunchConfIntroduction : UserControl, IUbiNamedWizardPage
    {
        private PictureBox _pictureBox;
        private Label _labelTitle;
        private Label _labelInfo;
        private Label _labelSuivant;

        public EdiLaunchConfIntroduction(string productType)
        {
            InitializeComponent();
            _pictureBox.BackgroundImage = ServiceCapabilities.Instance.InfoWizardImage;
            _labelInfo.Text = string.Format(CultureInfo.CurrentCulture, _labelInfo.Text,
                ServiceCapabilities.Instance.FullApplicationName, productType);
        }

        #region IUbiNamedWizardPage Members

        public string PageName
        {
            get { return "EdiLaunchConfIntroduction"; }
        }

        public string NextPageName
        {
            get { return "EdiLaunchConfIdentConnexion"; }
        }

        public bool IsValid()
        {
            // The page takes no input.
            return true;
        }

        public bool AllowsFinish()
        {
            return false;
        }

        public bool AllowsPrevious()
        {
            return false;
        }

        public bool AllowsCancel()
        {
            return true;
        }

        public void PageEnter(bool forwardDirection)
        {
        }

        public void PageLeave(bool forwardDirection)
        {
        }

        #endregion

        private void InitializeComponent()
        {
            _pictureBox = new PictureBox { Location = new Point(0, 0), Size = new Size(168, 388) };
            _labelTitle = new Label { Location = new Point(180, 16), Size = new Size(360, 44), Text = "Bienvenue dans l'assistant de configuration",
                Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0) };
            // {0} is the application name and {1} the kind of product.
            _labelInfo = new Label { Location = new Point(180, 68), Size = new Size(360, 100),
                Text = "Cet assistant vous aide à préparer {0} pour vos télétransmissions {1} : identification sur le portail, " +
                       "adresses e-mail de notification et conditions générales d'utilisation des services." };
            _labelSuivant = new Label { Location = new Point(180, 360), AutoSize = true, Text = "Cliquez sur Suivant pour continuer." };
            BackColor = Color.White;
            Controls.AddRange(new Control[] { _pictureBox, _labelTitle, _labelInfo, _labelSuivant });
            Name = "EdiLaunchConfIntroduction";
            Size = new Size(553, 388);
        }
    }
}
