/*
 * Runs EBICS transfer orders from the page. Orders are picked in a dialog, checked and recorded as
 * history entries, and the history entry ids go into a queue that a background worker drains.
 * _executeTransfertWithDlg sends services needing an external signature to a second signature
 * worker. The rest go through _manageOrderCom and _manageOrderFromHistorique into lanceThreadCom.
 * DoWork watches each queued entry until it reaches error or waitingFileProcessing, then fetches
 * server files, moves sent client files, fills a report and moves the entry to the history view.
 * _listCommand, _listCptRd, _listProduct and _communicationThread are shared with the worker under
 * _lockCommand.
 */
#region Imports du CORE

using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;

#endregion

#region Imports EAI

using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Desktop;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Desktop.Main;

#endregion

#region Imports API

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Collections;
using Ubiquis.Desktop;
using Eai.Shell.Bizlog.Main;
using Janus.Windows.EditControls;

using Eai.Services.BankEbics.Protocol;
using Eai.Services.BankEbics.Bizlog;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;


#endregion

namespace Eai.Services.BankEbics.Desktop
{
	public partial class BkEBankEbicsPage : Eai.Shell.Desktop.Main.EaiGridPage, EaiIPage
	{
		#region ManageOrderCom

		/// <summary>
		/// Records one transfer for a service as a history entry and, if the bank and source files
		/// allow it, passes the entry on to _manageOrderFromHistorique for queueing; otherwise it
		/// marks the entry as failed in the history view.
		/// </summary>
		private void _manageOrderCom(
			BkEServiceBank service, 
			ProductInfo productInfo, 
			BkESession session, 
			DateTime? deb,
			DateTime? fin,
			string message,
			string fileName,
			bool isTest,
			Guid idCmd
			)
		{
			// Control work must run on the UI thread, so a call from a worker re-enters
			// synchronously through Invoke and the worker waits for it to finish.
			if(InvokeRequired==true)
			{
				// The array holds every argument of _manageOrderCom, in order; keep it in step
				// with ManageOrderComDelegate's signature.
				object[] parametres = { service, productInfo, session, deb, fin, message, fileName, isTest, idCmd };
				this.Invoke(new BkEBankEbicsPage.ManageOrderComDelegate(_manageOrderCom), parametres);
				return;
			}

			// A null or empty file name falls back to the service's own path, so the history entry
			// always names a file.
			if(fileName==null || fileName.Length==0)
			{
				fileName = service.CheminFichier;
			}

			// A start date selects the period-based history overload; without it the entry is
			// built from the session.
			BkEHistoriqueConnexion datHisto = null;
			if (deb != null)
			{
				datHisto = _bkEManager.CreateHistoriqueConnexion(service, deb, fin, message, fileName, isTest, idCmd);
			}
			else
			{
				datHisto = _bkEManager.CreateHistoriqueConnexion(service, session, message, fileName, isTest, idCmd);
			}
			if(datHisto!=null)
			{
				_dataBinding.UpdateDataSource("Historique", datHisto, null, _dataBinding.HistoriqueDataSource, null);
			}

			#region Vérif si le transfert peut avoir lieu

			// Only an Operational bank proceeds; any other state ends the order as an error entry
			// below.
			if(service.BankState==BkEBankState.Operational)
			{
				if(service.Mode==BkETypeSens.client)
				{
					bool ok = true;
					// A path holding * or ? is treated as a pattern: ok stays true only if its
					// directory exists and at least one file in it matches, e.g. C:\out\*.xml
					// needs one .xml file in C:\out.
					if(service.CheminFichier.IndexOf("*")!=-1 || service.CheminFichier.IndexOf("?")!=-1)
					{
						string dir = Path.GetDirectoryName(service.CheminFichier);
						DirectoryInfo dirInfo = null;
						if(Directory.Exists(dir))
						{
							dirInfo = new DirectoryInfo(dir);
						}
						else
						{
							ok = false;
						}
						try
						{
							FileInfo[] fis = dirInfo.GetFiles(Path.GetFileName(service.CheminFichier));
							if(fis.Length==0)
							{
								ok = false;
							}
						}
						catch
						{
							ok = false;
						}
					}
					else
					{
						if(!File.Exists(service.CheminFichier))
						{
							ok = false;
						}
					}

					if(ok)
					{
						// Hashing and signing produces the temp data file and signature file that
						// are uploaded next.
						BkESignature signature1 = _hashAndSignData(service, datHisto);
                        if (EaiPreferences.IsBizlog == false)
						{
							// Outside Bizlog mode, the temp data file and the signature file are
							// read from the common folder and pushed to the shared manager under
							// the same relative names with a leading backslash.
							using (FileStream fs = new FileStream(UbiApplicationData.CommonFolder+"\\"+datHisto.FileTemp, FileMode.Open))
							{
								_bkEManager.MainManager.EaiMainManager.SharedManager.DataUpload("\\"+datHisto.FileTemp, fs);
								fs.Close();
							}

							using (FileStream fsSignature = new FileStream(UbiApplicationData.CommonFolder+"\\"+signature1.FileSignature, FileMode.Open))
							{
								_bkEManager.MainManager.EaiMainManager.SharedManager.DataUpload("\\"+signature1.FileSignature, fsSignature);
								fsSignature.Close();
							}
						}
					}
					else
					{
						// Nothing to send: the entry is set to error, taken out of the in-progress
						// list, shown in history, and no transfer is queued.
						BkEHistoriqueConnexion histo = datHisto.UpdateHistoriqueConnexion(service, BkEEtatTransfert.error, "Pas de fichier à envoyer.", null, datHisto.Test, datHisto.TransactionId, null);
						if(histo!=null)
						{
							_dataBinding.DeleteElementDataSource("Communication", histo, null, _dataBinding.HistoriqueEnCoursDataSource, null);
							_dataBinding.UpdateDataSource("Historique", histo, null, _dataBinding.HistoriqueDataSource, null);
						}
						return;
					}
				}
				else
				{
					// Server (download) services only get a fresh temp name, e.g.
					// Banques\temp\1234567.tmp; DoWork later downloads into it and copies the
					// result to the service path.
					Random rand = new Random();
					string randString = rand.Next().ToString();
					string new_file_temp = "Banques\\temp\\"+randString+".tmp";

					datHisto.UpdateHistoriqueConnexionFileTemp(new_file_temp, "");
				}

				_manageOrderFromHistorique(datHisto, productInfo, session, deb, fin, message, fileName, isTest, idCmd, service);
			}

			else
			{
				// Bank not operational: the entry becomes an error with its message and moves from
				// the Communication list to Historique.
				BkEHistoriqueConnexion histo = datHisto.UpdateHistoriqueConnexion(service, BkEEtatTransfert.error, "Banque pas prête pour un transfert.", null, datHisto.Test, datHisto.TransactionId, null);

				if(histo!=null)
				{
					_dataBinding.DeleteElementDataSource("Communication", histo, null, _dataBinding.HistoriqueEnCoursDataSource, null);
					_dataBinding.UpdateDataSource("Historique", histo, null, _dataBinding.HistoriqueDataSource, null);
				}
			}

			#endregion
		}

