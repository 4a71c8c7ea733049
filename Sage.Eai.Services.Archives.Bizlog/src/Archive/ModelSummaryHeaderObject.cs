using System;
using Ubiquis.Kernel.Collections;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// The table of contents of an application's archives, as the portal publishes it.
    /// </summary>
    [Serializable]
    public sealed class ModelSummaryHeaderObject : ArchivesObject, IModelSummaryHeader
    {
        private ModelSummaryHeaderObject(ModelSummaryHeaderModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private ModelSummaryHeaderModel Model
        {
            get { return (ModelSummaryHeaderModel)GetFactory(); }
        }

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string Name
        {
            get { return StringPropertyValue(Model.NameProperty); }
            set { SetStringPropertyValue(Model.NameProperty, value); }
        }

        public SummaryHeaderType TypeHeader
        {
            get { return (SummaryHeaderType)EnumPropertyValue(Model.TypeHeaderProperty); }
            set { SetEnumPropertyValue(Model.TypeHeaderProperty, value); }
        }

        public string CodeApplication
        {
            get { return StringPropertyValue(Model.CodeApplicationProperty); }
            set { SetStringPropertyValue(Model.CodeApplicationProperty, value); }
        }

        public string Version
        {
            get { return StringPropertyValue(Model.VersionProperty); }
            set { SetStringPropertyValue(Model.VersionProperty, value); }
        }

        public string DateCreation
        {
            get { return StringPropertyValue(Model.DateCreationProperty); }
            set { SetStringPropertyValue(Model.DateCreationProperty, value); }
        }

        public string SubName
        {
            get { return StringPropertyValue(Model.SubNameProperty); }
            set { SetStringPropertyValue(Model.SubNameProperty, value); }
        }

        public TypePeriode TypePeriod
        {
            get { return (TypePeriode)EnumPropertyValue(Model.TypePeriodProperty); }
            set { SetEnumPropertyValue(Model.TypePeriodProperty, value); }
        }

        [System.ComponentModel.Browsable(false)]
        public UbiList<IModelSummaryItem> ModelSummuryItem
        {
            get { return (UbiList<IModelSummaryItem>)CollectionPropertyValue(Model.ModelSummuryItemProperty); }
        }

        /// <summary>
        /// The entry of this table of contents that has the identifier.
        /// </summary>
        public IModelSummaryItem GetFromModelSummuryItem(string identifiantPere)
        {
            foreach (IModelSummaryItem item in ModelSummuryItem)
            {
                if (item.Identifiant == identifiantPere)
                {
                    return item;
                }
            }
            return null;
        }

        [Serializable]
        public sealed class Factory : ModelSummaryHeaderModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(ModelSummaryHeaderObject), "IModelSummaryHeader")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ModelSummaryHeaderObject(this, mainManager);
            }
        }
    }
}
