/*
 * Immutable record that pairs a bank service with a transfer command Guid and a file name; the
 * three values are set only by the constructor and exposed through read-only properties.
 */
using System;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Collections;

namespace Eai.Services.BankEbics.Desktop
{
    internal class DefinitionTransfertTS
    {
        private BkEServiceBank _service;
        private Guid _cmdTransfert;
        private String _fileName;


        public DefinitionTransfertTS(BkEServiceBank service,Guid cmdTransfert,String fileName)
        {
            _service = service;
            _cmdTransfert = cmdTransfert;
            _fileName = fileName;
        }


        public Guid CmdTransfert { get { return _cmdTransfert; } }

        public BkEServiceBank Service { get { return _service; } }

        public String FileName { get { return _fileName; } }
    }
}