		/// <summary>
		/// Starts the protocol exchange for an existing history entry and queues that entry for the
		/// communication worker, which uses the entry's state to decide what to do.
		/// </summary>
		private void _manageOrderFromHistorique(
			BkEHistoriqueConnexion connexion, 
			ProductInfo productInfo, 
			BkESession session,
			DateTime? deb,
			DateTime? fin,
			string message,
			string fileName,
			bool isTest,
            Guid idCmd,
            BkEServiceBank service
			)
		{
			// On envoie un choix direct à false car déjà envoyé lors de la sélection
			string erreur="";
			// Server-mode services always pass verifyAll to DoTransfert, whatever the entry's own
			// test flag says.
			bool verifyAll = connexion.Test || service.Mode == BkETypeSens.server;
			// DoTransfert's result sets the entry's first state: waitingResponse on success, error
			// on failure; either way the entry is queued so the worker can close it.
			if (DoTransfert(ref erreur, verifyAll, false))
			{
				connexion.SetState(BkEEtatTransfert.waitingResponse);
			}
			else
			{
				connexion.SetState(BkEEtatTransfert.error);
			}
			_dataBinding.UpdateDataSource("Communication", connexion, null, _dataBinding.HistoriqueEnCoursDataSource, null);

			UbiList<BkEHistoriqueConnexion> listToDo = new UbiList<BkEHistoriqueConnexion>();
			listToDo.Add(connexion);
			
			// On va dans l'onglet communication
			_selectTreeViewItem(_tvHead, BkEBankEbicsStringsBase.NomGrpCommunication);
			// The entry is queued as a one-item list, with productInfo stored against its id.
			lanceThreadCom(listToDo, productInfo);
		}

