/*
 * Stores one EBICS connection history entry and runs its transfer. Property accessors read and
 * write values through descriptors held by the nested Factory. The Factory also rewrites two old
 * TypeFichier labels when upgrading from a meta-model version below 1. Setting the state to
 * Preparation on the business layer appends the object to a static queue shared by every instance
 * and starts a thread. That thread waits for the session window and for its turn in the queue,
 * then sends or receives the file through the EBICS protocol. It records the outcome through
 * UpdateHistoriqueConnexion, which updates fields inside a transaction scope and, on a completed
 * transfer, creates a backup record and copies the file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Threading;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Shared;
using Sage.Ebics;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
	/// <summary>
	///	Persistent class of BkEHistoriqueConnexion business object.
	/// </summary>
	[Serializable()]
	public sealed class BkEHistoriqueConnexionObject : BkEEbicsObject, BkEHistoriqueConnexion
	{
        #region Factory class
		/// <summary>
		///	Factory class.
		/// </summary>
		[Serializable()]
		public sealed class Factory : BkEHistoriqueConnexionModel
		{
			/// <summary>
			/// Binds this factory to the model, to the object type and to the name
			/// "BkEHistoriqueConnexion", then creates the FactoryContext, which takes this factory
			/// as its model.
			/// </summary>
			internal Factory(BkEModel model) : base(model, typeof(BkEHistoriqueConnexionObject), "BkEHistoriqueConnexion")
			{
				 Context = new FactoryContext(this);
			}
			/// <summary>
			/// Instances are created here because the object constructor is private; each one is
			/// tied to the given main manager.
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager)
			{
				return new BkEHistoriqueConnexionObject(this, mainManager);
			}


			/// <summary>
			/// Tells the schema upgrade whether a custom patch is needed. It returns true only when
			/// the stored meta-model version is below 1, which is the same test
			/// UserDefinedSchemaPatch uses, so the two stay in step.
			/// </summary>
			protected override bool DefinesUserDefinedSchemaPatch(Ubiquis.Kernel.Meta.Information.IUbiInformation fromInfo)
			{
				// BOTH DLIB
				return fromInfo.BizlogMetaModelVersion < 1;
			}

			/// <summary>
			/// Adds SQL statements to the caller's list rather than running them. For a database
			/// below version 1, two UPDATE statements rename old TypeFichier labels in place; rows
			/// with other labels are untouched. The table name is concatenated into the SQL as
			/// given.
			/// </summary>
			protected override void UserDefinedSchemaPatch(Ubiquis.Kernel.Meta.Information.IUbiInformation fromInfo, Ubiquis.Kernel.Sql.UbiSqlConnection cnx, UbiCache cache, string tableName, IList<string> sqlCommands)
			{
				// BOTH DLIB
				if (fromInfo.BizlogMetaModelVersion < 1)
				{
					// Example: a row whose TypeFichier is 'Remise de SDD CORE' becomes 'Remise de
					// prélèvements SEPA'. The next statement does the same for the transfer label.
					sqlCommands.Add("UPDATE " + tableName + " SET TypeFichier = 'Remise de prélèvements SEPA' WHERE TypeFichier = 'Remise de SDD CORE'");
					sqlCommands.Add("UPDATE " + tableName + " SET TypeFichier = 'Remise de virements SEPA' WHERE TypeFichier = 'Remise de virement SEPA'");
				}
			}

            /// <summary>
            /// Adds no state of its own. It narrows the model type so that code holding the context
            /// can reach the history-specific property descriptors.
            /// </summary>
            public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext
			{
				internal FactoryContext(BkEHistoriqueConnexionModel model) : base(model)
				{
					this.FactoryContextConstructorUserCode();
				}

				/// <summary>
				/// Hides the base Model with a typed view. The cast holds because the constructor
				/// only accepts a BkEHistoriqueConnexionModel.
				/// </summary>
				public new BkEHistoriqueConnexionModel Model
				{
					get { return (BkEHistoriqueConnexionModel)base.Model; }
				}

				private void FactoryContextConstructorUserCode()
				{
					// Substitute by your own constructor code
				}

			}
		}
		#endregion

		#region public berties

        /// <summary>
        /// Every property below reads and writes through a descriptor taken from Model, so values
        /// live in the persistence layer rather than in fields of this class.
        /// </summary>
        public Guid InstanceIdService
        {
            get { return GuidPropertyValue(Model.InstanceIdServiceProperty); }
            set { SetGuidPropertyValue(Model.InstanceIdServiceProperty, value); }
        }

        /// <summary>
        /// The stored enum value is cast back to BkEEtatTransfert. IsFinal and the send thread both
        /// branch on it, and the thread's wait loop re-reads it to notice Interrompu.
        /// </summary>
        public BkEEtatTransfert EtatTransfert
        {
            get { return (BkEEtatTransfert)EnumPropertyValue(Model.EtatTransfertProperty); }
            set { SetEnumPropertyValue(Model.EtatTransfertProperty, value); }
        }

        /// <summary>
        /// When null, the send thread skips the session window wait. When set, it names the session
        /// whose HeureDeb and HeureFin bound the sending hours.
        /// </summary>
        public Guid? InstanceSession
        {
            get { return NullableGuidPropertyValue(Model.InstanceSessionProperty); }
            set { SetGuidPropertyValue(Model.InstanceSessionProperty, value); }
        }

        /// <summary>
        /// Holds the last outcome text. After a transfer it is the result code and result label
        /// joined by a space, and it is passed on when the transfer is counted.
        /// </summary>
        public string LibelleErreur
        {
            get { return StringPropertyValue(Model.LibelleErreurProperty); }
            set { SetStringPropertyValue(Model.LibelleErreurProperty, value); }
        }

        public UbiTimestamp LastModificationStamp
        {
            get { return TimestampPropertyValue(Model.LastModificationStampProperty); }
            set { SetTimestampPropertyValue(Model.LastModificationStampProperty, value); }
        }

        /// <summary>
        /// Built as "service name / bank name" by UpdateHistoriqueConnexion whenever a service is
        /// given.
        /// </summary>
        public string LibelleConnexion
        {
            get { return StringPropertyValue(Model.LibelleConnexionProperty); }
            set { SetStringPropertyValue(Model.LibelleConnexionProperty, value); }
        }

        public string NomService
        {
            get { return StringPropertyValue(Model.NomServiceProperty); }
            set { SetStringPropertyValue(Model.NomServiceProperty, value); }
        }

        public string NomBanque
        {
            get { return StringPropertyValue(Model.NomBanqueProperty); }
            set { SetStringPropertyValue(Model.NomBanqueProperty, value); }
        }

        public string NomSession
        {
            get { return StringPropertyValue(Model.NomSessionProperty); }
            set { SetStringPropertyValue(Model.NomSessionProperty, value); }
        }

        public Guid? InstanceIdHistorique
        {
            get { return NullableGuidPropertyValue(Model.InstanceIdHistoriqueProperty); }
            set { SetGuidPropertyValue(Model.InstanceIdHistoriqueProperty, value); }
        }

        /// <summary>
        /// Base of the backup file name; any wildcard characters in it are replaced before use.
        /// </summary>
        public string FileName
        {
            get { return StringPropertyValue(Model.FileNameProperty); }
            set { SetStringPropertyValue(Model.FileNameProperty, value); }
        }

        /// <summary>
        /// Set either from the bank's current OrderID or from the first order id returned by the
        /// protocol, depending on which UpdateHistoriqueConnexion overload runs. It is also part of
        /// the external signature file name.
        /// </summary>
        public string OrderId
        {
            get { return StringPropertyValue(Model.OrderIdProperty); }
            set { SetStringPropertyValue(Model.OrderIdProperty, value); }
        }

        /// <summary>
        /// Selects test rather than production when the transfer context is built and when the
        /// transfer is counted; Mode turns it into display text.
        /// </summary>
        public bool Test
        {
            get { return BooleanPropertyValue(Model.TestProperty); }
            set { SetBooleanPropertyValue(Model.TestProperty, value); }
        }

        /// <summary>
        /// FromDate and ToDate bound a download. The receiving branch sends each as text only when
        /// it is set, and null otherwise.
        /// </summary>
        public UbiTimestamp FromDate
        {
            get { return TimestampPropertyValue(Model.FromDateProperty); }
            set { SetTimestampPropertyValue(Model.FromDateProperty, value); }
        }

        public UbiTimestamp ToDate
        {
            get { return TimestampPropertyValue(Model.ToDateProperty); }
            set { SetTimestampPropertyValue(Model.ToDateProperty, value); }
        }

        public string Commentaire
        {
            get { return StringPropertyValue(Model.CommentaireProperty); }
            set { SetStringPropertyValue(Model.CommentaireProperty, value); }
        }

        /// <summary>
        /// Read-only. It gives "Test" when Test is true, otherwise "Réel".
        /// </summary>
        public string Mode
        {
            get { return ModeImplementation ; }
        }

        /// <summary>
        /// Set only when an update brings the state to Preparation.
        /// </summary>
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

        public string IdCmd
        {
            get { return StringPropertyValue(Model.IdCmdProperty); }
            set { SetStringPropertyValue(Model.IdCmdProperty, value); }
        }

        public string TransactionId
        {
            get { return StringPropertyValue(Model.TransactionIdProperty); }
            set { SetStringPropertyValue(Model.TransactionIdProperty, value); }
        }

        public string PartnerID
        {
            get { return StringPropertyValue(Model.PartnerIDProperty); }
            set { SetStringPropertyValue(Model.PartnerIDProperty, value); }
        }

        public string HostID
        {
            get { return StringPropertyValue(Model.HostIDProperty); }
            set { SetStringPropertyValue(Model.HostIDProperty, value); }
        }


        public string TypeFichier
        {
            get { return StringPropertyValue(Model.TypeFichierProperty); }
            set { SetStringPropertyValue(Model.TypeFichierProperty, value); }
        }

        /// <summary>
        /// Holds the protocol nonce as lowercase hex, two characters per byte, as built by the send
        /// thread.
        /// </summary>
        public string Nonce
        {
            get { return StringPropertyValue(Model.NonceProperty); }
            set { SetStringPropertyValue(Model.NonceProperty, value); }
        }

        public UbiTimestamp DateProtocole
        {
            get { return TimestampPropertyValue(Model.DateProtocoleProperty); }
            set { SetTimestampPropertyValue(Model.DateProtocoleProperty, value); }
        }

        /// <summary>
        /// A path relative to the common folder that is used as a file-name search pattern, so an
        /// upload can join several matching files. FileTempName holds the second name given to
        /// UpdateHistoriqueConnexionFileTemp.
        /// </summary>
        public string FileTemp
        {
            get { return StringPropertyValue(Model.FileTempProperty); }
            set { SetStringPropertyValue(Model.FileTempProperty, value); }
        }

        public string FileTempName
        {
            get { return StringPropertyValue(Model.FileTempNameProperty); }
            set { SetStringPropertyValue(Model.FileTempNameProperty, value); }
        }

        /// <summary>
        /// Has no setter; callers change the collection itself. Counts of 0, 1 and 2 each take
        /// their own branch in the send thread, and any other count attaches no signature.
        /// </summary>
        public UbiList<BkESignature> Signature
        {
            get { return (UbiList<BkESignature>)CollectionPropertyValue(Model.SignatureProperty); }
        }

        /// <summary>
        /// Retrouve la signature associée au transfert
        /// </summary>
        /// <param name="identifiantTransfert">identifiant du transfert</param>
        /// <returns></returns>
        public BkESignature GetFromSignature(Guid? identifiantTransfert)
        {
            // Looks up the signature through the signature model's transfer index, taking the
            // first entry matched by the given transfer id. It does not read this object's
            // Signature collection.
            return (BkESignature)World.BankModel.SignatureModel.SignatureTransfertIndex.GetFirstThat(MainManagerObject,
              identifiantTransfert);
        }

        public BkESauvegarde Sauvegarde
        {
            // Links this history to a backup record.
            get { return (BkESauvegarde)GetPropertyValue(Model.SauvegardeProperty); }
            set { SetPropertyValue(Model.SauvegardeProperty, value); }
        }

        #endregion public berties

        #region Method


		/// <summary>
		/// Update and save state.
		/// </summary>
		/// <param name="serviceEbics">service ebics</param>
		/// <param name="etat">etat du transfert</param>
		/// <param name="libelle">libelle</param>
		/// <param name="realName">filename</param>
		/// <param name="isTest">test ou prod</param>
		/// <param name="transactionId">transaction</param>
		/// <param name="nonce">nonce</param>
		/// <param name="dateProtocolaire">date</param>
		/// <param name="OrderId">OrderId</param>
		/// <returns></returns>
		public BkEHistoriqueConnexion UpdateHistoriqueConnexion(BkEServiceBank serviceEbics, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire,string OrderId)
		{
			// This overload stores the OrderId it receives. The send thread uses it to record the
			// order id returned by the protocol instead of the bank's counter.
			return UpdateHistoriqueConnexionImplementation(serviceEbics, etat, libelle, realName, isTest, transactionId, nonce, dateProtocolaire, OrderId);
		}

        /// <summary>
        /// Update and save state, with the bank's current OrderID.
        /// </summary>
        public BkEHistoriqueConnexion UpdateHistoriqueConnexion(BkEServiceBank serviceEbics, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire = null)
        {
            // Without an explicit OrderId, the bank's current OrderID is copied. dateProtocolaire
            // defaults to null, which leaves DateProtocole unchanged.
            return UpdateHistoriqueConnexionImplementation(serviceEbics, etat, libelle, realName, isTest, transactionId, nonce, dateProtocolaire);
        }

        /// <summary>
        /// Mémorise les fichiers temporaires du transfert dans l'objet HistoriqueConnexion
        /// </summary>
        /// <param name="fileNameTemp">nom du fichier de transfert</param>
        /// <param name="fileNameListTemp">nom du fichier listTemp</param>
        public void UpdateHistoriqueConnexionFileTemp(string fileNameTemp, string fileNameListTemp)
        {
            // The validation result is not returned, so callers get no indication of whether the
            // scope was accepted.
            UpdateHistoriqueConnexionFileTempImplementation(fileNameTemp, fileNameListTemp);
        }



        /// <param name="newState">nouvel état</param>
        public void SetState(BkEEtatTransfert newState)
        {
            // Runs locally on the business layer and relays the call otherwise, so callers on any
            // layer use this one entry point.
            SetStateImplementation(newState);
        }

        #endregion Method


        #region Private methods
        ///<summary>Parameterized constructor</summary>
		private BkEHistoriqueConnexionObject(
			BkEHistoriqueConnexionModel model, 
			UbiMainManager mainManager)
			: base(model, mainManager)
		{
			// Private, so instances come only from Factory.NewInstance.
			this.ConstructorUserCode();
		}

		private BkEHistoriqueConnexionModel Model
		{
			// Every property accessor goes through this cast of the factory, which holds because
			// the object is created by the Factory above.
			get { return (BkEHistoriqueConnexionModel)GetFactory(); }
		}

		private Factory.FactoryContext FactoryContext
		{
			get { return (Factory.FactoryContext)GetFactory().Context; }
		}

		private void ConstructorUserCode()
		{
		}

        #endregion Private methods

        #region Property
        /// <summary>
        /// Only Transfert and Erreur count as final; Preparation and Interrompu do not.
        /// </summary>
        public bool IsFinal
        {
            get
            {
                if (EtatTransfert == BkEEtatTransfert.Transfert || EtatTransfert == BkEEtatTransfert.Erreur)
                {
                    return true;
                }
                return false;
            }
        }

        public int NbSignataire
        {
            // Returns 0 instead of failing when the collection is null.
            get { return (Signature != null ? Signature.Count : 0); }
        }

        /// <summary>
        /// Exposes the persistent InstanceId under another name.
        /// </summary>
        public Guid ClefPrimaire { get { return InstanceId; } }
        #endregion

        #region Private method

		/// <summary>
		/// Crée une sauvegarde sur un historique pour une signature
		/// </summary>
		/// <param name="nomBanque"></param>
		/// <param name="nomFichier"></param>
        /// <param name="nomService"></param>
        /// <param name="typeFile"></param>
        /// <param name="dateCrea"></param>
		/// <param name="tf"></param>
		/// <param name="commentaire"></param>
		/// <returns></returns>
        private BkESauvegarde _creeSauvegarde(string nomBanque, string nomFichier, string nomService, string typeFile, UbiTimestamp dateCrea,
            BkETypeFichier tf, string commentaire) 
        {
            // The preference gives how many backups to keep. Zero or a negative value turns
            // backups off, and the method returns null before deleting or creating anything.
            int nbFichierKeep = EaiPreferences.BankEbicsSauve;

            // The list is read before the new record exists, so it holds only earlier backups.
            UbiList<BkESauvegarde> listSauvegarde = MainManager.BankManager.GetAllSauvegardesByByDate();
            if (nbFichierKeep > 0)
            {
                if (listSauvegarde.Count > nbFichierKeep)
                {
                    // Example: with 8 backups and a limit of 5, nbASupprimer is 3. Entries 0, 1
                    // and 2 are deleted and 5 remain before the new record is added.
                    for (int i = 0, nbASupprimer = listSauvegarde.Count - nbFichierKeep; i < nbASupprimer; i++)// on efface les plus vieux
                    {
                        listSauvegarde[i].Delete();
                    }
                       
                }
            }
            else
            {
                return null;    // on ne sauvegarde pas les fichiers
            }

            // The new record copies the protocol fields already stored on this history, which is
            // why UpdateHistoriqueConnexion assigns them before calling this method.
            BkESauvegarde sau = MainManager.BankManager.CreateSauvegarde();
            sau.FileName = nomFichier;
            sau.DateProtocole = DateProtocole;
            sau.Nonce = Nonce;
            sau.PartnerId = PartnerID;
            sau.TransactionId = TransactionId;
            sau.OrderId = OrderId;

            sau.NomBanque = nomBanque;
            sau.NomService = nomService;
            sau.TimeStamp = dateCrea;
            sau.TypeFichier = typeFile;
            sau.BankFichierType = tf;
            sau.Commentaire = commentaire;
            // Both the object link and its InstanceId are stored on the backup.
            sau.HistoriqueConnexion = this;
            sau.HistoriqueInstanceId = InstanceId;

            // The first signature fills the fields numbered 1 and the second fills those numbered
            // 2. With more than two signatures, none is copied.
            if (Signature.Count == 2)
            {
                sau.FileNameSignature2 = Signature[1].FileSignature;
                sau.FileNameSignature1 = Signature[0].FileSignature;
                sau.Issuer1 = Signature[0].Issuer;
                sau.SerialNumber1 = Signature[0].SerialNumber;
                sau.UserId1 = Signature[0].UserID;

                sau.Issuer2 = Signature[1].Issuer;
                sau.SerialNumber2 = Signature[1].SerialNumber;
                sau.UserId2 = Signature[1].UserID;
            }
            else if (Signature.Count == 1)
            {
                sau.FileNameSignature1 = Signature[0].FileSignature;
                sau.Issuer1 = Signature[0].Issuer;
                sau.SerialNumber1 = Signature[0].SerialNumber;
                sau.UserId1 = Signature[0].UserID;
            }

            return sau;
        }

        /// <summary>
        /// All changes happen inside a transaction scope. Any exception or a failed validation
        /// gives null, and success returns this object. The transaction id, nonce and protocol date
        /// overwrite stored values only when supplied, so an empty or missing value keeps the
        /// previous one.
        /// </summary>
        private BkEHistoriqueConnexion UpdateHistoriqueConnexionImplementation(BkEServiceBank serviceEbics, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire)
        {
            try
            {
                using (UbiTransactionScope AScope = new UbiTransactionScope(MainManager))
                {
                    LibelleErreur = libelle;
                    // With a null service, only the label, the timestamps and the state change.
                    if (serviceEbics != null)
                    {
                        InstanceIdService = serviceEbics.InstanceId;
                        LibelleConnexion = serviceEbics.NomService + " / " + serviceEbics.BankEbics.Nom;
                        NomBanque = serviceEbics.BankEbics.Nom;
                        NomService = serviceEbics.NomService;
                        // Copies the bank's current OrderID, which is what separates this overload
                        // from the one taking an OrderId.
                        OrderId = serviceEbics.BankEbics.OrderID;
                        PartnerID = serviceEbics.BankEbics.PartnerID;
                        HostID = serviceEbics.BankEbics.HostID;
                        if (serviceEbics.TypeFichier != null)
                        {
                            TypeFichier = serviceEbics.TypeFichier.Libelle;
                        }
                        Test = isTest;
                        if (!string.IsNullOrEmpty(transactionId))
                        {
                            TransactionId = transactionId;
                        }
                        if (dateProtocolaire.HasValue)
                        {
                            DateProtocole = new UbiTimestamp(dateProtocolaire.Value);
                        }
                        if (!string.IsNullOrEmpty(nonce))
                        {
                            Nonce = nonce;
                        }
                    }

                    // anomalie si plusieurs menues fenetres ouverts simultanément gestion des dates d éditions et correction des sauvegardes
                    if (etat == BkEEtatTransfert.Preparation)
                    {
                        // Preparation sets both the creation and last-modified stamps to now;
                        // every other state only moves the last-modified stamp.
                        CreationStamp = new UbiTimestamp (System.DateTime.Now);
                        LastModificationStamp = new UbiTimestamp(System.DateTime.Now);
                    }
                    else
                    {
                        LastModificationStamp = new UbiTimestamp (System.DateTime.Now);
                    }
                    if (serviceEbics!= null && etat == BkEEtatTransfert.Transfert)
                    {
                        // Wildcards in FileName become underscores so the backup name contains
                        // none. The last-modified time in "yyyy-MM-dd HHmmss" form is added as a
                        // suffix, for example "remise.txt.<stamp>", so backups of the same file
                        // taken in different seconds get different names.
                        FileInfo fInfo = new FileInfo(FileName.Replace("*", "_").Replace("?", "_"));
                        string ficSauveNom = EaiPreferences.BankEbicsSauveRepertoire + "\\" +
                                             fInfo.Name + "." + LastModificationStamp.ToDateTime().ToString("yyyy-MM-dd HHmmss");

                        // Creation du fichier de sauvegarde si la preference est a oui.
                        _creeSauvegarde(NomBanque, ficSauveNom, serviceEbics.NomService, serviceEbics.NomMdp, LastModificationStamp, serviceEbics.TypeFichier,
                            Commentaire);

                        // When no real name is given, the service's configured file path is copied
                        // instead. A failed copy is logged and the update goes on.
                        try
                        {
                        if (string.IsNullOrEmpty(realName))
                        {
                            File.Copy(serviceEbics.CheminFichier, ficSauveNom);
  
                        }
                        else
                        {
                            File.Copy(realName, ficSauveNom);
                        }
                        }
                        catch (Exception ex)
                        {
                            UbiLog.Debug(ex);
                        }
                    }
                    // The state is assigned after the backup step, inside the same scope.
                    EtatTransfert = etat;
                    // Null tells the caller the scope was not validated; the send thread ignores
                    // this return value.
                    if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(AScope))
                    {
                        return null;
                    }
                }
            }
            catch
            {
                // Any exception, including one from the backup pruning or the property setters,
                // yields null instead of propagating.
                return null;
            }
            return this;
        }

        /// <summary>
        /// Stores both temporary names in one transaction scope.
        /// </summary>
        private void UpdateHistoriqueConnexionFileTempImplementation(string fileNameTemp, string fileNameListTemp)
        {
            using (UbiTransactionScope AScope = new UbiTransactionScope(MainManager))
            {
                FileTemp = fileNameTemp;
                FileTempName = fileNameListTemp;
                MainManagerObject.BankManagerObject.ValidateTransactionScope(AScope);
            }
        }

        /// <summary>
        /// Saves the new state first. For Preparation, it then queues this object and starts a
        /// background thread running _processSendFile, which is registered with the shared manager
        /// through AddThreadToKill.
        /// </summary>
        void SetStateImplementationBizlog(BkEEtatTransfert newState)
        {
            using (var AScope = new UbiTransactionScope(MainManager))
            {
                EtatTransfert = newState;
                MainManagerObject.BankManagerObject.ValidateTransactionScope(AScope);
            }
            if (newState == BkEEtatTransfert.Preparation)
            {
                // Adds under the lock because several send threads read and remove entries; queue
                // order follows the order in which states were set to Preparation.
                lock (_listToTransmit)
                {
                    _listToTransmit.Add(this);
                }
                // Each call creates a new thread and stores it in _threadCommunication, replacing
                // any earlier reference held by this object.
                _threadCommunication = new Thread(_processSendFile);
                _threadCommunication.Start();
                MainManager.EaiMainManager.SharedManager.AddThreadToKill(_threadCommunication);
            }
        }

        /// <summary>
        /// Change the state of the historique
        /// </summary>
        /// <param name="newState">nouvel état</param>
        private void SetStateImplementation(BkEEtatTransfert newState)
        {
            // On the business layer, the state change and the queueing happen in this process. On
            // other layers, the relay forwards the object and the state through BkERelay.
            if (Layer == UbiBaseObject.LayerEnum.Bizlog)
            {
                SetStateImplementationBizlog(newState);
                return;
            }

            ProxyContext.Relay.GetSubRelay<BkERelay>().HistoriqueConnexionSetState(this, newState);
        }

        // Test et prod en simultané - les historiques deviennent Erreur
        private static Collection<BkEHistoriqueConnexion> _listToTransmit = new Collection<BkEHistoriqueConnexion>();
        /// <summary>
        /// Holds the thread started by the latest Preparation change on this object;
        /// _processSendFile interrupts it when it finishes.
        /// </summary>
        Thread _threadCommunication;

        /// <summary>
        /// Runs on its own thread. It waits for the session window, waits for its turn in the
        /// shared queue, runs one upload or download, updates the history and counts the transfer.
        /// Each way out of the method removes this object from the queue.
        /// </summary>
        private void _processSendFile()
        {
            try
            {
                // Gestion des sessions le try must go on
                var boolLog = false;

                // isOk marks that sending may start. InErr records any failure, and only changes
                // the console output at the end.
                var isOk = false;
                var InErr = false;

                // Waits for the session window before anything is sent. When InstanceSession has
                // no value the loop exits at once; otherwise it polls once a second until the
                // current time falls between HeureDeb and HeureFin, or the user stops it.
                while (!isOk && EtatTransfert != BkEEtatTransfert.Interrompu)
                {
                    // Example of a window past midnight: deb "22:00:00" and fin "06:00:00".
                    // "23:30:00" passes because it is not before the start, "03:00:00" passes
                    // because it is not after the end, and "12:00:00" waits.
                    isOk = !InstanceSession.HasValue;
                    if (!isOk)
                    {
                        // The session is fetched again on every pass, so edited hours take effect
                        // while the thread is waiting.
                        var session = MainManager.BankManager.GetSession(InstanceSession.Value);
                        var dte = System.DateTime.Now.ToString("HH:mm:ss");

                        if (!boolLog)
                        {
                            boolLog = true;
                            // Logs the start time once per thread, on the first pass that finds a
                            // session.
                            UbiLog.Info("EBICS SES", "Heure de départ : " + dte);
                        }
                        // The window check compares the times printed in the same "HH:mm:ss"
                        // form, for example "08:00:00" <= "09:15:30" <= "18:00:00". A window whose
                        // start is later than its end runs past midnight.
                        var deb = session.HeureDeb.ToString("HH:mm:ss");
                        var fin = session.HeureFin.ToString("HH:mm:ss");
                        if (deb.CompareTo(fin) <= 0 ? dte.CompareTo(deb) >= 0 && dte.CompareTo(fin) <= 0
                                                    : dte.CompareTo(deb) >= 0 || dte.CompareTo(fin) <= 0)
                        {
                            isOk = true;
                        }
                    }
                    if (!isOk)
                    {
                        Thread.Sleep(1000);
                    }
                }

                // A communication the user stopped while it waited is not sent.
                if (!isOk)
                {
                    lock (_listToTransmit)
                        _listToTransmit.Remove(this);
                    return;
                }
                // Transfers leave the shared queue in order: this thread waits, checking once a
                // second, until its own object is at the head of _listToTransmit. The entry is
                // removed in the finally block below, or in the outer catch if anything before it
                // throws, so a failing transfer always frees the queue for the next one.
                while (_listToTransmit[0] != this)
                {
                    Thread.Sleep(1000);
                }
                try
                {
                    // Starts as Preparation, but every branch below replaces it with Transfert or
                    // Erreur before it is used.
                    var etat = BkEEtatTransfert.Preparation;
                    var serviceEbics = MainManager.BankManager.GetServiceBank(InstanceIdService);
                    var bankEbics = serviceEbics.BankEbics;
                    // The increment runs before bankEbics.OrderID is read for the context.
                    bankEbics.IncrementBankOrder();

                    // Builds the transfer context from the bank, the EBICS type, the test flag,
                    // the order id and the country code. Emission uses RoleEbics.User and every
                    // other mode uses RoleEbics.Hpb.
                    var typeOrder =  ImplementObjectEbics.ImplementEbicsContextTransfertOrder(
                        bankEbics, serviceEbics.TypeEbics, Test,
                        bankEbics.OrderID, bankEbics.CountryCode, (serviceEbics.Mode == BkETypeSens.Emission)? RoleEbics.User : RoleEbics.Hpb);

                    typeOrder.UseSsl3 = bankEbics.UseSSL3;
                    // The working path lies under the common folder. For an upload it serves as a
                    // search pattern; for a download it is the target that GetFile writes.
                    var fileName = EaiPreferences.CommonFolder + "\\" + FileTemp;
                    string fileList = null;

                    // A non-empty ResultCode means building the context already failed, and the
                    // transfer goes straight to Erreur.
                    if (string.IsNullOrEmpty(typeOrder.ResultCode))
                    {
                        // Null when no H003 options apply.
                        String param = GetParamH003(serviceEbics);
                        // Mode value 0 is the upload branch. It sets order type "FUL" and attaches
                        // signatures according to their count.
                        if (Convert.ToInt32 ( serviceEbics.Mode ) == 0) //Emmission
                        {
                            try
                            {
                                typeOrder.OrderType = "FUL";
                                switch  (Signature.Count) 
                                { 
                                    case 0:
                                        // With no signature, an external signature file is loaded
                                        // only when the bank uses external signatures; otherwise
                                        // nothing is attached.
                                        if (serviceEbics != null && serviceEbics.BankEbics != null &&
                                            serviceEbics.BankEbics.SignatureExterne)
                                        {
                                            // Example: InstanceId g, UserID "U1" and OrderId "A1"
                                            // give "Banques\Signatures\g_U1_A1.Sig" under the
                                            // common folder.
                                            var nomfichierSigExterne = "Banques\\Signatures\\" +
                                                                       InstanceId.ToString() + "_" +
                                                                       serviceEbics.BankEbics.UserID + "_" + OrderId +
                                                                       ".Sig";
                                            typeOrder.SignatureE = UbiFile.LoadText(
                                                EaiPreferences.CommonFolder + "\\" + nomfichierSigExterne);
                                            typeOrder.ExportPrivateKeySignature = false;
                                            typeOrder.AttributOrder = "OZHNN";
                                        }
                                        break;

                                    case 1:
                                        // Equivalence Array = 1 signature par personne 
                                        BkESignature bsignature = Signature[0];
                                        // The signature file is read as text from the common
                                        // folder. The order attribute is set only when the
                                        // signature uses a real certificate.
                                        typeOrder.SignatureE =
                                            UbiFile.LoadText(EaiPreferences.CommonFolder + "\\" + bsignature.FileSignature);
                                        typeOrder.ExportPrivateKeySignature = false;
                                        if (bsignature.IsSignWithRealCertificat)
                                            typeOrder.AttributOrder = "OZHNN";
                                        break;

                                    case 2:
                                        // Equivalence Array = 1 signature par personne 
                                        bsignature = Signature[0];
                                        // The first signature loads into SignatureA and the second
                                        // into SignatureB. Only the second one's certificate flag
                                        // decides the order attribute.
                                        typeOrder.SignatureA =
                                            UbiFile.LoadText(EaiPreferences.CommonFolder + "\\" + bsignature.FileSignature);
                                        bsignature = Signature[1];
                                        typeOrder.SignatureB =
                                            UbiFile.LoadText(EaiPreferences.CommonFolder + "\\" + bsignature.FileSignature);
                                        typeOrder.ExportPrivateKeySignature = false;
                                        if (bsignature.IsSignWithRealCertificat)
                                            typeOrder.AttributOrder = "OZHNN";
                                        break;
                                }

                                //Concat File
                                var ds = new DirectoryInfo(Path.GetDirectoryName(fileName));
                                // Lists every file in the working directory that matches the
                                // FileTemp name, so a pattern can select several files.
                                var files = ds.GetFiles(Path.GetFileName(fileName));
                                var r = new Random();
                                // The joined upload goes to a new file in the temp path named with
                                // a random number, and the list file takes the same name plus
                                // ".lst". fileName now points there, and that path is later given
                                // to UpdateHistoriqueConnexion as the file to back up.
                                fileName = UbiFile.MakeDirName(UbiFile.TempPath) + r.Next();
                                fileList = fileName + ".lst";

                                var isFichierTrouve = false;
                                // Files are appended in the order GetFiles returns them, each in
                                // blocks of up to 1,000,000 bytes. Each full path is added to the
                                // list file, followed by CRLF.
                                using (var inFile = File.OpenWrite(fileName))
                                {
                                    foreach (var str in files)
                                    {
                                        isFichierTrouve = true;
                                        var bytes = new byte[1000000];
                                        using (var inData = File.OpenRead(str.FullName))
                                        {
                                            var count = 0;
                                            while ((count = inData.Read(bytes, 0, bytes.Length)) > 0)
                                            {
                                                //afixe crlf bank 
                                                if (serviceEbics.IsSupCRLF)
                                                {
                                                    // When the bank wants no line breaks, every CR
                                                    // (0x0D) and LF (0x0A) byte is dropped from each
                                                    // block. Example: the bytes "A\r\nB" are written as
                                                    // "AB", with countOcuppe 2.
                                                    var bCopy = new byte[count];
                                                    var countOcuppe = 0;
                                                    for (var i = 0; i < count; i++)
                                                    {
                                                        if (bytes[i] != 0x0D && bytes[i] != 0x0A)
                                                        {
                                                            bCopy[countOcuppe] = bytes[i];
                                                            countOcuppe++;
                                                        }
                                                    }
                                                    inFile.Write(bCopy, 0, countOcuppe);

                                                }
                                                else
                                                {
                                                    inFile.Write(bytes, 0, count);
                                                }
                                            }
                                            inData.Close();
                                        }
                                        File.AppendAllText(fileList, str.FullName + "\r\n");
                                    }
                                    inFile.Close();
                                }

                                // When no file matched, or the output file is missing, the order
                                // is marked as failed with result code "999999" instead of
                                // SendFile being called.
                                if (!File.Exists(fileName) || !isFichierTrouve)
                                {
                                    typeOrder.Status = EbicsStatusEnum.Failure;
                                    typeOrder.ResultCode = "999999";
                                }
                                else
                                {
                                    ImplementObjectEbics.InstanceEbicsProtocol.SendFile(
                                        typeOrder, null, null, fileName, param);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the upload branch becomes a failed order
                                // carrying the exception message; it does not reach the outer
                                // handlers.
                                typeOrder.Status = EbicsStatusEnum.Failure;
                                typeOrder.ResultCode = "999999";
                                typeOrder.ResultLabel = ex.Message;
                                InErr = true;
                            }
                        }
                        else if (Convert.ToInt32(serviceEbics.Mode) == 1) // Reception
                        {
                            string fromTime = null;
                            string toTime = null;

                            try
                            {
                                // Mode value 1 downloads with order type "FDL". The response is
                                // written into the working file, which FileMode.Create truncates
                                // first.
                                typeOrder.OrderType = "FDL";

                                using (
                                    var inFile = new FileStream(fileName, FileMode.Create))
                                {
                                    // Each bound is passed as its ToString text when it differs
                                    // from the default, and as null otherwise.
                                    if (FromDate != default(DateTime?)) fromTime = FromDate.ToString();
                                    if (ToDate != default(DateTime?)) toTime = ToDate.ToString();

                                    ImplementObjectEbics.InstanceEbicsProtocol.GetFile(typeOrder, inFile,
                                        fromTime, toTime, param);

                                    inFile.Close();
                                    inFile.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Same conversion of an exception into a failed order as in the
                                // upload branch.
                                typeOrder.Status = EbicsStatusEnum.Failure;
                                typeOrder.ResultCode = "999999";
                                typeOrder.ResultLabel = ex.Message;
                                InErr = true;
                            }
                        }
                        // WaitingSignature counts as success, like Success. Any other status,
                        // including the one set by the catch blocks, gives Erreur.
                        if (typeOrder.Status == EbicsStatusEnum.Success ||
                            typeOrder.Status == EbicsStatusEnum.WaitingSignature)
                        {
                            etat = BkEEtatTransfert.Transfert;
                            // When the capability is on, a reconciliation file is saved with the
                            // current date as "ddMMyy", the current time as "HHmmss", the
                            // service's file path, the type's NomMdp and whether the service
                            // emits.
                            if (BankEbicsCapabilities.Instance.FichierTemoin)
                            {
                                RapproBnp.SaveFileRappro(System.DateTime.Now.ToString("ddMMyy"),
                                    System.DateTime.Now.ToString("HHmmss"), serviceEbics.CheminFichier,
                                    serviceEbics.TypeFichier.NomMdp, "", (serviceEbics.Mode == BkETypeSens.Emission));
                            }
                        }
                        else
                        {
                            etat = BkEEtatTransfert.Erreur;
                            InErr = true;
                        }
                    }
                    else
                    {
                        etat = BkEEtatTransfert.Erreur;
                        InErr = true;
                    }

                    // Example: code C and label L give "C L". This text becomes LibelleErreur
                    // through UpdateHistoriqueConnexion.
                    var label = typeOrder.ResultCode + " " + typeOrder.ResultLabel;

                    var nonce = "";
                    // Each nonce byte becomes two lowercase hex digits, so the bytes 0x0A and 0xFF
                    // give "0aff". Without a nonce, the empty string is passed, which leaves the
                    // stored Nonce unchanged.
                    if (typeOrder.Nonce != null)
                        for (var i = 0; i < typeOrder.Nonce.Length; i++)
                            nonce += typeOrder.Nonce[i].ToString("x2");

                    // Normalisation des fins de ligne du fichier reçu
                    if (etat == BkEEtatTransfert.Transfert && serviceEbics.Mode != BkETypeSens.Emission)
                    {
                        // Only successful downloads are normalized; uploads are left alone.
                        var isModifie = false;
                        // ISO-8859-1 maps each byte to one character, so the text replacements
                        // below act on the raw bytes one for one.
                        var contenu = Encoding.GetEncoding("iso-8859-1").GetString(File.ReadAllBytes(fileName));
                        if (serviceEbics.IsSupCRLF)
                        {
                            // With IsSupCRLF, every CR and LF is removed, whatever the file type.
                            contenu = contenu.Replace("\n", "");
                            contenu = contenu.Replace("\r", "");
                            isModifie = true;
                        }
                        else if (serviceEbics.TypeFichier.TypeNorme != BkENormeTypeFichierEnum.Xml)
                        {
                            // For non-XML files, the first LF is checked. If there is no CR, or
                            // the first CR is not right before that LF, every LF becomes CRLF.
                            // Example: "A\nB\n" becomes "A\r\nB\r\n", while "A\r\nB\r\n" stays as
                            // it is.
                            var posLf = contenu.IndexOf('\n');
                            if (posLf >= 0)
                            {
                                var posCr = contenu.IndexOf('\r');
                                if (posCr < 0 || posCr + 1 != posLf)
                                {
                                    isModifie = true;
                                    contenu = contenu.Replace("\n", "\r\n");
                                }
                            }
                        }
                        if (isModifie)
                        {
                            try
                            {
                                using (var outFile = new FileStream(fileName, FileMode.Create))
                                {
                                    // The rewritten file keeps the bytes it was read with. A failed
                                    // write is ignored and the received file stays as it was.
                                    var bytes = Encoding.GetEncoding("iso-8859-1").GetBytes(contenu);
                                    outFile.Write(bytes, 0, bytes.Length);
                                    outFile.Close();
                                    outFile.Dispose();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Uses the overload taking an OrderId, with the first order id returned by the
                    // protocol and the current time as the protocol date. fileName is the file to
                    // back up: the joined temp file for uploads, the downloaded file for
                    // downloads.
                    UpdateHistoriqueConnexion(serviceEbics, etat, label, fileName, Test, typeOrder.TransactionID,
                        nonce, System.DateTime.Now, typeOrder.OrderIds[0]);

                    // The transfer is reported as a one-element array to the shared manager, which
                    // counts it against the default service URL, and the result replaces
                    // DroitAbonnement. A failure to count is only logged.
                    var tran = new EbicsTransfert[1];
                    var eaiSharedManager = MainManager.EaiMainManager.SharedManager;

                    tran[0] = eaiSharedManager.CreateTransfertEbics(bankEbics.CodeBank, InstanceId.ToString(), Test, LibelleErreur, serviceEbics.Mode.ToString(),
                        serviceEbics.TypeEbics, serviceEbics.TypeService, serviceEbics.BankName, serviceEbics.BankEbics.CodeBank, serviceEbics.BankEbics.SignatureExterne);

                    try
                    {
                        // Passed to the count call as null.
                        ProductInfo productInfo = null;
                        BankEbicsCapabilities.Instance.DroitAbonnement = eaiSharedManager.CountTransfertEbics(
                            BankEbicsCapabilities.Instance.DefaultEbicsServiceUrl, tran, productInfo);
                    }
                    catch (Exception ex)
                    {
                        UbiLog.Debug(ex);
                    }
                }
                finally
                {
                    // Removes this object from the queue however the inner block ends, so the next
                    // queued transfer can start.
                    lock (_listToTransmit)
                        _listToTransmit.Remove(this);
                }
                if (InErr)
                {
                    // Only adds an extra console line; it does not change the state already
                    // stored.
                    Console.WriteLine("END");
                }
                Console.WriteLine("END DOWORK");
            }
            catch (Exception ex)
            {
                // Exceptions from the wait loops, or escaping the inner block, end here. The
                // object is removed again; Collection.Remove returns false when the entry is
                // already gone.
                UbiLog.Debug(ex);
                lock (_listToTransmit)
                    _listToTransmit.Remove(this);
            }

            // Finishes by interrupting the thread stored in _threadCommunication.
            _threadCommunication.Interrupt();
        }

        /// <summary>
        /// Récupère la valeur du paramétrage EBICS d'un fichier OPTION_H003
        /// déclaré à un niveau d'une option
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public string GetParamH003Option(BkEParamOptionH003 option)
        {
            // Txt values are typed "string"; every other type is "base64Binary".
            string del = "";
            if (option.TypeDonnee == BkETypeParamOptionH003Valeur.Txt)
                del = "string";
            else
                del = "base64Binary";

            // Example: Nom "P", type Txt and Valeur "1" give "<Parameter><Name>P</Name><Value
            // Type="string">1</Value></Parameter>". Both values are concatenated as given.
            return "<Parameter><Name>" + option.Nom + "</Name><Value Type=\"" + del + "\">" +
                                        option.Valeur + "</Value></Parameter>";
        }

        /// <summary>
        /// Gathers H003 options only when the service enables them: the service's own options
        /// first, then the bank's, each turned into a Parameter element. The result is wrapped in
        /// ArrayOfParameter. It is null when the flag is off or when both lists are null or empty.
        /// </summary>
        public string GetParamH003(BkEServiceBank service)
        {
            string param = "";
            bool hasParam = false;
            if (service.ParamOptionH003Enable)
            {
                // ParamOptionH003 de l'ebics physique
                if (service.ParamOptionH003 != null && !service.ParamOptionH003.IsEmpty)
                {
                    hasParam = true;
                    foreach (BkEParamOptionH003 option in service.ParamOptionH003)
                    {
                        param += GetParamH003Option(option);
                    }
                }
                // ParamOptionH003 du service ebics
                if (service.BankEbics.ParamOptionH003 != null && !service.BankEbics.ParamOptionH003.IsEmpty)
                {
                    hasParam = true;
                    foreach (BkEParamOptionH003 option in service.BankEbics.ParamOptionH003)
                    {
                        param += GetParamH003Option(option);
                    }
                }
            }
            if (hasParam)
            {
                // On ajoute le 'header'
                return "<ArrayOfParameter>" + param + "</ArrayOfParameter>";
            }
            // null sinon
            return null;
        }

        /// <summary>
        /// Backs the read-only Mode property.
        /// </summary>
        private string ModeImplementation
        {
            get{
                return Test ? "Test" : "Réel";
            }
        }

        /// <summary>
        /// Update the HistoriqueConnexion object and create a savvegarde if the sate is Transfer.
        /// </summary>
        /// <param name="serviceEbics">Service ebics associate to the transfert</param>
        /// <param name="etat">State of the historiqueconnexion</param>
        /// <param name="libelle">libelle of the historiqueconnexion</param>
        /// <param name="realName">Real name of the file transfert from the folder temp of user </param>
        /// <param name="isTest">if true the transfert is a test</param>
        /// <param name="transactionId">EbicsId</param>
        /// <param name="nonce">Nonce value</param>
        /// <param name="dateProtocolaire">Time of production of the file</param>
        /// <param name="OrderId">OrderId</param>
        private BkEHistoriqueConnexion UpdateHistoriqueConnexionImplementation(BkEServiceBank serviceEbics, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire, string OrderId)
        {
            // Same steps as the eight-parameter implementation. The only difference is that
            // OrderId comes from the argument instead of from the bank.
            try
            {
                using (UbiTransactionScope AScope = new UbiTransactionScope(MainManager))
                {
                    LibelleErreur = libelle;
                    if (serviceEbics != null)
                    {
                        InstanceIdService = serviceEbics.InstanceId;
                        LibelleConnexion = serviceEbics.NomService + " / " + serviceEbics.BankEbics.Nom;
                        NomBanque = serviceEbics.BankEbics.Nom;
                        NomService = serviceEbics.NomService;
                        // this is required because the parameter shares the property's name;
                        // without it the parameter would be assigned to itself.
                        this.OrderId = OrderId;
                        PartnerID = serviceEbics.BankEbics.PartnerID;
                        HostID = serviceEbics.BankEbics.HostID;
                        if (serviceEbics.TypeFichier != null)
                        {
                            TypeFichier = serviceEbics.TypeFichier.Libelle;
                        }
                        Test = isTest;
                        if (!string.IsNullOrEmpty(transactionId))
                        {
                            TransactionId = transactionId;
                        }
                        if (dateProtocolaire.HasValue)
                        {
                            DateProtocole = new UbiTimestamp(dateProtocolaire.Value);
                        }
                        if (!string.IsNullOrEmpty(nonce))
                        {
                            Nonce = nonce;
                        }
                    }

                    // anomalie si plusieurs menues fenetres ouverts simultanément gestion des dates d éditions et correction des sauvegardes
                    if (etat == BkEEtatTransfert.Preparation)
                    {
                        CreationStamp = new UbiTimestamp (System.DateTime.Now);
                        LastModificationStamp = new UbiTimestamp(System.DateTime.Now);
                    }
                    else
                    {
                        LastModificationStamp = new UbiTimestamp (System.DateTime.Now);
                    }
                    // A backup is made only when the state becomes Transfert and a service is
                    // given.
                    if (serviceEbics!= null && etat == BkEEtatTransfert.Transfert)
                    {
                        FileInfo fInfo = new FileInfo(FileName.Replace("*", "_").Replace("?", "_"));
                        string ficSauveNom = EaiPreferences.BankEbicsSauveRepertoire + "\\" +
                                             fInfo.Name + "." + LastModificationStamp.ToDateTime().ToString("yyyy-MM-dd HHmmss");

                        // Creation du fichier de sauvegarde si la preference est a oui.
                        _creeSauvegarde(NomBanque, ficSauveNom, serviceEbics.NomService, serviceEbics.NomMdp, LastModificationStamp, serviceEbics.TypeFichier,
                            Commentaire);

                        // This is the same backup rule as in the other overload. It uses realName
                        // when given, otherwise CheminFichier. A failed copy is logged and the
                        // update goes on.
                        try
                        {
                        if (string.IsNullOrEmpty(realName))
                        {
                            File.Copy(serviceEbics.CheminFichier, ficSauveNom);
  
                        }
                        else
                        {
                            File.Copy(realName, ficSauveNom);
                        }
                        }
                        catch (Exception ex)
                        {
                            UbiLog.Debug(ex);
                        }
                    }
                    // The state is assigned after the backup step. A failed validation returns
                    // null, which the send thread ignores.
                    EtatTransfert = etat;
                    if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(AScope))
                    {
                        return null;
                    }
                }
            }
            catch
            {
                // Any exception inside the scope yields null instead of propagating to the caller.
                return null;
            }
            return this;
        }

        #endregion private method
	}
}
