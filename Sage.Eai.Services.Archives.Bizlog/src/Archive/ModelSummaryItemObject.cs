using System;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// An entry of a table of contents: the label of a file expected in the archive.
    /// </summary>
    [Serializable]
    public sealed class ModelSummaryItemObject : ArchivesObject, IModelSummaryItem
    {
        private ModelSummaryItemObject(ModelSummaryItemModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        private ModelSummaryItemModel Model
        {
            get { return (ModelSummaryItemModel)GetFactory(); }
        }

        public string ModelSummary
        {
            get { return StringPropertyValue(Model.ModelSummaryProperty); }
            set { SetStringPropertyValue(Model.ModelSummaryProperty, value); }
        }

        public string Identifiant
        {
            get { return StringPropertyValue(Model.IdentifiantProperty); }
            set { SetStringPropertyValue(Model.IdentifiantProperty, value); }
        }

        public string Label
        {
            get { return StringPropertyValue(Model.LabelProperty); }
            set { SetStringPropertyValue(Model.LabelProperty, value); }
        }

        public string FileName
        {
            get { return StringPropertyValue(Model.FileNameProperty); }
            set { SetStringPropertyValue(Model.FileNameProperty, value); }
        }

        public string IdentifiantPere
        {
            get { return StringPropertyValue(Model.IdentifiantPereProperty); }
            set { SetStringPropertyValue(Model.IdentifiantPereProperty, value); }
        }

        public bool IsModify
        {
            get { return BooleanPropertyValue(Model.IsModifyProperty); }
            set { SetBooleanPropertyValue(Model.IsModifyProperty, value); }
        }

        [System.ComponentModel.Browsable(false)]
        public IModelSummaryHeader ModelSummuryHeader
        {
            get { return (IModelSummaryHeader)GetPropertyValue(Model.ModelSummuryHeaderProperty); }
            set { IdentifiantPere = value == null ? null : value.Identifiant; }
        }

        [Serializable]
        public sealed class Factory : ModelSummaryItemModel
        {
            internal Factory(ArchivesModel model)
                : base(model, typeof(ModelSummaryItemObject), "IModelSummaryItem")
            {
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ModelSummaryItemObject(this, mainManager);
            }
        }
    }
}