        /// <summary>
        /// The current communication worker; it is null before the first order and again after a
        /// worker has emptied its queue.
        /// </summary>
        public Thread CommunicationThread
        {
            get
            {
                return _communicationThread;
            }
        }

        /// <summary>
        /// Queues history entries for the communication worker and starts a worker if needed.
        /// </summary>
        private void lanceThreadCom(UbiList<BkEHistoriqueConnexion> listToDo, ProductInfo productInfo)
		{
            bool lanceThread = false;
            // The worker empties the queues and lets go of _communicationThread under the same lock.
            lock (_lockCommand)
            {
                if (_listCommand == null)
                {
                    _listCommand = new UbiList<Guid>();
                }
                if (_listCptRd == null)
                {
                    _listCptRd = new UbiList<string>();
                }
                if(_listProduct==null)
                {
                    _listProduct = new Hashtable();
                }
				// Each non-null entry adds its id, an empty report slot at the same position and
				// its product; null entries are skipped. An id already present in _listProduct
				// makes Hashtable.Add throw.
				foreach(BkEHistoriqueConnexion histoConnexion in listToDo)
				{
					if(histoConnexion!=null)
					{
						_listCommand.Add(histoConnexion.InstanceId);
						_listCptRd.Add("");
						_listProduct.Add(histoConnexion.InstanceId, productInfo);
					}
				}
                  // A new worker starts only when none exists (or the last one let go of the queue)
                  // or the last one has ended; a running worker picks up the new ids from the shared list.
                  if (_communicationThread == null)
				{
                    lanceThread = true;
				}
                else if (_communicationThread.IsAlive == false)
                {
                    lanceThread = true;
                }

                if (lanceThread)
                {
                    _communicationThread = new Thread(new ThreadStart(this.DoWork));
                    _communicationThread.Start();
				}
            }
		}

		

		#region DoWork : 

