using System;
using System.ComponentModel;
using System.Xml;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// An archive that an accounting program sent: the company and period it covers, its files (items) and the state
    /// of its recording.
    /// </summary>
    [Serializable]
    public sealed class ArchiveObject : ArchivesObject, IArchive
    {
        private ArchiveObject(ArchiveModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private ArchiveModel Model
        {
            get { return (ArchiveModel)GetFactory(); }
        }

        /// <summary>
        /// What describes the archive apart from its state: written by a transfer, read back, copied by Duplicate.
        /// </summary>
        private UbiProperty[] _describingProperties
        {
            get
            {
                return new[] { Model.IdFromOtherProperty, Model.SocieteProperty, Model.SiretProperty, Model.SerialNumberProperty, Model.CommentaireProperty,
                               Model.SourceDataProperty, Model.SourceArchiveProperty, Model.FileTableOfContentsProperty, Model.PeriodBeginProperty,
                               Model.PeriodeEndProperty, Model.CodeAppProperty, Model.VersionProperty, Model.IdentifiantModelTocProperty };
            }
        }

        #region Accessors

        public string SourceData
        {
            get { return StringPropertyValue(Model.SourceDataProperty); }
            set { SetStringPropertyValue(Model.SourceDataProperty, value); }
        }

        public string StatusLabel
        {
            get { return StringPropertyValue(Model.StatusLabelProperty); }
            set { SetStringPropertyValue(Model.StatusLabelProperty, value); }
        }

        public string PeriodBegin
        {
            get { return StringPropertyValue(Model.PeriodBeginProperty); }
            set { SetStringPropertyValue(Model.PeriodBeginProperty, value); }
        }

        public string PeriodeEnd
        {
            get { return StringPropertyValue(Model.PeriodeEndProperty); }
            set { SetStringPropertyValue(Model.PeriodeEndProperty, value); }
        }

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string Commentaire
        {
            get { return StringPropertyValue(Model.CommentaireProperty); }
            set { SetStringPropertyValue(Model.CommentaireProperty, value); }
        }

        public string SourceArchive
        {
            get { return StringPropertyValue(Model.SourceArchiveProperty); }
            set { SetStringPropertyValue(Model.SourceArchiveProperty, value); }
        }

        public string TargetArchive
        {
            get { return StringPropertyValue(Model.TargetArchiveProperty); }
            set { SetStringPropertyValue(Model.TargetArchiveProperty, value); }
        }

        public ArchiveState Status
        {
            get { return (ArchiveState)EnumPropertyValue(Model.StatusProperty); }
            set { SetEnumPropertyValue(Model.StatusProperty, value); }
        }

        public string IdFromOther
        {
            get { return StringPropertyValue(Model.IdFromOtherProperty); }
            set { SetStringPropertyValue(Model.IdFromOtherProperty, value); }
        }

        public string SerialNumber
        {
            get { return StringPropertyValue(Model.SerialNumberProperty); }
            set { SetStringPropertyValue(Model.SerialNumberProperty, value); }
        }

        public string CodeApp
        {
            get { return StringPropertyValue(Model.CodeAppProperty); }
            set { SetStringPropertyValue(Model.CodeAppProperty, value); }
        }

        public string FileTableOfContents
        {
            get { return StringPropertyValue(Model.FileTableOfContentsProperty); }
            set { SetStringPropertyValue(Model.FileTableOfContentsProperty, value); }
        }

        public string IdentifiantModelToc
        {
            get { return StringPropertyValue(Model.IdentifiantModelTocProperty); }
            set { SetStringPropertyValue(Model.IdentifiantModelTocProperty, value); }
        }

        public string Societe
        {
            get { return StringPropertyValue(Model.SocieteProperty); }
            set { SetStringPropertyValue(Model.SocieteProperty, value); }
        }

        public TypePeriode TypePeriod
        {
            get { return (TypePeriode)EnumPropertyValue(Model.TypePeriodProperty); }
            set { SetEnumPropertyValue(Model.TypePeriodProperty, value); }
        }

        public string FileSave
        {
            get { return StringPropertyValue(Model.FileSaveProperty); }
            set { SetStringPropertyValue(Model.FileSaveProperty, value); }
        }

        public bool IsArchive
        {
            get { return BooleanPropertyValue(Model.IsArchiveProperty); }
            set { SetBooleanPropertyValue(Model.IsArchiveProperty, value); }
        }

        public string Version
        {
            get { return StringPropertyValue(Model.VersionProperty); }
            set { SetStringPropertyValue(Model.VersionProperty, value); }
        }

        public UbiTimestamp CreationStamp
        {
            get { return TimestampPropertyValue(Model.CreationStampProperty); }
            set { SetTimestampPropertyValue(Model.CreationStampProperty, value); }
        }

        public UbiTimestamp ModificationStamp
        {
            get { return TimestampPropertyValue(Model.ModificationStampProperty); }
            set { SetTimestampPropertyValue(Model.ModificationStampProperty, value); }
        }

        public string Siret
        {
            get { return StringPropertyValue(Model.SiretProperty); }
            set { SetStringPropertyValue(Model.SiretProperty, value); }
        }

        [Browsable(false)]
        public UbiList<IArchiveSummaryItem> ArchiveSummuryItem
        {
            get { return (UbiList<IArchiveSummaryItem>)CollectionPropertyValue(Model.ArchiveSummuryItemProperty); }
        }

        [Browsable(false)]
        public IModelSummaryHeader ModelSummuryHeader
        {
            get { return (IModelSummaryHeader)GetPropertyValue(Model.ModelSummuryHeaderProperty); }
            set { IdentifiantModelToc = value == null ? null : value.Identifiant; }
        }

        #endregion

        /// <summary>
        /// The item of this archive that has the identifier.
        /// </summary>
        public IArchiveSummaryItem GetFromArchiveSummuryItem(string identifiantArchive)
        {
            foreach (IArchiveSummaryItem item in ArchiveSummuryItem)
            {
                if (item.Identifiant == identifiantArchive)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the archive with its files to an XML file that IArchiveManager.FileToArchiveBase reads on another
        /// computer; the archive is then marked as transferred there.
        /// </summary>
        public bool Transferer(string strName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.AppendChild(document.CreateElement("Archives")).AppendChild(ToXml(document, true));
                document.Save(strName);
                ChangeStateArchive(ArchiveState.Transfert, ArchiveManagerObject.StateLabel(ArchiveState.Transfert), strName, false);
                return true;
            }
            catch (Exception e)
            {
                UbiLog.Exception(e);
                return false;
            }
        }

        /// <summary>
        /// The archive as an element: what describes it, its period kind (by number), the portal login that goes with it, and its
        /// items (with their files' contents when asked).
        /// </summary>
        internal XmlElement ToXml(XmlDocument document, bool filesContents)
        {
            XmlElement element = document.CreateElement("Archive");
            element.SetAttribute("Identifiant", Identifiant);
            foreach (UbiProperty property in _describingProperties)
            {
                element.SetAttribute(property.Name, StringPropertyValue(property) ?? "");
            }
            element.SetAttribute(Model.TypePeriodProperty.Name, ((int)TypePeriod).ToString());
            EaiLogin login = MainManager.EaiMainManager.SharedManager.GetLoginByServiceName(ServiceCapabilities.Instance.AuthorizationPortalName + Identifiant);
            if (login != null)
            {
                element.SetAttribute("Login", login.Login);
            }
            foreach (IArchiveSummaryItem item in ArchiveSummuryItem)
            {
                item.BuildItemArchiveInXmlDoc(document, element, filesContents);
            }
            return element;
        }

        /// <summary>
        /// Takes what describes the archive from an element that ToXml wrote.
        /// </summary>
        internal void FromXml(XmlElement element)
        {
            foreach (UbiProperty property in _describingProperties)
            {
                SetStringPropertyValue(property, element.GetAttribute(property.Name));
            }
            TypePeriod = (TypePeriode)Enum.Parse(typeof(TypePeriode), element.GetAttribute(Model.TypePeriodProperty.Name));
        }

        /// <summary>
        /// Records the state reached by the archive, its label and where it went; gravure tells a disc from another
        /// medium, and is not kept.
        /// </summary>
        public void ChangeStateArchive(ArchiveState state, string label, string dest, bool gravure)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                Status = state;
                StatusLabel = label;
                TargetArchive = dest;
                scope.Commit();
            }
        }

        /// <summary>
        /// A new archive of the same files, to be recorded again: it starts "to do", and its items are copied.
        /// </summary>
        public IArchive Duplicate()
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                ArchiveObject copy = (ArchiveObject)MainManager.ArchiveManager.CreateArchive();
                foreach (UbiProperty property in _describingProperties)
                {
                    copy.SetStringPropertyValue(property, StringPropertyValue(property));
                }
                copy.Identifiant = Guid.NewGuid().ToString();
                copy.TypePeriod = TypePeriod;
                copy.TargetArchive = TargetArchive;
                copy.FileSave = FileSave;
                copy.Status = ArchiveState.ReceivedByPilote;
                copy.StatusLabel = ArchiveManagerObject.StateLabel(ArchiveState.ReceivedByPilote);
                foreach (IArchiveSummaryItem item in ArchiveSummuryItem)
                {
                    item.DuplicateItem(copy.Identifiant);
                }
                scope.Commit();
                return copy;
            }
        }

        /// <summary>
        /// Files the archive under a folder of the page's saved information.
        /// </summary>
        public IArchive UpdateArchiveFolderTag(string tag)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                FileSave = tag;
                scope.Commit();
            }
            return this;
        }

        [Serializable]
        public sealed class Factory : ArchiveModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(ArchiveObject), "IArchive")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ArchiveObject(this, mainManager);
            }
        }
    }
}
