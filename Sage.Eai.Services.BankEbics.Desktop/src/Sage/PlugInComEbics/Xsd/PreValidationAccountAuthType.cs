/*
 * Extends AccountType with an Amount element for pre-validation account authorisation.
 * XmlSerializer writes the inherited members first and Amount after them.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, DebuggerStepThrough, XmlType(Namespace="http://www.ebics.org/H003"), DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432")]
    public class PreValidationAccountAuthType : AccountType
    {
        private AmountType amountField;

        public AmountType Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }
    }
}