		/// <summary>
		/// Communication worker loop: it polls queued entries until one reaches a final state,
		/// handles it, and repeats until _hasCommand finds the queue empty. It then prints the
		/// report and handles auto-close and the page switch.
		/// </summary>
		public void DoWork()
		{
			try
			{
				bool signature = false;
                BkEHistoriqueConnexion histo = null;
                // The report lines of this worker's commands, handed over when it lets go.
                UbiList<string> listCptRd = null;

                int currentRapport = 0;
				// listCptRd stays null until _hasCommand returns false; that is the moment it
				// takes the report lines.
				while(_hasCommand(ref listCptRd))
				{
                    Guid guidCmd=Guid.Empty;
                    // Scans the queue for the first entry in error or waitingFileProcessing. For
                    // each entry still in another state it waits one second and moves on, so a
                    // pass over three pending entries takes about three seconds.
                    for (int i = 0; i < _listCommand.Count; i++)
                    {
                        guidCmd = _listCommand[i];
                        if (guidCmd != Guid.Empty)
                        {
                            histo = _bkEManager.GetHistoriqueConnexion(guidCmd);
                            if (histo != null)
                            {
                                if (histo.EtatTransfert == BkEEtatTransfert.error
                                    || histo.EtatTransfert == BkEEtatTransfert.waitingFileProcessing)
                                {
                                    break;
                                }
                                else
                                {
                                    histo = null;

                                    Thread.Sleep(1 * 1000);

                                    continue;
                                }
                            }
                            else
                            {
                                // The history entry no longer exists, so its id is dropped from
                                // the queue.
                                lock (_lockCommand) _listCommand.RemoveAt(i);
                            }
                        }
                    }
					
					// histo is non-null here only when the scan stopped on a finished entry; a
					// pass that found none ends with histo null and loops again.
					if(histo!=null)
					{
						// waitingFileProcessing is the success path: download for server services,
						// then the report line, printing and file moves.
						if(histo.EtatTransfert==BkEEtatTransfert.waitingFileProcessing)
						{
							BkEServiceBank s = _bkEManager.GetServiceBank(histo.InstanceIdService);
							BkEBankEbics b = s.BankEbics;
							BkETypeSens sens = s.Mode;

							if(sens==BkETypeSens.server)
							{
								#region Download du fichier

								Stream data = null;

								#region Download

                                // The downloaded stream is copied in blocks of up to 1,000,000
                                // bytes into the service path; FileMode.Create replaces any
                                // existing file.
                                string tempFile = histo.FileTemp;

                                // Recuperation du fichier temporaire
								
								_bkEManager.MainManager.EaiMainManager.SharedManager.DataDownload("\\"+tempFile, ref data);

								byte[] bData = new byte[1000000];

								using (FileStream fs = new FileStream(s.CheminFichier, FileMode.Create, FileAccess.Write))
								{
									int readCnt = 0;

									while((readCnt = data.Read(bData, 0, 1000000))>0)
									{
										fs.Write(bData, 0, readCnt);
									}

									fs.Close();
								}
								data.Close();

								#endregion

								#endregion
							}

                            // Fills this command's report slot. Bank, service and EBICS type are
                            // padded or cut to 40 characters each, e.g. "Bank A" becomes "Bank A"
                            // plus 34 spaces, followed by the file path, a newline and the entry's
                            // error text.
                            lock (_lockCommand) _listCptRd[currentRapport] = s.BankEbics.Nom.PadRight(40).Substring(0, 40) + " " + s.NomService.PadRight(40).Substring(0, 40) + " " + s.TypeEbics.PadRight(40).Substring(0, 40) + s.CheminFichier + "\n" + histo.LibelleErreur;

							#region Print

							if (s.PrintAfterTransmis && s.TypeFichier != null)
							{
								try
								{
									string description = s.TypeFichier.Libelle;
									string typeFichier = s.TypeFichier.TypeFichier;
									BkENormeTypeFichierEnum typeNorme = s.TypeFichier.TypeNorme;
									string bankName = s.BankName;
									string serviceName = s.NomService;

									ManageShowReport msr = new ManageShowReport();

									string rptPath = "file:///" + UbiApplicationData.CommonApplicationData + "/";
									rptPath = rptPath.Replace("\\", "/");

									msr.PrintReport(
										typeFichier,
										description,
										typeNorme,
										s.CheminFichier,
										bankName,
										serviceName,
										rptPath + BankEbicsCapabilities.Instance.RdlcImageEntete,
										rptPath + BankEbicsCapabilities.Instance.RdlcImageFiller,
										rptPath + BankEbicsCapabilities.Instance.RdlcImageLogo,
										BankEbicsCapabilities.Instance.RdlcCouleurTitre,
										BankEbicsCapabilities.Instance.RdlcCouleurSousTitre,
										BankEbicsCapabilities.Instance.RdlcCouleurBkBandeau
										);
								}
								catch (Exception exp)
								{
									UbiLog.Debug(exp);
								}
							}
							#endregion

							// Moves to the next report slot; the slots follow the order in which
							// commands finish, not queue order.
							currentRapport++;
							
							#region Gestion des renommages et suppressions de fichiers

							// For client (upload) services, the temp list file names the files
							// sent, one per line; CR and LF both split, and empty lines are
							// dropped.
							if(s.Mode==BkETypeSens.client)
							{
								string fileTemp = UbiApplicationData.CommonFolder + "\\" + histo.FileTempName;
								if(!string.IsNullOrEmpty(fileTemp))
								{
									string liste = UbiFile.LoadText(fileTemp);
									char[] splitSeparator = new char[] {(char)13, (char)10};
									string[] fis = liste.Split(splitSeparator, StringSplitOptions.RemoveEmptyEntries);
									foreach(string fi in fis)
									{
										// With a default path set, each sent file is first copied
										// to its Traites subfolder, with doubled backslashes
										// reduced to one. The source is then deleted, and a
										// failure of either step is ignored.
										if(!string.IsNullOrEmpty(_defaultPath))
										{
											try
											{
												FileInfo src = new FileInfo(fi);
												string destin = _defaultPath+"\\Traites\\"+src.Name;
												destin = destin.Replace("\\\\", "\\");
												File.Copy(fi, destin);
											}
											catch
											{
											}
										}
										try
										{
											File.Delete(fi);
										}
										catch
										{
										}
									}
								}
							}

							#endregion

							// The finished entry leaves the queue and moves from the Communication
							// list to Historique.
							lock (_lockCommand) _listCommand.Remove(histo.InstanceId);
							_dataBinding.DeleteElementDataSource("Communication", histo, null, _dataBinding.HistoriqueEnCoursDataSource, null);
							_dataBinding.UpdateDataSource("Historique", histo, null, _dataBinding.HistoriqueDataSource, null);
						}
						else if(histo.EtatTransfert==BkEEtatTransfert.error)
						{
							// A failed entry is dropped from the queue and reported like a
							// success, but without download, print or file moves.
							lock (_lockCommand) _listCommand.Remove(histo.InstanceId);

							BkEServiceBank s = _bkEManager.GetServiceBank(histo.InstanceIdService);

                            // This flag is set only by an error here; it later cancels auto-close
                            // and skips closing the application.
                            signature = true;

                            lock (_lockCommand) _listCptRd[currentRapport] = s.BankEbics.Nom.PadRight(40).Substring(0, 40) + " " + s.NomService.PadRight(40).Substring(0, 40) + " " + s.TypeEbics.PadRight(40).Substring(0, 40) + s.CheminFichier + "\n" + histo.LibelleErreur;
                            currentRapport++;

							_dataBinding.DeleteElementDataSource("Communication", histo, null, _dataBinding.HistoriqueEnCoursDataSource, null);
							_dataBinding.UpdateDataSource("Historique", histo, null, _dataBinding.HistoriqueDataSource, null);
						}
					}
				}
				Thread.CurrentThread.Interrupt();
                _commandLine = null;
				{
					// Only non-empty report slots are printed, e.g. slots ["A", "", "B"] give a
					// two-line array ["A", "B"]; nothing is printed when every slot is empty.
					if (EaiPreferences.BankEbicsPrint)
                    {
                        int secondCnt=0;
                        foreach (string secondString in listCptRd)
                        {
                            if (string.IsNullOrEmpty(secondString))
                            {
                                secondCnt++;
                            }
                        }

                        string[] lCptRd = new string[listCptRd.Count - secondCnt];

                        int iBck=0;
                        for (int i = 0; i < listCptRd.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(listCptRd[i]))
                            {
                                lCptRd[iBck] = (string)listCptRd[i].Clone();
                                iBck++;
                            }
                        }

                        if (iBck > 0)
                        {
                            Bizlog.Bank.ImplementObjectEbicsLocal.PrintRapportEbics(lCptRd);
                        }
					}


					// When auto-close is on and no command failed, a 2-second sleep is posted to
					// the UI thread. The application is then closed only if no signature is still
					// pending.
					if(_autoClose==true && signature==false)
					{
						_autoClose = false;
						_sleepInvoke(2000);

                        if (_autoCloseSignature == 0)
                        {
                            _closeApplication();
                        }
					}
					if(signature==true)
					{
						_autoClose = false;
					}
					// When auto-close is off and the Communication page is shown, the view
					// switches to Journal/Historique at the current history position.
					if(_autoClose==false && _currentPage==EbicsPageName.communication)
					{
						_forceDataSourcePosition = _historiqueDataSource.Position;
						_forceDataSourcePage = EbicsPageName.historique;
						_changeItemTree(BkEBankEbicsStringsBase.NomGlobalBanque, "Journal/Historique");
					}
				}
			}
			catch(Exception exp)
			{
				UbiLog.Debug(exp);
			}
		}

