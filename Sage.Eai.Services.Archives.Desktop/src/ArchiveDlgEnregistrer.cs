/*
 * Shows a dialog where the user picks a drive or folder for an archive's files, shows the archive
 * size and the free, used and total space of that drive, and on confirmation copies the files
 * there. The constructor fills the destination list from the logical drives and the saved
 * preference, then sums and counts the archive files that exist. Each change of selection
 * refreshes the space labels and the pie series. The save button checks the portal login, asks the
 * manager for authorization, writes a table of contents, builds the folder tree, copies the files
 * and the style images, then records the new archive state. Failures are turned into archive
 * states and exposed through IsError and MessageError, with the dialog result set to Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using Ubiquis.Desktop.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Model.Services;
using Eai.Services.Archives.Model.Archive;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Domains;

namespace Eai.Services.Archives.Desktop
{
    internal partial class ArchiveDlgEnregistrer : Form
    {
        /// <summary>
        /// Releases the designer container's components only when called from Dispose rather than
        /// from a finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Builds the layout and wires three handlers: the combo's selection change, the browse
        /// button and the save button. Because the save button's DialogResult is OK, the form
        /// closes after its click unless the handler sets DialogResult to something else. The
        /// chart's 3D settings made here are changed again by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this._panel1 = new System.Windows.Forms.Panel();
            this._comboFolderSto = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._labelCapacity = new System.Windows.Forms.Label();
            this._labelTotalSpaceMega = new System.Windows.Forms.Label();
            this._labelTotalSpaceOctet = new System.Windows.Forms.Label();
            this._labelFreeSpaceMega = new System.Windows.Forms.Label();
            this._labelUsedSpaceMega = new System.Windows.Forms.Label();
            this._labelFreeSpaceOctet = new System.Windows.Forms.Label();
            this._labelUsedSpaceOctet = new System.Windows.Forms.Label();
            this._labelFreeSpace = new System.Windows.Forms.Label();
            this._labelUsedSpace = new System.Windows.Forms.Label();
            this._chartDisque = new Syncfusion.Windows.Forms.Chart.ChartControl();
            this._textBoxTailleArchive = new System.Windows.Forms.TextBox();
            this._chkboxVerif = new System.Windows.Forms.CheckBox();
            this._labelNecessarySpace = new System.Windows.Forms.Label();
            this._btnParcourir = new System.Windows.Forms.Button();
            this._labelArchiveSize = new System.Windows.Forms.Label();
            this._labelDriver = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            this._btnGraver = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _panel1
            // 
            this._panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._panel1.Controls.Add(this._comboFolderSto);
            this._panel1.Controls.Add(this.groupBox1);
            this._panel1.Controls.Add(this._labelCapacity);
            this._panel1.Controls.Add(this._labelTotalSpaceMega);
            this._panel1.Controls.Add(this._labelTotalSpaceOctet);
            this._panel1.Controls.Add(this._labelFreeSpaceMega);
            this._panel1.Controls.Add(this._labelUsedSpaceMega);
            this._panel1.Controls.Add(this._labelFreeSpaceOctet);
            this._panel1.Controls.Add(this._labelUsedSpaceOctet);
            this._panel1.Controls.Add(this._labelFreeSpace);
            this._panel1.Controls.Add(this._labelUsedSpace);
            this._panel1.Controls.Add(this._chartDisque);
            this._panel1.Controls.Add(this._textBoxTailleArchive);
            this._panel1.Controls.Add(this._chkboxVerif);
            this._panel1.Controls.Add(this._labelNecessarySpace);
            this._panel1.Controls.Add(this._btnParcourir);
            this._panel1.Controls.Add(this._labelArchiveSize);
            this._panel1.Controls.Add(this._labelDriver);
            this._panel1.Location = new System.Drawing.Point(12, 65);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(609, 345);
            this._panel1.TabIndex = 0;
            // 
            // _comboFolderSto
            // 
            this._comboFolderSto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboFolderSto.FormattingEnabled = true;
            this._comboFolderSto.Location = new System.Drawing.Point(142, 15);
            this._comboFolderSto.Name = "_comboFolderSto";
            this._comboFolderSto.Size = new System.Drawing.Size(308, 21);
            this._comboFolderSto.TabIndex = 35;
            this._comboFolderSto.SelectedIndexChanged += new System.EventHandler(this._comboFolderSto_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(146, 161);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 8);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            // 
            // _labelCapacity
            // 
            this._labelCapacity.AutoSize = true;
            this._labelCapacity.Location = new System.Drawing.Point(144, 180);
            this._labelCapacity.Name = "_labelCapacity";
            this._labelCapacity.Size = new System.Drawing.Size(55, 13);
            this._labelCapacity.TabIndex = 33;
            this._labelCapacity.Text = "Capacité :";
            // 
            // _labelTotalSpaceMega
            // 
            this._labelTotalSpaceMega.AutoSize = true;
            this._labelTotalSpaceMega.Location = new System.Drawing.Point(429, 180);
            this._labelTotalSpaceMega.Name = "_labelTotalSpaceMega";
            this._labelTotalSpaceMega.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._labelTotalSpaceMega.Size = new System.Drawing.Size(40, 13);
            this._labelTotalSpaceMega.TabIndex = 32;
            this._labelTotalSpaceMega.Text = "xxx Mo";
            this._labelTotalSpaceMega.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelTotalSpaceOctet
            // 
            this._labelTotalSpaceOctet.AutoSize = true;
            this._labelTotalSpaceOctet.Location = new System.Drawing.Point(302, 180);
            this._labelTotalSpaceOctet.Name = "_labelTotalSpaceOctet";
            this._labelTotalSpaceOctet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._labelTotalSpaceOctet.Size = new System.Drawing.Size(61, 13);
            this._labelTotalSpaceOctet.TabIndex = 31;
            this._labelTotalSpaceOctet.Text = "xxxx Octets";
            this._labelTotalSpaceOctet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelFreeSpaceMega
            // 
            this._labelFreeSpaceMega.AutoSize = true;
            this._labelFreeSpaceMega.Location = new System.Drawing.Point(429, 142);
            this._labelFreeSpaceMega.Name = "_labelFreeSpaceMega";
            this._labelFreeSpaceMega.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._labelFreeSpaceMega.Size = new System.Drawing.Size(40, 13);
            this._labelFreeSpaceMega.TabIndex = 30;
            this._labelFreeSpaceMega.Text = "xxx Mo";
            this._labelFreeSpaceMega.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelUsedSpaceMega
            // 
            this._labelUsedSpaceMega.AutoSize = true;
            this._labelUsedSpaceMega.Location = new System.Drawing.Point(429, 121);
            this._labelUsedSpaceMega.Name = "_labelUsedSpaceMega";
            this._labelUsedSpaceMega.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._labelUsedSpaceMega.Size = new System.Drawing.Size(40, 13);
            this._labelUsedSpaceMega.TabIndex = 29;
            this._labelUsedSpaceMega.Text = "xxx Mo";
            this._labelUsedSpaceMega.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelFreeSpaceOctet
            // 
            this._labelFreeSpaceOctet.AutoSize = true;
            this._labelFreeSpaceOctet.Location = new System.Drawing.Point(302, 142);
            this._labelFreeSpaceOctet.Name = "_labelFreeSpaceOctet";
            this._labelFreeSpaceOctet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._labelFreeSpaceOctet.Size = new System.Drawing.Size(61, 13);
            this._labelFreeSpaceOctet.TabIndex = 28;
            this._labelFreeSpaceOctet.Text = "xxxx Octets";
            this._labelFreeSpaceOctet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelUsedSpaceOctet
            // 
            this._labelUsedSpaceOctet.AutoSize = true;
            this._labelUsedSpaceOctet.Location = new System.Drawing.Point(302, 121);
            this._labelUsedSpaceOctet.Name = "_labelUsedSpaceOctet";
            this._labelUsedSpaceOctet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this._labelUsedSpaceOctet.Size = new System.Drawing.Size(61, 13);
            this._labelUsedSpaceOctet.TabIndex = 27;
            this._labelUsedSpaceOctet.Text = "xxxx Octets";
            this._labelUsedSpaceOctet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _labelFreeSpace
            // 
            this._labelFreeSpace.AutoSize = true;
            this._labelFreeSpace.Location = new System.Drawing.Point(144, 142);
            this._labelFreeSpace.Name = "_labelFreeSpace";
            this._labelFreeSpace.Size = new System.Drawing.Size(71, 13);
            this._labelFreeSpace.TabIndex = 26;
            this._labelFreeSpace.Text = "Espace libre :";
            // 
            // _labelUsedSpace
            // 
            this._labelUsedSpace.AutoSize = true;
            this._labelUsedSpace.Location = new System.Drawing.Point(144, 121);
            this._labelUsedSpace.Name = "_labelUsedSpace";
            this._labelUsedSpace.Size = new System.Drawing.Size(78, 13);
            this._labelUsedSpace.TabIndex = 25;
            this._labelUsedSpace.Text = "Espace utilisé :";
            // 
            // _chartDisque
            // 
            this._chartDisque.AutoHighlight = true;
            this._chartDisque.BackColor = System.Drawing.SystemColors.Control;
            this._chartDisque.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Control);
            this._chartDisque.ChartArea.BackInterior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Control);
            this._chartDisque.ChartArea.BorderColor = System.Drawing.SystemColors.Control;
            this._chartDisque.ChartArea.BorderWidth = 20;
            this._chartDisque.ChartArea.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this._chartDisque.Depth = 20F;
            this._chartDisque.DisplayChartContextMenu = false;
            this._chartDisque.DisplaySeriesContextMenu = false;
            this._chartDisque.Legend.TabIndex = 3;
            this._chartDisque.Legends.Add(this._chartDisque.Legend);
            this._chartDisque.KeyZoom = true;
            this._chartDisque.Location = new System.Drawing.Point(255, 211);
            this._chartDisque.Name = "_chartDisque";
            this._chartDisque.PrimaryXAxis.ScrollBar = null;
            this._chartDisque.PrimaryYAxis.ScrollBar = null;
            this._chartDisque.RealMode3D = true;
            this._chartDisque.Series3D = true;
            this._chartDisque.ShadowColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(169)))), ((int)(((byte)(169)))), ((int)(((byte)(169))))));
            this._chartDisque.ShowLegend = false;
            this._chartDisque.Size = new System.Drawing.Size(198, 105);
            this._chartDisque.TabIndex = 24;
            this._chartDisque.Title.Name = "Def_title";
            this._chartDisque.Title.Size = new System.Drawing.Size(8, 8);
            this._chartDisque.Title.TabIndex = 2;
            this._chartDisque.Titles.Add(this._chartDisque.Title);
            this._chartDisque.Visible = false;
            this._chartDisque.Enabled = false;
            this._chartDisque.Legend.BackColor = System.Drawing.SystemColors.Control;
            this._chartDisque.Legend.Font = new System.Drawing.Font("Verdana", 10F);
            this._chartDisque.Legend.IsWindowLess = false;
            this._chartDisque.Legend.Location = new System.Drawing.Point(182, 10);
            this._chartDisque.Legend.Orientation = Syncfusion.Windows.Forms.Chart.ChartOrientation.Horizontal;
            this._chartDisque.Legend.Position = Syncfusion.Windows.Forms.Chart.ChartDock.Bottom;
            this._chartDisque.Legend.RepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.None;
            this._chartDisque.Legend.Visible = false;
            this._chartDisque.LegendPosition = Syncfusion.Windows.Forms.Chart.ChartDock.Bottom;
            this._chartDisque.Title.Visible = false;
            // 
            // _textBoxTailleArchive
            // 
            this._textBoxTailleArchive.Enabled = false;
            this._textBoxTailleArchive.Location = new System.Drawing.Point(142, 50);
            this._textBoxTailleArchive.Name = "_textBoxTailleArchive";
            this._textBoxTailleArchive.Size = new System.Drawing.Size(100, 20);
            this._textBoxTailleArchive.TabIndex = 23;
            // 
            // _chkboxVerif
            // 
            this._chkboxVerif.AutoSize = true;
            this._chkboxVerif.Location = new System.Drawing.Point(142, 90);
            this._chkboxVerif.Name = "_chkboxVerif";
            this._chkboxVerif.Size = new System.Drawing.Size(179, 17);
            this._chkboxVerif.TabIndex = 15;
            this._chkboxVerif.Text = "Vérification après enregistrement";
            this._chkboxVerif.UseVisualStyleBackColor = true;
            // 
            // _labelNecessarySpace
            // 
            this._labelNecessarySpace.AutoSize = true;
            this._labelNecessarySpace.Location = new System.Drawing.Point(248, 53);
            this._labelNecessarySpace.Name = "_labelNecessarySpace";
            this._labelNecessarySpace.Size = new System.Drawing.Size(20, 13);
            this._labelNecessarySpace.TabIndex = 10;
            this._labelNecessarySpace.Text = "Ko";
            // 
            // _btnParcourir
            // 
            this._btnParcourir.AutoSize = true;
            this._btnParcourir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btnParcourir.Location = new System.Drawing.Point(456, 15);
            this._btnParcourir.Name = "_btnParcourir";
            this._btnParcourir.Size = new System.Drawing.Size(26, 23);
            this._btnParcourir.TabIndex = 8;
            this._btnParcourir.Text = "...";
            this._btnParcourir.UseVisualStyleBackColor = true;
            this._btnParcourir.Click += new System.EventHandler(this._btnParcourir_Click);
            // 
            // _labelArchiveSize
            // 
            this._labelArchiveSize.AutoSize = true;
            this._labelArchiveSize.Location = new System.Drawing.Point(12, 53);
            this._labelArchiveSize.Name = "_labelArchiveSize";
            this._labelArchiveSize.Size = new System.Drawing.Size(95, 13);
            this._labelArchiveSize.TabIndex = 2;
            this._labelArchiveSize.Text = "Taille de l\'archive :";
            // 
            // _labelDriver
            // 
            this._labelDriver.AutoSize = true;
            this._labelDriver.Location = new System.Drawing.Point(12, 22);
            this._labelDriver.Name = "_labelDriver";
            this._labelDriver.Size = new System.Drawing.Size(49, 13);
            this._labelDriver.TabIndex = 1;
            this._labelDriver.Text = "Lecteur :";
            // 
            // _labelTitle
            // 
            this._labelTitle.Location = new System.Drawing.Point(106, 21);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(515, 29);
            this._labelTitle.TabIndex = 1;
            this._labelTitle.Text = "Sélectionnez le média de stockage que vous souhaitez utiliser pour enregistrer cet" +
                "te archive";
            // 
            // _btnGraver
            // 
            this._btnGraver.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnGraver.Location = new System.Drawing.Point(465, 420);
            this._btnGraver.Name = "_btnGraver";
            this._btnGraver.Size = new System.Drawing.Size(75, 23);
            this._btnGraver.TabIndex = 2;
            this._btnGraver.Text = "Enregistrer";
            this._btnGraver.UseVisualStyleBackColor = true;
            this._btnGraver.Click += new System.EventHandler(this._btnGraver_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(546, 420);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Fermer";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _pictureBox
            // 
            this._pictureBox.Image = global::Eai.Services.Archives.Desktop.Properties.Resources.enregistrer;
            this._pictureBox.Location = new System.Drawing.Point(12, 9);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(71, 56);
            this._pictureBox.TabIndex = 32;
            this._pictureBox.TabStop = false;
            // 
            // ArchiveDlgEnregistrer
            // 
            this.AcceptButton = this._btnGraver;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(633, 450);
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnGraver);
            this.Controls.Add(this._labelTitle);
            this.Controls.Add(this._panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArchiveDlgEnregistrer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " Paramètres du média de stockage";
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Variables
        private IContainer components;
        private Panel _panel1;
        private Label _labelTitle;
        private Label _labelArchiveSize;
        private Label _labelDriver;
        private Button _btnGraver;
        private Button _btnCancel;
        private CheckBox _chkboxVerif;
        private Label _labelNecessarySpace;
        private Button _btnParcourir;
        private TextBox _textBoxTailleArchive;
        private Syncfusion.Windows.Forms.Chart.ChartControl _chartDisque;
        private Label _labelCapacity;
        private Label _labelTotalSpaceMega;
        private Label _labelTotalSpaceOctet;
        private Label _labelFreeSpaceMega;
        private Label _labelUsedSpaceMega;
        private Label _labelFreeSpaceOctet;
        private Label _labelUsedSpaceOctet;
        private Label _labelFreeSpace;
        private Label _labelUsedSpace;
        private GroupBox groupBox1;

        private PictureBox _pictureBox;
        private ComboBox _comboFolderSto;
        /// <summary>
        /// The archive being saved and its manager, both handed in by the caller and used again by
        /// the save handler.
        /// </summary>
        private IArchive _archive;
        private IArchiveManager _manager;
        /// <summary>
        /// Number of archive files found on disk by the constructor; the save handler sizes its
        /// file array with it.
        /// </summary>
        private int _countFiles = 0;

        private ArchiveDesktopService _desktopService;
        #endregion

        #region Constructor

        /// <summary>
        /// Filled only when saving throws; the caller reads it together with IsError once the
        /// dialog has closed.
        /// </summary>
        public string MessageError
        {
            get { return _messageError; }
        }

        public bool IsError
        {
            get { return _isError; }
        }

        private string _messageError;
        private bool _isError;

        /// <summary>
        /// Order matters: InitializeComponent must run first, because setting SelectedIndex below
        /// fires SelectedIndexChanged and reads the labels and the chart.
        /// </summary>
        public ArchiveDlgEnregistrer(ArchiveDesktopService desktopService, IArchive archive, IArchiveManager manager)
        {
            InitializeComponent();

            _desktopService = desktopService;
            //On desactive le chart 3D
            _chartDisque.Depth = 5;
            _chartDisque.Enabled = false;
            _chartDisque.Rotation = 0;
            _chartDisque.Height += 10;
            _chartDisque.Visible = false;

            //On recupere les preferences sur l'option post gravure
            _chkboxVerif.Checked = EaiPreferences.ArchiveGravureChecked;
            //on recupere les preferences sur le lecteur
            string preferenceLecteur = EaiPreferences.ArchiveGravureDiskPath;
            //on cherche les lecteurs disponibles
            string[] driveStrings = Environment.GetLogicalDrives();

            // Each logical drive becomes one entry holding its root name, such as "C:\", which
            // _manageLabel and the save handler later read back from the list.
            foreach (string lecteur in driveStrings)
            {
                DriveInfo d = new DriveInfo(lecteur);
                Console.WriteLine();
                try
                {
                    _comboFolderSto.Items.Add(d.Name);
                }
                catch (Exception e)
                {
                    // If adding the plain name throws, the entry becomes the name without its
                    // trailing separator, the exception text in brackets and the drive type, e.g.
                    // "E: (message) CDRom".
                    _comboFolderSto.Items.Add(d.Name.Substring(0, d.Name.Length - 1) + " (" + e.Message + ") " + d.DriveType);
                }
            }
            // Selecting the first drive raises SelectedIndexChanged, so the space labels are
            // filled before the dialog is shown.
            _comboFolderSto.SelectedIndex = 0;

            //Si la valeur est differente de null
            if (!String.IsNullOrEmpty(preferenceLecteur))
            {
                // The saved path is appended as a new entry, without checking whether it is
                // already in the list, and selecting it refreshes the labels for that path.
                int index = _comboFolderSto.Items.Add(preferenceLecteur);
                _comboFolderSto.SelectedIndex = index;
            }

            _archive = archive;
            _manager = manager;

            long taille = 0;
            if (archive != null)
            {
                // Only items whose file name is set and exists on disk count towards the size and
                // towards _countFiles; missing files are ignored.
                foreach (IArchiveSummaryItem item in archive.ArchiveSummuryItem)
                {
                    if ((item.FileName != null) && (File.Exists(item.FileName)))
                    {
                        FileInfo infoFichier = new FileInfo(item.FileName);
                        if (infoFichier != null)
                        {
                            taille += infoFichier.Length;
                            _countFiles++;
                        }
                    }
                }
                //On calcule la taille totale
                _textBoxTailleArchive.Text = _formatTaille(taille / 1024, "");
            }
            else
            {
                // A null archive shows a size of zero and leaves _countFiles at 0.
                _textBoxTailleArchive.Text = _formatTaille(0, "");
            }
        }

        /// <summary>
        /// Splits a number into groups of three digits separated by spaces, then appends the unit.
        /// Worked example: 1234567 gives "567 ", then "234 567 ", leaves 1 and returns "1 234 567
        /// Mo", with two spaces before the unit.
        /// </summary>
        private static string _formatTaille(long ivaleur, string extension)
        {
            long valeur = ivaleur;
            string resultat = "";
            // The test is false for values under 1000 and for any negative value, so those are
            // printed unchanged, e.g. 5 gives "5  Mo".
            while (valeur / 1000 > 0)
            {
                int petiteValeur = (int)(valeur % 1000);
                // The format "d3" pads inner groups with zeros, so 1005 becomes "1 005" rather
                // than "1 5".
                resultat = petiteValeur.ToString("d3", NumberFormatInfo.CurrentInfo) + " " + resultat;
                valeur = valeur / 1000;

            }
            resultat = valeur + " " + resultat + " " + extension;
            return resultat;
        }

        #endregion
        #region private function

        /// <summary>
        /// Reads the selected entry as a path and shows its drive's free, total and used space,
        /// each once in bytes and once in megabytes. Used space is total minus available free
        /// space.
        /// </summary>
        private void _manageLabel()
        {
            //On recupere le lecteur
            string lecteur = _comboFolderSto.Items[_comboFolderSto.SelectedIndex].ToString();
            // Any failure in this block, such as a drive that is not ready or an entry carrying an
            // error text, replaces all six space labels with the disk error text.
            try
            {

                DriveInfo infoLecteur = new DriveInfo(lecteur);
                //On affiche la taille disponible en octets
                _labelFreeSpaceOctet.Text = _formatTaille(infoLecteur.AvailableFreeSpace, EaiDesktopArchiveStringsBase.ArchiveOctets);
                //On l'affiche en Mo
                _labelFreeSpaceMega.Text = _formatTaille(infoLecteur.AvailableFreeSpace / (1024 * 1024), EaiDesktopArchiveStringsBase.ArchiveMega);
                //on affiche la capacité totale en octets
                _labelTotalSpaceOctet.Text = _formatTaille(infoLecteur.TotalSize, EaiDesktopArchiveStringsBase.ArchiveOctets);
                //On l'affiche en Mo
                _labelTotalSpaceMega.Text = _formatTaille(infoLecteur.TotalSize / (1024 * 1024), EaiDesktopArchiveStringsBase.ArchiveMega);
                //On affiche la taille utilisée en octets
                _labelUsedSpaceOctet.Text = _formatTaille(infoLecteur.TotalSize - infoLecteur.AvailableFreeSpace, EaiDesktopArchiveStringsBase.ArchiveOctets);
                //On l'affiche en Mo
                _labelUsedSpaceMega.Text = _formatTaille((infoLecteur.TotalSize - infoLecteur.AvailableFreeSpace) / (1024 * 1024), EaiDesktopArchiveStringsBase.ArchiveMega);

                // The series list is cleared first so that each selection change leaves a single
                // pie series instead of adding another one.
                _chartDisque.Series.Clear();
                Syncfusion.Windows.Forms.Chart.ChartSeries serie1 = _chartDisque.Model.NewSeries("Test", Syncfusion.Windows.Forms.Chart.ChartSeriesType.Pie);

                // Point 0 holds the free megabytes and point 1 the used megabytes; the integer
                // division happens before the cast to double.
                serie1.Points.Add(0, (double)(infoLecteur.AvailableFreeSpace / (1024 * 1024)));

                serie1.Points.Add(1, (double)((infoLecteur.TotalSize - infoLecteur.AvailableFreeSpace) / (1024 * 1024)));

                _chartDisque.Series.Add(serie1);
            }
            catch (Exception)
            {
                _labelFreeSpaceOctet.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
                _labelFreeSpaceMega.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
                _labelTotalSpaceOctet.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
                _labelTotalSpaceMega.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
                _labelUsedSpaceOctet.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
                _labelUsedSpaceMega.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
            }
        }
        #endregion
        #region Control Events
        /// <summary>
        /// Lets the user pick any folder as the destination. A new path is appended and selected; a
        /// path already in the list is found again and selected. Both cases fire
        /// SelectedIndexChanged and refresh the labels.
        /// </summary>
        private void _btnParcourir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog BrowserDialog = new FolderBrowserDialog();
            BrowserDialog.Description = "Enregistrer sous... ";
            if (BrowserDialog.ShowDialog() == DialogResult.OK)
            {
                //Si le chemin n'existe pas dans la combobox
                if (!_comboFolderSto.Items.Contains(BrowserDialog.SelectedPath))
                {
                    //on l'ajoute à la liste
                    int index = _comboFolderSto.Items.Add(BrowserDialog.SelectedPath);
                    //on le marque comme selectionner
                    _comboFolderSto.SelectedItem = _comboFolderSto.Items[index];
                }
                else
                {
                    //Sinon on recupere son index
                    int index = _comboFolderSto.FindString(BrowserDialog.SelectedPath);
                    //On marque le chemin comme selectionné
                    if (index >= 0) _comboFolderSto.SelectedItem = _comboFolderSto.Items[index];
                }
            }
        }

        /// <summary>
        /// Runs when the user confirms. The sequence is: login check, authorization request, table
        /// of contents, folder tree, file copy, style image copy, state changes. Any exception
        /// stops the sequence and goes to the catch block, which records a state and sets
        /// DialogResult to Abort. If authorization is refused, nothing is copied and the dialog
        /// still closes with OK.
        /// </summary>
        private void _btnGraver_Click(object sender, EventArgs e)
        {
            //Verifier si le password login est correctement rempli ou bien s'il le login Centralized ou PRESARC
            if ((!_manager.MainManager.EaiMainManager.SharedManager.NeedVerifyLoginPassword(_archive.Identifiant,
                                                                                           ArchiveCapabilities.Instance.
                                                                                               AuthorizationPortalName)) &&
                (!_desktopService.DesktopManager.MainForm.CreatePortalLogin(_archive.SerialNumber)))
            {
                //On pop un message 
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName,
                                 EaiDesktopArchiveStringsBase.ArchiveLoginPasswordMissing);
                //on remet la variable à null pour re-selectionner un bon lecteur
                this.DialogResult = DialogResult.None;
                // This early return skips the save of the drive preference at the end of the
                // method.
                return;
            }


            // The array is sized with the count taken by the constructor, so the same filter (name
            // set and file present) must be applied here to fill it exactly.
            string[] fichiers = new string[_countFiles];
            int i = 0;
            foreach (IArchiveSummaryItem item in _archive.ArchiveSummuryItem)
            {
                if ((item.FileName != null) && (File.Exists(item.FileName)))
                {
                    fichiers[i] = item.FileName;
                    i++;
                }
            }
            //maintenant on met le fichier xml associé au facturxParameter classé au bon endroit (verif nom + date)
            string racine = _comboFolderSto.Items[_comboFolderSto.SelectedIndex].ToString();

            // racine2 keeps the chosen root, while racine receives the full destination folder
            // built from the company, source and period.
            string racine2 = racine;

            //path de la racine vers un premier niveau
            racine = ArchiveFonctionUtile.ConstruitNomArborescence(racine, UbiString.MakeValidFileName(_archive.Societe), _archive.SourceData,
                                                       _archive.PeriodBegin, _archive.PeriodeEnd, _archive.TypePeriod);

            XmlDocument tdm = null;

            // Both period bounds are parsed with the current culture outside the try block, so a
            // parse error here is not turned into an archive state.
            DateTime toto = DateTime.Parse(_archive.PeriodBegin);
            DateTime tata = DateTime.Parse(_archive.PeriodeEnd);
            string shortFolderName = null;

            string[] tabLienCopie;
            try
            {
                //on cherche le dossier
                shortFolderName = racine2 + "\\Scl " + UbiString.MakeValidFileName(_archive.Societe) + " " + _archive.SourceData +
                                      " " + ArchiveFonctionUtile.ContruitDossierAnnee(toto, tata) + ".xml";
                //on verifie que l'user est authorisé à graver et on demande au portail de renvoyer les paramètres
                if (_manager.GetArchiveAuthorizationFromService(_archive, shortFolderName))
                {
                    
                    //et on le cree
                    if (racine2.EndsWith(@"\", false, null))
                    {
                        // For a root ending in a separator, e.g. "D:\", cutting one character less
                        // keeps the leading backslash; the built path is expected to begin with
                        // the root, so both branches give a relative path such as "\X\Y".
                        tdm = ArchiveFonctionUtile.CreateTOC(racine.Substring(racine2.Length - 1), _archive);

                        // The table of contents is written as an HTML file directly in the root,
                        // with a name made from the company, source and year folder.
                        ArchiveFonctionUtile.CreateTOCinFile(tdm,
                                                racine2 + "Table Matiere" + UbiString.MakeValidFileName(_archive.Societe) + " " + _archive.SourceData + " " +
                                                ArchiveFonctionUtile.ContruitDossierAnnee(toto, tata) + ".html"); 
                   
                    }
                    else
                    {
                        tdm =  ArchiveFonctionUtile.CreateTOC(racine.Substring(racine2.Length), _archive);
                        ArchiveFonctionUtile.CreateTOCinFile(tdm,
                                                racine2 + "\\Table Matiere" + UbiString.MakeValidFileName(_archive.Societe) + " " + _archive.SourceData + " " +
                                                ArchiveFonctionUtile.ContruitDossierAnnee(toto, tata) + ".html");
                    }                         

                    // The folder tree must exist before the copy below writes the archive files
                    // into racine.
                    ArchiveFonctionUtile.ContruitArborescence(racine2, UbiString.MakeValidFileName(_archive.Societe), _archive.SourceData,
                                       _archive.PeriodBegin, _archive.PeriodeEnd, _archive.TypePeriod);

                    //on copie les fichiers dans l'archi
                    CopyDialog.CopyFile(fichiers, racine, true);

                    //on copie les fichiers de style dans l'arborescence copiée
                    tabLienCopie = new string[] {UbiApplicationData.CommonFolder + "\\StyleSheets\\body-bg.png",
                                                UbiApplicationData.CommonFolder + "\\StyleSheets\\imprimer.png",
                                                UbiApplicationData.CommonFolder + "\\StyleSheets\\entete-bg.jpg",
                                                UbiApplicationData.CommonFolder + "\\StyleSheets\\logo-sage.png"
                                                };



                    // The style images go to the root, next to the table of contents, not to the
                    // archive folder.
                    CopyDialog.CopyFile(tabLienCopie, racine2, true);

                    //Mdofication du status
                    try
                    {
                        // A failure while recording the state is only shown to the user; it does
                        // not stop the items below from being marked Recorded.
                        _archive.ChangeStateArchive(ArchiveState.Recorded, UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.Recorded).ToString(), racine, false);
                    }
                    catch (Exception ex)
                    {
                        UbiAlert.Error(ex.Message);
                    }
                    //Changement de l'etat des factures que l'on a graver
                    foreach (IArchiveSummaryItem item in _archive.ArchiveSummuryItem)
                    {
                        // File existence is checked again, so only the items whose file was
                        // present are marked as recorded.
                        if (File.Exists(item.FileName))
                        {
                            item.ChangeState(ArchiveItem.Recorded);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // From here on the dialog reports an error whatever the exception type, even for
                // an archive error kind that no case below handles; in that case MessageError
                // stays unset.
                _isError = true;
                ArchiveException ex2 = ex as ArchiveException;
                if (ex2 != null)
                {
                    switch (ex2.ArchiveError)
                    {
                        case ArchiveExceptionErrorEnum.Diconnect:
                            _messageError = UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.Diconnect).ToString();
                            // When the connection is lost, an archive already marked Recorded
                            // keeps that state; any other archive goes back to the waiting state.
                            ArchiveState statut = ArchiveState.WaitingState;
                            if (_archive.Status == ArchiveState.Recorded)
                                statut = ArchiveState.Recorded;
                            //Mettre à jour l'etat du flux
                            try
                            {

                                _archive.ChangeStateArchive(statut, _messageError, racine, false);
                            }
                            catch (Exception exdf)
                            {
                                UbiAlert.Error(exdf.Message);
                            }
                            break;
                        case ArchiveExceptionErrorEnum.Fail:
                            // A failure keeps the exception's own message when it has one,
                            // otherwise it uses the label of the Fail state.
                            if (String.IsNullOrEmpty(ex2.Message))
                                _messageError = UbiCSharpEnum.Domain.GetEnumLabel(ArchiveState.Fail).ToString();
                            else
                                _messageError = ex2.Message;
                            //Mettre à jour l'etat du flux
                            try
                            {
                                _archive.ChangeStateArchive(ArchiveState.Fail, _messageError, racine, false);
                            }
                            catch (Exception exdf)
                            {
                                UbiAlert.Error(exdf.Message);
                            }
                            break;

                        case ArchiveExceptionErrorEnum.Interupt:
                            _messageError = UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.WaitingState).ToString();
                            try
                            {
                                _archive.ChangeStateArchive(ArchiveState.WaitingState, _messageError, racine, false);
                            }
                            catch (Exception exdf)
                            {
                                UbiAlert.Error(exdf.Message);
                            }
                            break;

                    }
                }
                else
                {
                    // Any exception that is not an archive exception records the archive in the
                    // Error state.
                    _messageError = UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.Error).ToString();
                    try
                    {
                        _archive.ChangeStateArchive(ArchiveState.Error, _messageError, racine, false);
                    }
                    catch (Exception exdf)
                    {
                        UbiAlert.Error(exdf.Message);
                    }

                }
                // Abort replaces the OK result of the button, so the caller can tell a failed save
                // from a successful one.
                DialogResult = DialogResult.Abort;

            }

            //Sauvegarde du lecteur en preference
            EaiPreferences.ArchiveGravureDiskPath = _comboFolderSto.SelectedItem.ToString();
        }

        /// <summary>
        /// Every change of selection, whether from code or from the user, recomputes the drive
        /// figures shown.
        /// </summary>
        private void _comboFolderSto_SelectedIndexChanged(object sender, EventArgs e)
        {
            _manageLabel();
        }

        #endregion

    }
}
