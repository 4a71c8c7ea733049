/*
 * Holds the details of one signed file as plain get and set properties over private fields: host,
 * user and partner identifiers, file type, bank, bank code, service, order and transaction
 * identifiers, send date, signed and saved file names, a nonce, and signer blocks. Nothing here
 * validates, fills in or links the values; callers set each one.
 */
using System.Collections.Generic;

namespace Eai.Services.BankEbics.Desktop.Rdlc
{
    public class SignatureFichier
    {
        #region Data

        private string _hostId;
        private string _userId;
        private string _partnerId;
        private string _typeFile;

        private string _banque;
        private string _codeBanque;
        private string _service;
        private string _orderId;
        private string _transactionId;
        private string _dateEnvoi;
        private string _fichierSigne;
        private string _fichierSauvegarder;

        /// <summary>
        /// Kept apart from Blocks, and nothing in this class adds the current block to that list or
        /// keeps the two in step.
        /// </summary>
        private SignataireFichier _currentBlock;
        /// <summary>
        /// Has no initializer, so Blocks returns null until a caller assigns a list.
        /// </summary>
        private List<SignataireFichier> _blocks;
        private string _nonce;
        #endregion
        #region Accessors
        public string Nonce
        {
            get { return _nonce; }
            set { _nonce = value; }
        }
        public string FichierSauvegarder
        {
            get { return _fichierSauvegarder; }
            set { _fichierSauvegarder = value; }
        }
        /// <summary>
        /// The getter hands out the stored list itself, so changes a caller makes to it are seen by
        /// every other holder of this object; the setter swaps the whole reference.
        /// </summary>
        public List<SignataireFichier> Blocks
        {
            get { return _blocks; }
            set { _blocks = value; }
        }
        public SignataireFichier CurrentBlock
        {
            get { return _currentBlock; }
            set { _currentBlock = value; }
        }
        public string FichierSigne
        {
            get { return _fichierSigne; }
            set { _fichierSigne = value; }
        }
        public string TypeFile
        {
            get { return _typeFile; }
            set { _typeFile = value; }
        }
        public string HostId
        {
            get { return _hostId; }
            set { _hostId = value; }
        }

        /// <summary>
        /// Identification du banquier
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Compte de l'entreprise chez le banquier ( Code client )
        /// </summary>
        public string PartnerId
        {
            get { return _partnerId; }
            set { _partnerId = value; }
        }

        public string Banque
        {
            get { return _banque; }
            set { _banque = value; }
        }

        public string CodeBanque
        {
            get { return _codeBanque; }
            set { _codeBanque = value; }
        }
        public string Service
        {
            get { return _service; }
            set { _service = value; }
        }

        public string OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public string TransactionId
        {
            get { return _transactionId; }
            set { _transactionId = value; }
        }

        /// <summary>
        /// Kept as text with no parsing or formatting, so the date shows exactly as the caller
        /// supplied it.
        /// </summary>
        public string DateEnvoi
        {
            get { return _dateEnvoi; }
            set { _dateEnvoi = value; }
        }
        #endregion
    }
}