		/// <summary>
		/// Whether a command waits. When none does, the worker takes its report lines and lets go
		/// of them and of _communicationThread under the lock that lanceThreadCom takes, so a
		/// command queued after this starts a new worker with a report of its own.
		/// </summary>
		private bool _hasCommand(ref UbiList<string> listCptRd)
		{
			lock (_lockCommand)
			{
				if (_listCommand.Count > 0)
					return true;
				listCptRd = _listCptRd;
				_listCptRd = null;
				_communicationThread = null;
				return false;
			}
		}
		#endregion

		#endregion

		#region Parametres H003

		/// <summary>
		/// Builds one XML Parameter element: Text options get Type "string", every other type gets
		/// "base64Binary". For example, name N and value V of type Text give
		/// &lt;Parameter&gt;&lt;Name&gt;N&lt;/Name&gt;&lt;Value
		/// Type="string"&gt;V&lt;/Value&gt;&lt;/Parameter&gt;.
		/// </summary>
		public string GetParamH003Option(BkEParamOptionH003 option)
		{
			string type = "";
			if(option.TypeDonnee==BkETypeParamOptionH003Valeur.Text)
			{
				type = "string";
			}
			else
			{
				type = "base64Binary";
			}

			// Name and value are concatenated as they stand, without XML escaping.
			return "<Parameter><Name>" + option.Nom + "</Name><Value Type=\"" + type + "\">" + option.Valeur + "</Value></Parameter>";
		}

