using System;
using System.IO;
using System.Linq;
using System.Xml;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// A file of an archive, tied to the entry of the table of contents that names it.
    /// </summary>
    [Serializable]
    public sealed class ArchiveSummaryItemObject : ArchivesObject, IArchiveSummaryItem
    {
        private ArchiveSummaryItemObject(ArchiveSummaryItemModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private ArchiveSummaryItemModel Model
        {
            get { return (ArchiveSummaryItemModel)GetFactory(); }
        }

        /// <summary>
        /// What describes the item: written by a transfer, read back, copied by DuplicateItem.
        /// </summary>
        private UbiProperty[] _describingProperties
        {
            get { return new[] { Model.FileNameProperty, Model.LabelProperty, Model.ModelSummaryProperty, Model.IdentifiantModelItemTocProperty, Model.CheckFileProperty }; }
        }

        #region Accessors

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string CheckFile
        {
            get { return StringPropertyValue(Model.CheckFileProperty); }
            set { SetStringPropertyValue(Model.CheckFileProperty, value); }
        }

        public string FileName
        {
            get { return StringPropertyValue(Model.FileNameProperty); }
            set { SetStringPropertyValue(Model.FileNameProperty, value); }
        }

        public string IdentifiantArchive
        {
            get { return StringPropertyValue(Model.IdentifiantArchiveProperty); }
            set { SetStringPropertyValue(Model.IdentifiantArchiveProperty, value); }
        }

        public string Label
        {
            get { return StringPropertyValue(Model.LabelProperty); }
            set { SetStringPropertyValue(Model.LabelProperty, value); }
        }

        public string ModelSummary
        {
            get { return StringPropertyValue(Model.ModelSummaryProperty); }
            set { SetStringPropertyValue(Model.ModelSummaryProperty, value); }
        }

        public string IdentifiantModelItemToc
        {
            get { return StringPropertyValue(Model.IdentifiantModelItemTocProperty); }
            set { SetStringPropertyValue(Model.IdentifiantModelItemTocProperty, value); }
        }

        public ArchiveItem ItemState
        {
            get { return (ArchiveItem)EnumPropertyValue(Model.ItemStateProperty); }
            set { SetEnumPropertyValue(Model.ItemStateProperty, value); }
        }

        [System.ComponentModel.Browsable(false)]
        public IArchive Archive
        {
            get { return (IArchive)GetPropertyValue(Model.ArchiveProperty); }
            set { IdentifiantArchive = value == null ? null : value.Identifiant; }
        }

        public string fileWithoutPath
        {
            get { return ArchiveManagerObject.FileWithoutPath(FileName); }
        }

        #endregion

        /// <summary>
        /// Points the XML file at a style sheet, which lies in the given folder of the medium.
        /// </summary>
        public void ModifyXmlFileWithStyleSheetFile(string xmlFile, string xmlStyleSheetFile, string xmlStyleSheetPath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(xmlFile);
            foreach (XmlProcessingInstruction old in document.ChildNodes.OfType<XmlProcessingInstruction>().Where(p => p.Name == "xml-stylesheet").ToList())
            {
                document.RemoveChild(old);
            }
            document.InsertBefore(document.CreateProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + xmlStyleSheetPath + "\\" + xmlStyleSheetFile + "\""), document.DocumentElement);
            document.Save(xmlFile);
        }

        /// <summary>
        /// Adds the item under eltHead, with its file's content (base 64) when asked and the file is there.
        /// </summary>
        public void BuildItemArchiveInXmlDoc(XmlDocument document, XmlElement eltHead, bool filesContents)
        {
            XmlElement element = (XmlElement)eltHead.AppendChild(document.CreateElement("Item"));
            foreach (UbiProperty property in _describingProperties)
            {
                element.SetAttribute(property.Name, StringPropertyValue(property) ?? "");
            }
            element.SetAttribute(Model.ItemStateProperty.Name, ((int)ItemState).ToString());
            if (filesContents && File.Exists(FileName))
            {
                element.InnerText = Convert.ToBase64String(File.ReadAllBytes(FileName));
            }
        }

        /// <summary>
        /// Takes the item from an element that BuildItemArchiveInXmlDoc wrote, for the archive of that identifier, waiting
        /// to be recorded unless absent; the file it carries is written to the folder when one is given.
        /// </summary>
        internal void FromXml(XmlElement element, string identifiantArchive, string folder)
        {
            Identifiant = Guid.NewGuid().ToString();
            IdentifiantArchive = identifiantArchive;
            foreach (UbiProperty property in _describingProperties)
            {
                SetStringPropertyValue(property, element.GetAttribute(property.Name));
            }
            ItemState = (ArchiveItem)Enum.Parse(typeof(ArchiveItem), element.GetAttribute(Model.ItemStateProperty.Name)) == ArchiveItem.Absent ? ArchiveItem.Absent : ArchiveItem.EnAttente;
            if (folder != null && element.InnerText.Length > 0)
            {
                Directory.CreateDirectory(folder);
                FileName = Path.Combine(folder, fileWithoutPath);
                File.WriteAllBytes(FileName, Convert.FromBase64String(element.InnerText));
            }
        }

        public void ChangeState(ArchiveItem state)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                ItemState = state;
                scope.Commit();
            }
        }

        /// <summary>
        /// A copy of the item for the archive of that identifier, waiting to be recorded again.
        /// </summary>
        public IArchiveSummaryItem DuplicateItem(string identifiant)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                ArchiveSummaryItemObject copy = (ArchiveSummaryItemObject)MainManager.ArchiveManager.CreateArchiveSummaryItem();
                foreach (UbiProperty property in _describingProperties)
                {
                    copy.SetStringPropertyValue(property, StringPropertyValue(property));
                }
                copy.Identifiant = Guid.NewGuid().ToString();
                copy.IdentifiantArchive = identifiant;
                copy.ItemState = ItemState == ArchiveItem.Absent ? ArchiveItem.Absent : ArchiveItem.EnAttente;
                scope.Commit();
                return copy;
            }
        }

        [Serializable]
        public sealed class Factory : ArchiveSummaryItemModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(ArchiveSummaryItemObject), "IArchiveSummaryItem")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ArchiveSummaryItemObject(this, mainManager);
            }
        }
    }
}
