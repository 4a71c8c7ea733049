    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class RibToIban {
        
        private string identifiantField;
        
        private int? countKoField;
        
        private RibToIbanRibToIbanElement[] ribToIbanElementField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Identifiant {
            get {
                return this.identifiantField;
            }
            set {
                this.identifiantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public int? CountKo {
            get {
                return this.countKoField;
            }
            set {
                this.countKoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RibToIbanElement", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RibToIbanRibToIbanElement[] RibToIbanElement {
            get {
                return this.ribToIbanElementField;
            }
            set {
                this.ribToIbanElementField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class RibToIbanRibToIbanElement {
        
        private string entityNameField;
        
        private string referenceTiersField;
        
        private string referenceInterneField;
        
        private string codePaysField;
        
        private string rIBField;
        
        private string iBANField;
        
        private string bICField;
        
        private int? codeEtatTraductionField;
        
        private string libelleErreurField;

        public RibToIbanRibToIbanElement() {
            this.entityNameField = "";
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.None)]
        public string EntityName {
            get {
                return this.entityNameField;
            }
            set {
                this.entityNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenceTiers {
            get {
                return this.referenceTiersField;
            }
            set {
                this.referenceTiersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ReferenceInterne {
            get {
                return this.referenceInterneField;
            }
            set {
                this.referenceInterneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodePays {
            get {
                return this.codePaysField;
            }
            set {
                this.codePaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RIB {
            get {
                return this.rIBField;
            }
            set {
                this.rIBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string IBAN {
            get {
                return this.iBANField;
            }
            set {
                this.iBANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string BIC {
            get {
                return this.bICField;
            }
            set {
                this.bICField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public int? CodeEtatTraduction {
            get {
                return this.codeEtatTraductionField;
            }
            set {
                this.codeEtatTraductionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LibelleErreur {
            get {
                return this.libelleErreurField;
            }
            set {
                this.libelleErreurField = value;
            }
        }
    }