		/// <summary>
		/// Returns the service's H003 options followed by its bank's, inside one ArrayOfParameter
		/// element.
		/// </summary>
		public string GetParamH003(BkEServiceBank service)
		{
			string ret = "";
			bool ok = false;

			if(service.ParamOptionH003Enable==true)
			{
				if(service.ParamOptionH003!=null && service.ParamOptionH003.IsEmpty==false)
				{
					ok = true;	
					foreach(BkEParamOptionH003 option in service.ParamOptionH003)
					{
						ret += GetParamH003Option(option); 
					}
				}
				// Bank options are appended after service options, so a name set at both levels
				// appears twice.
				if(service.BankEbics.ParamOptionH003!=null && service.BankEbics.ParamOptionH003.IsEmpty==false)
				{
					ok = true;						
					foreach(BkEParamOptionH003 option in service.BankEbics.ParamOptionH003)
					{
						ret += GetParamH003Option(option); 
					}
				}
			}

			if(ok==true)
			{
				return "<ArrayOfParameter>" + ret + "</ArrayOfParameter>";
			}
			// Null means no parameter block: either options are disabled on the service, or both
			// lists are null or empty.
			return null;
		}
		#endregion

		#region SleepInvoke

		/// <summary>
		/// Posts the sleep to the UI thread without waiting, so the calling worker carries on while
		/// the UI thread blocks for valeur milliseconds.
		/// </summary>
		private void _sleepInvoke(int valeur)
		{
			object[] parametres = { valeur };
			this.BeginInvoke(new BkEBankEbicsPage.SleepDelegate(_sleep), parametres);
		}

