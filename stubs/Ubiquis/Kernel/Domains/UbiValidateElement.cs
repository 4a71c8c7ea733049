// Stand-in for the Ubiquis framework's validated input element: the kinds of field a form submits.
namespace Ubiquis.Kernel.Domains
{
    public class UbiValidateElement
    {
        public enum FieldTypeEnum { Text, CheckBox, InputRadio }
    }
}