		/// <summary>
		/// Always runs the sleep on the UI thread; a call from another thread reposts itself there
		/// through BeginInvoke.
		/// </summary>
		private void _sleep(int valeur)
		{
			if(InvokeRequired==true)
			{
				object[] parametres = { valeur };
				this.BeginInvoke(new BkEBankEbicsPage.SleepDelegate(_sleep), parametres);
				return;
			}

			Thread.Sleep(valeur);
		}

		#endregion

		#region SimuleTransfert

		/// <summary>
		/// Moves a transfer state one step: waitingResponse goes to inProgress, and inProgress goes
		/// to waitingFileProcessing.
		/// </summary>
		private BkEEtatTransfert _simuleTransfert(BkEEtatTransfert old)
		{
			BkEEtatTransfert state = old;
			switch(state)
			{
			case BkEEtatTransfert.waitingResponse :
			{
				return BkEEtatTransfert.inProgress;
			}
			case BkEEtatTransfert.inProgress :
			{
				return BkEEtatTransfert.waitingFileProcessing;
			}
			default :
			{
				break;
			}
			}
			// Any other state, including waitingFileProcessing and error, starts over at
			// waitingResponse.
			return BkEEtatTransfert.waitingResponse;
		}
		#endregion

		#region selection treeview

		private void _selectTreeViewItem(TreeView tv, string name)
		{
			if(tv!=null)
			{
				TreeNode nodeToExpand = _selectTreeItemNode(tv.Nodes, name);
				if(nodeToExpand!=null)
				{
					tv.SelectedNode = nodeToExpand;
				}
			}
		}

		/// <summary>
		/// Depth-first search of the tree for the first node whose Text equals name exactly,
		/// checking a node before its children. It returns null when nothing matches.
		/// </summary>
		private TreeNode _selectTreeItemNode(TreeNodeCollection Nodes, string name)
		{
			TreeNode retNode = null;
			foreach(TreeNode node in Nodes)
			{
				if(node.Text == name)
				{
					return node;
				}
				else if(node.Nodes.Count>0)
				{
					retNode = _selectTreeItemNode(node.Nodes, name);
				}
				if(retNode!=null)
				{
					return retNode;
				}
			}
		
			return retNode;
		}

		#endregion

		#region _executeTransfertWithDlg
		private void _executeTransfertWithDlg(UbiList<BkEServiceBank> list, ProductInfo productInfo, string message, bool test, bool presel, Guid idCmd)
		{
			_executeTransfertWithDlg(list, productInfo, false, false, message, null, test, null, presel, idCmd);

		}

		/// <summary>
		/// Shows the service choice dialog on the UI thread and starts each chosen service's
		/// transfer, either directly or through the signature worker.
		/// </summary>
		private void _executeTransfertWithDlg(UbiList<BkEServiceBank> list, ProductInfo productInfo, bool onlyOne, bool paie, string message, string fileName, bool test, string codeBic, bool presel, Guid idCmd)
		{
			if(this.InvokeRequired)
			{
				object[] parametres = { list, productInfo, onlyOne, paie, message, fileName, test, codeBic, presel, idCmd };
				this.Invoke(new BkEBankEbicsPage.DelegateExecuteTransfertWithDlg(_executeTransfertWithDlg), parametres);
				return;
			}

			// An empty list shows no dialog and leaves _autoClose unchanged.
			if(list.Count>0)
			{
				if(presel==true)
				{
					onlyOne = false;
				}

				// With presel, onlyOne is forced to false before the dialog opens.
				BkEServiceToDo dlg = new BkEServiceToDo(list, onlyOne, paie, fileName, codeBic, presel);
				if(dlg.ShowDialog(this)==DialogResult.OK)
				{
					foreach(BkEServiceToDoRensObject rens in dlg.ListToDo)
					{
						BkEServiceBank serviceBank = _bkEManager.GetServiceBank(rens.InstanceId);

						// Services without an external signature, and every server service, are
						// sent at once. The others are queued for signing, and _autoCloseSignature
						// counts them so auto-close waits.
						if(serviceBank.BankEbics.SignatureExterne==false || serviceBank.Mode==BkETypeSens.server)
						{
							_manageOrderCom(serviceBank, productInfo, null, message, fileName, test, idCmd);
						}
						else
						{
							ThreadSignature(serviceBank, idCmd, fileName);
							_autoCloseSignature++;
						}
					}


				}
				else
				{
					_autoClose = false;
				}
			}
		}

		#endregion

        #region ThreadSignature

        /// <summary>
        /// Adds a signature request to the queue and starts a signature worker when there is none
        /// or the last one has ended.
        /// </summary>
        public void ThreadSignature(BkEServiceBank service, Guid cmdTransfert, string fileName)
        {
            if (_listCommandSignature == null)
            {
                _listCommandSignature = new UbiList<DefinitionTransfertTS>();
            }

            DefinitionTransfertTS def = new DefinitionTransfertTS(service, cmdTransfert, fileName);
            _listCommandSignature.Add(def);
            if (_communicationThreadSignature == null)
            {
                _communicationThreadSignature = new Thread(new ThreadStart(this.DoWorkSignature));
                _communicationThreadSignature.Start();
            }
            if (_communicationThreadSignature.IsAlive == false)
            {
                _communicationThreadSignature = new Thread(new ThreadStart(this.DoWorkSignature));
                _communicationThreadSignature.Start();
            }
        }

        /// <summary>
        /// Signature worker: takes queued requests in order and opens the signing dialog for each
        /// file. After each request it waits while the signature page is shown.
        /// </summary>
        public void DoWorkSignature()
        {
            bool signature = false;
            while (signature == false)
            {
                while (_listCommandSignature.Count > 0)
                {
                    // The head is removed only after its dialogs have been opened, so
                    // ThreadSignature can append behind it meanwhile.
                    DefinitionTransfertTS def = _listCommandSignature[0];
                    if (def.Service != null)
                    {
                        if (!string.IsNullOrEmpty(def.FileName))
                        {
                            _afficheToSignDialog(def.Service, null, null, null, null, null, "Signature", def.FileName, false, def.CmdTransfert);
                        }
                        else
                        {
                            string[] listFile = null;
                            // Without a file name, the dialog is opened once for each file that
                            // _recupereNomFichierPresent finds for the service; none found means
                            // no dialog.
                            _recupereNomFichierPresent(def.Service, ref listFile);
                            if (listFile != null)
                            {
                                foreach (string fileNameSignature in listFile)
                                {
                                    _afficheToSignDialog(def.Service, null, null, null, null, null, "Signature", fileNameSignature, false, def.CmdTransfert);
                                }
                            }
                        }

                        _listCommandSignature.RemoveAt(0);
                        // Polls once a second until the current page is no longer
                        // BkESignaturePresentation, so the next request waits until signing is
                        // done.
                        while (_desktopService.DesktopManager.MainForm.CurrentPage.GetType().ToString() == "Eai.Services.BankEbics.Desktop.BkESignaturePresentation")
                        {
                            Thread.Sleep(1 * 1000);
                        }

                        signature = true;

                    }

                }
                // Whatever is left in the queue becomes the pending-signature count that DoWork
                // checks before closing the application.
                _autoCloseSignature = _listCommandSignature.Count;
                _communicationThreadSignature.Interrupt();
            }
        }

        #endregion

    }
}
