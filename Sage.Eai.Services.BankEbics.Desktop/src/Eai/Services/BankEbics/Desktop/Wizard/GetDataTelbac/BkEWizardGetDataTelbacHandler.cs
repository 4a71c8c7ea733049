/*
 * Drives a wizard that copies Telbac banks, services, sessions and session-service links from a
 * DataSetTelbac into Ebics objects through IBkEBankManager. The constructor loads the Telbac
 * tables and a preconfigured bank directory XML. LoadTreeTelbac then shows the Telbac data as a
 * checked tree and marks items that already exist in Ebics with the italic _nodeFont. IsDataValid
 * walks the checked nodes and, through PrecreateDataTelbacToEbics, creates the missing objects
 * inside one UbiTransactionScope, records them in four lists and pushes them into
 * BkEManageDataBinding. LoadTreeEbics shows what was created. Finish commits the scope, while
 * Cancel, Dispose and CancelData delete the recorded objects and dispose the scope without a
 * commit.
 */
#region using directives

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Collections;
using Ubiquis.Desktop.Wizard;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Bizlog.Bank;

#endregion

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac
{
	/// <summary>
	/// Holds the transaction scope from the first PrecreateDataTelbacToEbics call until Finish or
	/// _dispose ends it; the four _tab lists hold the objects created in that scope.
	/// </summary>
	public class BkEWizardGetDataTelbacHandler: IUbiWizardHandler, IDisposable
	{
		#region members

		/// <summary>
		/// Current BankEbics Manager
		/// </summary>
		///
		private IBkEBankManager			_manager;

		/// <summary>
		/// Current data for every bank used by Telbac
		/// </summary>
		///
		private DataSetTelbac			_dsDataTelbac;

		/// <summary>
		/// Current TransacationScope to create banks and session ( eventually)
		/// </summary>
		///
		private UbiTransactionScope		_scope;

		/// <summary>
		/// List of banks created ( provisionnaly)
		/// </summary>
		///
		private List<BkEBankEbics>		_tabBank;

		/// <summary>
		/// List of session created ( provisionnaly)
		/// </summary>
		///
		private List<BkESession>		_tabSession;

		/// <summary>
		/// List of services created ( provisionnaly)
		/// </summary>
		///
		private List<BkEServiceBank>	_tabService;

		/// <summary>
		/// List of session services created ( provisionnaly)
		/// </summary>
		///
		private List<BkESessionService> _tabSessionService;

		/// <summary>
		/// Settings to give valuefor some fields neccssary like ebics type of service
		/// </summary>
		///
		private BkETelbacDataSetting	_telbacDataSetting;

		/// <summary>
		/// Font to display node in tree
		/// </summary>
		///
		private Font					_nodeFont;

		/// <summary>
		/// Font to display node in tree
		/// </summary>
		///
		private Font					_nodeFontTitre;

		/// <summary>
		/// File with all bank preconfigured
		/// </summary>
		///
		private BanquesEbics			_preParametre;

		/// <summary>
		/// Manage updating with bank sub forms
		/// </summary>
		///
		private BkEManageDataBinding	_binding;

		/// <summary>
		/// Manage error con chargement des données
		/// </summary>
		///
		private bool					_onDataBaseError;

		/// <summary>
		/// Give current value for _onDataBaseError
		/// </summary>
		///
		public bool OnDataBaseError
		{
			// LoadData sets this when any table adapter throws. Tables filled before the failing
			// one keep their rows, so the dataset may be only partly filled.
			get { return _onDataBaseError; }
		}

		/// <summary>
		/// Deserializes the preconfigured bank directory. It returns null when the file is missing
		/// or reading fails, and the error goes only to the debug log. _createBanque then skips the
		/// directory lookup.
		/// </summary>
		private BanquesEbics _loadBanqueInformation(string fileName)
		{
			BanquesEbics ret = null;
			XmlReader rdr = null;

			try
			{
				if (File.Exists(fileName))
				{
					// Setting XmlResolver to null keeps the reader from resolving external
					// resources referenced by the file.
					rdr = new XmlTextReader(fileName) { XmlResolver = null };

					XmlSerializer ser = new XmlSerializer(typeof(BanquesEbics));

					ret = (BanquesEbics)ser.Deserialize(rdr);
				}
			}
			catch (Exception err)
			{
				UbiLog.Debug(err);
			}
			finally
			{
				// Closing in finally releases the file whether deserialization succeeded or threw.
				if (rdr != null)
					rdr.Close();
			}

			return ret;
		}
		#endregion

		#region constant or member

		// Ask for overrinding data found in preconfiguration file
		private bool _setDefaultData = true;

		// Table use to encrypt and decrypte data: Carte appel
		private string _tabClefCarte = "Le bon vin, qui ne donne pas mal a la tete, est recommande pour vivre vieux et mieux";

		#endregion

		#region constructor

		///<summary>
		///Storing the given parameters
		///</summary>
		///
		public BkEWizardGetDataTelbacHandler(IBkEBankManager manager, BkEManageDataBinding binding)
		{
			_manager = manager;
			_binding = binding;

			// Everything is loaded at construction, so the dataset, fonts and lists exist before
			// any tree or creation method is called.
			this.LoadData();
		}
		#endregion

		#region Disposing

		///<summary>
		/// Public Dispose method <see cref="IDisposable"/>
		///</summary>
		public void Dispose()
		{
			this._dispose();
		}

		#endregion

		#region IUbiWizardHandler Members

		///<summary>
		///Returns true if it can finish the wizard successfully.
		///This method is called after the last page is shown and after the wizard knows that it can finish.
		///</summary>
		public bool Finish()
		{
			// With no scope, nothing was precreated, so there is nothing to commit and the wizard
			// still finishes successfully.
			if (_scope != null)
			{
				// Commit makes the precreated objects permanent. Setting the field to null
				// afterwards keeps a later _dispose from deleting them.
				_scope.Commit();
				_scope.Dispose();
				_scope = null;
			}

			return true;
		}

		///<summary>
		///Returns true if it can cancel the wizard successfully
		///</summary>
		public bool Cancel()
		{
			// Rolls back whatever was precreated and always reports success.
			return _dispose();
		}

		/// <summary>
		/// Returns true whether or not anything was undone. The lists are left as they are;
		/// CancelData empties them after calling this.
		/// </summary>
		private bool _dispose()
		{
			// Only banks and sessions are deleted. Services and session links of new ones go with
			// their parent; those added to an existing bank or session are taken out of their grids.
			// The scope is disposed without a commit, which rolls back the work.
			if (_scope != null)
			{
				foreach (BkEBankEbics bank in _tabBank)
				{
					// The grid row is removed only when the manager reports that the delete
					// succeeded.
					if( _manager.DeleteBankEbics( bank))
						_binding.DeleteElementDataSource("Bank", bank, null, this._binding.BankDataSource, null);
				}
				
				foreach (BkESession session in _tabSession)
				{
					if( _manager.DeleteSession( session))
						_binding.DeleteElementDataSource("Session", session, null, this._binding.SessionDataSource, null);
				}

				foreach (BkEServiceBank service in _tabService)
				{
					_binding.DeleteElementDataSource("ServiceBank", service, service.BankEbics, this._binding.ServiceDataSource, this._binding.BankDataSource);
				}

				foreach (BkESessionService sessionService in _tabSessionService)
				{
					_binding.DeleteElementDataSource("SessionService", sessionService, sessionService.Session, this._binding.SessionServiceDataSource, this._binding.SessionDataSource);
				}

				_scope.Dispose();
				_scope = null;
			}
			return true;
		}
		#endregion

		#region Load

		///<summary>
		/// Load all data
		///</summary>
		///
		public void LoadData()
		{
			// Each call builds a new dataset and also replaces the fonts, lists and settings
			// object.
			_dsDataTelbac = new DataSetTelbac();

			// The directory path is fixed under the application's common folder; a missing file
			// leaves _preParametre null.
			_preParametre = _loadBanqueInformation(UbiApplicationData.CommonFolder + @"\Banques\Annuaire.xml");

			// Adapters fill Banque, Service, Session, Sauvegarde and LienSessionService in that
			// order. The first one that throws stops the rest and only sets _onDataBaseError.
			try
			{
				DataSetTelbacTableAdapters.BanqueTableAdapter			adapterBank		= new DataSetTelbacTableAdapters.BanqueTableAdapter();
				adapterBank .Fill(_dsDataTelbac.Banque);
				adapterBank.Dispose();

				DataSetTelbacTableAdapters.ServiceTableAdapter			adapterService	= new DataSetTelbacTableAdapters.ServiceTableAdapter();
				adapterService.Fill( _dsDataTelbac.Service);
				adapterService.Dispose();

				DataSetTelbacTableAdapters.SessionTableAdapter			adapterSession	= new DataSetTelbacTableAdapters.SessionTableAdapter();
				adapterSession.Fill( _dsDataTelbac.Session);
				adapterSession.Dispose();

				DataSetTelbacTableAdapters.SauvegardeTableAdapter		adapSauvegarde	= new DataSetTelbacTableAdapters.SauvegardeTableAdapter();
				adapSauvegarde.Fill( _dsDataTelbac.Sauvegarde);
				adapSauvegarde.Dispose();

				DataSetTelbacTableAdapters.LienSessionServiceTableAdapter adapSeSer		= new DataSetTelbacTableAdapters.LienSessionServiceTableAdapter();
				adapSeSer.Fill( _dsDataTelbac.LienSessionService);
				adapSeSer.Dispose();
			}
			catch (Exception )
			{
				_onDataBaseError = true;
			}

			// _nodeFont marks nodes whose Ebics counterpart already exists. _dataToTransforme
			// compares a node's font with this very instance to skip creation, so the instance
			// must not be replaced while a tree built with it is in use.
			_nodeFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Italic);
			_nodeFontTitre = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);

			_tabBank = new List<BkEBankEbics>();
			_tabSession = new List<BkESession>();
			_tabService = new List<BkEServiceBank>();
			_tabSessionService = new List<BkESessionService>();

			_telbacDataSetting = new BkETelbacDataSetting();
		}

		#region treeView
		///<summary>
		/// Load tree with all telbac's from database
		///</summary>
		///
		public void LoadTreeTelbac(TreeView treeView)
		{
			#region create bank node

			// Title nodes carry no Tag. _dataToTransforme therefore creates nothing for them and
			// passes a null parent to their children.
			TreeNode tnTelbac = new TreeNode("Données de Telbac disponibles");
			tnTelbac.ForeColor = Color.DarkBlue;
			tnTelbac.NodeFont = _nodeFontTitre;
			tnTelbac.Checked = true;
			treeView.Nodes.Add(tnTelbac);

			TreeNode tnBanks = new TreeNode("Banques");
			tnBanks.ForeColor = Color.DarkBlue;
			tnBanks.NodeFont = _nodeFontTitre;
			tnBanks.Checked = true;
			tnTelbac.Nodes.Add(tnBanks);

			// Banks node
			BkEWizardTelbacGetDataTagObject goBank = null;

			// Each Telbac bank is matched to an Ebics bank by name. A match turns the node
			// orange-red in _nodeFont and loads that bank's services for the child matching below.
			foreach (DataRow row in _dsDataTelbac.Banque.Rows)
			{
				// Bank node
				string bankName = (string)row["NomBanque"];

				TreeNode tnBank = new TreeNode(bankName);
				tnBank.Checked = true;

				// Node displaying
				BkEBankEbics bank = _manager.GetBankEbicsByBankName(bankName);

				UbiList<BkEServiceBank> lstServices = null;

				if (bank != null)
				{
					tnBank.ForeColor = Color.OrangeRed;
					tnBank.NodeFont = _nodeFont;

					// Check banks services existed
					lstServices = _manager.GetServiceBankByLienBanque(bank.InstanceId);
				}

				// Tag
				goBank = new BkEWizardTelbacGetDataTagObject(row, bank);

				// The tag pairs the Telbac row with the existing Ebics bank, or with null when
				// there is none; a null DataObject is what _isDataValid looks for.
				tnBank.Tag = goBank;
				tnBanks.Nodes.Add(tnBank);

				// Select service and add it to tree
				foreach (DataRow rowService in row.GetChildRows( _dsDataTelbac.Relations["Banque_Service"]))
				{
					// Create node
					string serviceName = (string)rowService["NomService"];

					TreeNode tnService = new TreeNode(serviceName);
					tnService.Checked = true;

					// Check node exists
					BkEServiceBank serviceBank = null;

					if (bank != null)
					{
						// lstServices is loaded only when bank is non-null, which is why this loop
						// sits under the same test.
						foreach (BkEServiceBank svb in lstServices)
						{
							// Names must match exactly, ordinal and case-sensitive, and the first
							// match wins.
							if (svb.NomService.Equals(serviceName))
							{
								tnService.ForeColor = Color.OrangeRed;
								tnService.NodeFont = _nodeFont;
								
								serviceBank = svb;
								break;
							}
						}
					}

					// Tag
					goBank = new BkEWizardTelbacGetDataTagObject(rowService, serviceBank);

					tnService.Tag = goBank;
					tnBank.Nodes.Add(tnService);
				}
			}
			
			tnBanks.Expand();

			#endregion

			#region create session node

			tnBanks = new TreeNode("Sessions");
			tnBanks.ForeColor = Color.DarkBlue;
			tnBanks.NodeFont = _nodeFontTitre;
			tnBanks.Checked = true;
			tnTelbac.Nodes.Add(tnBanks);

			// Session node
			foreach (DataRow row in _dsDataTelbac.Tables["Session"].Rows)
			{
				// Session node
				string sessionName = (string)row["NomSession"];

				TreeNode tnSession = new TreeNode(sessionName);
				tnSession.Checked = true;

				// Node displaying
				UbiList<BkESession> bankTab = _manager.GetSessions("NomSession = " + UbiString.Quote(sessionName), null, null);
				BkESession session = null;
				
				// Only the first session returned for the name is used. When there is none,
				// session stays null and the node keeps the default style.
				if (bankTab.Count > 0)
				{
					session = bankTab[0];
				}

				UbiList<BkESessionService> lstSeSer = null;

				if (session != null)
				{
					tnSession.ForeColor = Color.OrangeRed;
					tnSession.NodeFont = _nodeFont;

					// Check services session existed
					lstSeSer = _manager.GetSessionServices("InstanceSession.ToString() = " + UbiString.Quote(session.InstanceId.ToString()), null, null);
				}

				// Tag
				goBank = new BkEWizardTelbacGetDataTagObject(row, session);

				tnSession.Tag = goBank;
				tnBanks.Nodes.Add(tnSession);

				// Select service and add it to tree
				foreach (DataRow rowService in row.GetChildRows( _dsDataTelbac.Relations["Session_LienSessionService"]))
				{
					// Create node
					string serviceName	= (string)rowService["NomService"];
					string bankLabel	= (string)rowService["MnemoniqueBanque"];

					TreeNode tnService = new TreeNode(serviceName + "/" + bankLabel);
					tnService.Checked = true;

					// Check node exists
					BkESessionService seSvb = null;

					if (session != null)
					{
						foreach (BkESessionService svb in lstSeSer)
						{
							// An existing link counts only when both its service name and its
							// bank's CodeBank equal the row's NomService and MnemoniqueBanque.
							if (svb.NomService.Equals(serviceName) && svb.ServiceBank.BankEbics.CodeBank.Equals(bankLabel))
							{
								tnService.ForeColor = Color.OrangeRed;
								tnService.NodeFont = _nodeFont;
								
								seSvb = svb;
								break;
							}
						}
					}

					// Tag
					goBank = new BkEWizardTelbacGetDataTagObject(rowService, seSvb);

					tnService.Tag = goBank;
					tnSession.Nodes.Add(tnService);
				}
			}
			
			tnBanks.Expand();

			#endregion

			tnTelbac.Expand();
		}

		///<summary>
		/// Check if wizard is finishable
		/// For this it check all node search a tree node with data and a checked box
		///</summary>
		///
		public bool IsDataValid(TreeView treeView)
		{
			// Nodes[0] must be the root built by LoadTreeTelbac.
			bool valid = _isDataValid(treeView.Nodes[0]);

			if( valid)
			{
				// Creating the objects is part of validation, because the counts below are known
				// only after the precreation walk. The objects stay in the open scope until Finish
				// or a cancel.
				PrecreateDataTelbacToEbics( treeView);

				// Sessions alone do not make the data valid. With no new bank, added service or
				// added link, at least one precreated session must own a session service. For
				// example, a single new session whose links could not be resolved leaves valid
				// false.
				if( _tabBank.Count == 0 && _tabService.Count == 0  && _tabSessionService.Count == 0)
				{
					valid = false;

					if (_tabSession.Count > 0)
					{
						foreach (BkESession session in _tabSession)
						{
							if (session.SessionService.Count > 0)
							{
								valid = true;
								break;
							}
						}
					}
				}
			}

			return valid;
		}

		///<summary>
		/// Find a node with an checked box and a tag
		///</summary>
		///
		private bool _isDataValid(TreeNode tnHead)
		{
			// Depth-first search for a checked, tagged node whose DataObject is null, that is a
			// Telbac item with no Ebics match. An unchecked node does not stop the search; its
			// children are still visited.
			if (tnHead.Checked && tnHead.Tag != null)
			{
				BkEWizardTelbacGetDataTagObject goBank = (BkEWizardTelbacGetDataTagObject)tnHead.Tag;

				if (goBank.DataObject == null)
				{
					return true;
				}
			}

			foreach (TreeNode tn in tnHead.Nodes)
			{
				if( this._isDataValid(tn))
					return true;
			}

			return false;
		}

		///<summary>
		/// Active or desactive flag to check pre-parameter file to find more data
		///</summary>
		///
		public void SetDefaultData(bool check)
		{
			// Read by _createBanque, which attaches default certificates only when this is true.
			_setDefaultData = check;
		}

		///<summary>
		/// Load tree with all telbac's data sended by the user
		///</summary>
		///
		public void LoadTreeEbics(TreeView treeView)
		{
			// The tree is rebuilt from the _tab lists, so it shows what the precreation walks
			// recorded.
			treeView.Nodes.Clear();

			#region create bank node

			TreeNode tnTelbac = new TreeNode("Données récupérées      ");

			tnTelbac.ForeColor = Color.DarkBlue;
			tnTelbac.NodeFont = _nodeFontTitre;
			treeView.Nodes.Add(tnTelbac);

			TreeNode tnBanks = new TreeNode("Banques");
			TreeNode tn= null;

			tnBanks.ForeColor = Color.DarkBlue;
			tnBanks.NodeFont = _nodeFontTitre;
			tnTelbac.Nodes.Add(tnBanks);

			TreeNode tnChild;

			// New banks are listed with the services created under them, because those services
			// are not in _tabService.
			foreach (BkEBankEbics bank in _tabBank)
			{
				// Bank node
				tn = new TreeNode( bank.Nom + "/" + bank.HostID + "/" + bank.PartnerID);
				tn.Tag = bank;

				tnBanks.Nodes.Add(tn);

				foreach( BkEServiceBank service in bank.ServiceBank)
				{
					tnChild = new TreeNode(service.NomService + "/" + service.TypeService + "/" + service.TypeEbics);
					tnChild.Tag = service;

					tn.Nodes.Add(tnChild);
				}
				
			}
			
			tnBanks.Expand();

			#endregion

			#region create session node

			// Services added to banks that already existed are grouped under an orange-red node
			// for their bank, and a new node starts whenever the bank differs from the previous
			// entry. _tabService is filled in tree order, and each bank's services sit under one
			// bank node, so they come together. For example, services of bank 1, bank 1 and bank 2
			// give two bank nodes with two and one children.
			BkEServiceBank serviceBankPrevious = null;

			foreach (BkEServiceBank service in _tabService)
			{
				if (serviceBankPrevious != null)
				{
					if (serviceBankPrevious.BankEbics.InstanceId != service.BankEbics.InstanceId)
					{
						tn = new TreeNode( service.BankEbics.Nom + "/" + service.BankEbics.HostID + "/" + service.BankEbics.PartnerID);
						tn.ForeColor = Color.OrangeRed;
						tn.NodeFont = this._nodeFont;

						tnBanks.Nodes.Add(tn);
					 }
				}
				else
				{
					tn = new TreeNode( service.BankEbics.Nom + "/" + service.BankEbics.HostID + "/" + service.BankEbics.PartnerID);
					tn.ForeColor = Color.OrangeRed;
					tn.NodeFont = this._nodeFont;

					tnBanks.Nodes.Add(tn);
				}

				tnChild = new TreeNode(service.NomService + "/" + service.TypeService + "/" + service.TypeEbics);
				tnChild.Tag = service;

				tn.Nodes.Add(tnChild);

				serviceBankPrevious = service;
			}

			// Add session and session service
			tnBanks = new TreeNode("Sessions");
			tnBanks.ForeColor = Color.DarkBlue;
			tnBanks.NodeFont = _nodeFontTitre;
			tnTelbac.Nodes.Add(tnBanks);

			TreeNode tnSService;

			// New sessions without any session service are removed from the grid and deleted, but
			// they stay in _tabSession.
			foreach (BkESession session in _tabSession)
			{
				if (session.SessionService.Count > 0)
				{
					tnChild = new TreeNode(session.NomSession);
					tnChild.Tag = session;

					tnBanks.Nodes.Add(tnChild);

					foreach (BkESessionService sessionService in session.SessionService)
					{
						tnSService = new TreeNode( sessionService.ServiceBank.BankName + "/" + sessionService.ServiceBank.NomService);
					
						tnSService.Tag = sessionService;
						tnChild.Nodes.Add(tnSService);
					}
				}
				else
				{
					// Delete session to data binding
					_binding.DeleteElementDataSource("Session", session, null, this._binding.SessionDataSource, null);

					//Delete session in database
					session.Delete();
				}
			}
			
			// Links added to existing sessions are grouped by session in the same way services are
			// grouped by bank above.
			BkESessionService sessionServicePrevious = null;

			foreach (BkESessionService sessionService in _tabSessionService)
			{
				if (sessionServicePrevious != null)
				{
					if (sessionServicePrevious.Session.InstanceId != sessionService.Session.InstanceId)
					{
						tn = new TreeNode( sessionService.Session.NomSession);
						tn.ForeColor = Color.OrangeRed;
						tn.NodeFont = this._nodeFont;

						tnBanks.Nodes.Add(tn);
					}
				}
				else
				{
					tn = new TreeNode( sessionService.Session.NomSession);
					tn.ForeColor = Color.OrangeRed;
					tn.NodeFont = this._nodeFont;

					tnBanks.Nodes.Add(tn);
				}

				tnSService = new TreeNode( sessionService.ServiceBank.BankName + "/" + sessionService.ServiceBank.NomService);
					
				tnSService.Tag = sessionService;
				tn.Nodes.Add(tnSService);

				sessionServicePrevious = sessionService;
			}
			
			tnBanks.Expand();

			#endregion

			tnTelbac.Expand();
		}

		#endregion

		#endregion

		#region Insert data

		///<summary>
		/// Create and add banks, session and services for telbac's in ebics structure
		///</summary>
		///
		public void PrecreateDataTelbacToEbics(TreeView treeView)
		{
			// The scope is created once and reused. Every object the walk creates belongs to it
			// until Finish commits it or _dispose drops it.
			if (_scope == null)
			{
				_scope = new UbiTransactionScope(_manager.MainManager);
			}

			// The walk starts at the root with no parent and no directory entry.
			_dataToTransforme(treeView.Nodes[0], null, null);
		}

		///<summary>
		/// Create bank
		///</summary>
		///
		private object _createBanque( DataRow row, ref BanquesEbicsBanqueBanqueEtebac3 etb3)
		{
			BkECertificatX509 e002 = null;
			BkECertificatX509 x002 = null;
			BkECertificatX509 a005 = null;

			// etb3 is passed by reference from _dataToTransforme. It is reset first so that a bank
			// with no directory match gives its services no positions to read identifiers from.
			etb3 = null;

			BanquesEbicsBanque refBank = null;

			// Search in xml pre-existing file prepared bank
			string nfixe = row["NumeroX25Serveur"].ToString();

			// Only the first nine characters of the X25 number take part in the match. For
			// example, "0123456789012" becomes "012345678", which is compared with the first nine
			// characters of each directory entry's NumeroX25.
			if (nfixe.Length > 9) nfixe = nfixe.Substring(0, 9);

			// Do it only if NumeroX25 is not null
			if (!string.IsNullOrEmpty(row["NumeroX25Serveur"].ToString())
				&& _preParametre != null)
			{
				// The search stops at the first directory bank that owns a matching Etebac3 entry.
				// That bank supplies the ID of its first host and its service URL.
				foreach (BanquesEbicsBanque bank in _preParametre.Banques)
				{
					if (bank.BanquesEtebac3 != null)
					{
						foreach (BanquesEbicsBanqueBanqueEtebac3 etb3x in bank.BanquesEtebac3)
						{
							if (etb3x.NumeroX25.Substring(0, 9) == nfixe)
							{
								etb3 = etb3x;
								break;
							}
						}
					}

					if (etb3 != null)
					{
						refBank = bank;
						break;
					}
				}
			}

			BkEBankEbics bankEbics = null;

			if (refBank != null)
			{
				bankEbics = _manager.CreateBankEbics(row["MnemoniqueBanque"].ToString(), "",
													refBank.Hosts[0].Id, row["NomBanque"].ToString(),
													"AMODIFIER", refBank.ServiceUrl, "AMODIFIER", null, null, null, BkEBankState.RIEN, null);
			}
			else
			{
				// Without a directory match, the unknown fields get "AMODIFIER" and the URL gets a
				// placeholder address.
				bankEbics = _manager.CreateBankEbics(row["MnemoniqueBanque"].ToString(), "", "AMODIFIER", row["NomBanque"].ToString(), "AMODIFIER", "http://a.modifier.fr", "AMODIFIER", null, null, null, BkEBankState.RIEN, null);
			}

			// The bank is recorded for rollback and display before any certificates are added.
			_tabBank.Add(bankEbics);

			// Create certificat if is the case
			if (_setDefaultData)
			{
				// Three certificates are looked up by name in the "My" store. All three must be
				// found, otherwise the bank is left without certificates.
				BkCertificatValue certE002 = (BkCertificatValue)_manager.GetCertificat("EbicsSignature", "My");
				BkCertificatValue certX002 = (BkCertificatValue)_manager.GetCertificat("EbicsChiffrement", "My");
				BkCertificatValue certA005 = (BkCertificatValue)_manager.GetCertificat("EbicsAuthentification", "My");

				if (certE002 != null && certX002 != null && certA005 != null)
				{
					e002 = _manager.CreateCertificatX509( bankEbics, certE002.Handle.ToString(), 
														new UbiDate( certE002.NotAfter), 
														certE002.Issuer, new UbiDate( certE002.NotBefore), BkETypeCertificat.E002, "My", certE002.SerialNumber );
					
					x002 = _manager.CreateCertificatX509( bankEbics, certX002.Handle.ToString(), 
														 new UbiDate( certX002.NotAfter), 
														certX002.Issuer, new UbiDate( certX002.NotBefore), BkETypeCertificat.X002, "My", certX002.SerialNumber);
														
					a005 = _manager.CreateCertificatX509( bankEbics, certA005.Handle.ToString(),
														new UbiDate( certA005.NotAfter), 
														certA005.Issuer, new UbiDate( certA005.NotBefore), BkETypeCertificat.A005, "My", certA005.SerialNumber);

					bankEbics.UpdateBankEbicsCertificat( BkETypeCertificat.E002, e002);
					bankEbics.UpdateBankEbicsCertificat( BkETypeCertificat.X002, x002);
					bankEbics.UpdateBankEbicsCertificat( BkETypeCertificat.A005, a005);
				}
			}

			// The bank is pushed into the bank grid source, so it appears there before the wizard
			// commits.
			if( bankEbics != null)
				_binding.UpdateDataSource("Bank", bankEbics, null, this._binding.BankDataSource, null);			

			return bankEbics;
		}

		///<summary>
		/// create ebics services from telbac's services
		///</summary>
		///
		private object _createService(DataRow row, object parent, ref BanquesEbicsBanqueBanqueEtebac3 etb3)
		{
			string serviceName = row["NomService"].ToString();

			// Find label CFonb for  TypeVisualisation
			string typeVisu = row["TypeVisualisation"].ToString();

			// TypeVisualisation is mapped to an Ebics label through the settings object. The file
			// types for that label are then searched for the entry whose CodeBic is "ZZZZZZZZ";
			// without one, the service is created with placeholder values below.
			string refEbics = _telbacDataSetting.GetEbicsName( typeVisu);

			// Find the correct reference ebics for type file
			UbiList<BkETypeFichier> typeFichierTab = _manager.GetTypeFichierByLabelCFonb(refEbics);
			BkETypeFichier typeFichier = null;

			foreach (BkETypeFichier ftype in typeFichierTab)
			{
				if (ftype.CodeBic == "ZZZZZZZZ")
				{
					typeFichier = ftype;
					break;
				}
			}

			// The parent is either a bank just created by _createBanque or the tag object of a
			// bank node that already existed. A null parent, from an unchecked or unresolved bank
			// node, creates no service.
			BkEBankEbics bank = parent as BkEBankEbics;
			BkEWizardTelbacGetDataTagObject goParent = null;

			if (bank == null)
			{
				if (parent == null)
					return null;

				goParent = (BkEWizardTelbacGetDataTagObject)parent;
				bank = (BkEBankEbics)goParent.DataObject;
			}

			// Identifiers are read from the service's call card only when the bank matched a
			// directory entry.
			if (etb3 != null)
			{
				bool test = false;

				try
				{
					// A missing Test column is caught, and the service is then treated as not
					// being a test.
					string testVal = row["Test"].ToString();

					if( testVal.Equals("1"))
						test = true;
				}
				catch( Exception  )
				{
				}

				if (!test)
				{
					bool updateData = false;

					string userId = bank.UserID;
					string partnerId = bank.PartnerID;

					// decrypt data like in telbac when it is encrypted
					string cryptage = row["CarteAppelService"].ToString();

					// A first character above 128 marks an encoded card. It is turned back into
					// bytes with the system default code page and decoded by
					// _chiffreDechiffreCarte.
					if (cryptage.Length > 0 && Convert.ToInt32(cryptage[0]) > 128)
					{
						byte[] bcryptage = System.Text.Encoding.Default.GetBytes(cryptage);
						cryptage = _chiffreDechiffreCarte(bcryptage);
					}

					// Padding to 80 characters lets the directory positions be cut even from a
					// shorter card. For example, PosDepUserId 10 and PosArrUserId 18 give
					// Substring(10, 8), which is characters 10 to 17.
					cryptage = cryptage.PadRight(80);

					if (etb3.IsPartnerId)
					{
						updateData = true;

						partnerId = cryptage.Substring( etb3.PosDepPartnerId,  etb3.PosArrPartnerId - etb3.PosDepPartnerId);
					}

					if (etb3.IsUserId)
					{
						updateData = true;

						userId = cryptage.Substring(etb3.PosDepUserId, etb3.PosArrUserId - etb3.PosDepUserId);
					}

					if (updateData)
					{
						// Identifiers read as blank fall back to "AMODIFIER" and are not written
						// to the bank as empty strings.
						if (string.IsNullOrEmpty(userId.Trim())) userId = "AMODIFIER";
						if (string.IsNullOrEmpty(partnerId.Trim())) partnerId = "AMODIFIER";

						bank.UpdateBankData( bank.CodeBank, bank.ContactBank, bank.HostID, bank.Nom, partnerId, 
												bank.UrlBank, userId, bank.StatusBank, 
												bank.CertificatX509_E002, bank.CertificatX509_X002, bank.CertificatX509_A005,
												bank.CertificatX509BankE002, bank.CertificatX509BankX002, bank.LibelleInitialisation, bank.CountryCode);

						_binding.UpdateDataSource("Bank", bank, null, this._binding.BankDataSource, null);
						// Clearing etb3 affects only this node's own subtree, because
						// _dataToTransforme hands each child a copy of its parent's value.
						etb3 = null;
					}
				}
			}

			// The call card decides the direction: Emission when the settings object classes it as
			// sending, Reception otherwise.
			BkETypeSens typeService = _telbacDataSetting.IsServiceSend( row["CarteAppelService"].ToString()) ? BkETypeSens.Emission : BkETypeSens.Reception;

			BkEServiceBank sBank = null;

			if (typeFichier != null)
			{
				// Any Test value other than "0", including an empty one, creates the service as a
				// test service.
				sBank = bank.CreateServiceBank(	serviceName, typeFichier.LabelCFonb,
												row["NomFichier"].ToString(), typeFichier.LabelEbics,
												row["Test"].ToString() == "0" ? false : true,
												typeService, typeFichier.NomMdp,
												false, typeFichier, false, false, 2, false);
			}
			else
			{
				sBank = bank.CreateServiceBank(serviceName, typeVisu,
												row["NomFichier"].ToString(), "A définir",
												row["Test"].ToString() == "0" ? false : true, typeService,
												"", false, null, false, false, 2, false);
			}

			if (sBank != null)
			{
				_binding.UpdateDataSource("ServiceBank", sBank, bank, this._binding.ServiceDataSource, this._binding.BankDataSource);
			}

			// Only services added under an already existing bank go into _tabService; services of
			// a new bank are reached through that bank's ServiceBank list.
			if (goParent != null && goParent.DataObject != null)
			{
				_tabService.Add(sBank);
			}

			return sBank;
		}

		///<summary>
		/// Create a session
		///</summary>
		///
		private object _createSession(DataRow row)
		{
			// NbreRepetition must parse as an integer, and HeureDebut and HeureFin as date-times
			// under the current culture. Nothing in this class catches a parse failure, so it
			// throws out of the tree walk.
			BkESession sess = _manager.CreateSession(row["NomSession"].ToString(), Convert.ToInt32( row["NbreRepetition"].ToString()), 
													new UbiTime( System.DateTime.Parse( row["HeureDebut"].ToString())), 
													new UbiTime( System.DateTime.Parse( row["HeureFin"].ToString())));
			
			
			_binding.UpdateDataSource("Session", sess, null, this._binding.SessionDataSource, null);
			// Every new session is recorded, even one that later gets no session service;
			// LoadTreeEbics deletes those.
			_tabSession.Add(sess);

			return sess;
		}

		///<summary>
		/// Create a session service
		///</summary>
		///
		private object _createSessionService(DataRow row, object parent)
		{
			#region Init

			BkEServiceBank service = null;

			// The service is looked up first among banks created in this walk, then among services
			// added to existing banks, and last in the database, matching the bank's CodeBank to
			// MnemoniqueBanque and the service name. Banks come before sessions in the tree, so
			// services created in the same walk are already in the lists.
			string bankLabel = row["MnemoniqueBanque"].ToString();
			string serviceName = row["NomService"].ToString();

			// Search in bank previously created
			foreach (BkEBankEbics bank in _tabBank)
			{
				if (bank.CodeBank.Equals(bankLabel))
				{
					// Search in bank service previously created
					foreach (BkEServiceBank svbk in bank.ServiceBank)
					{
						if (svbk.NomService.Equals(serviceName))
						{
							service = svbk;
							break;
						}
					}
				}

				if (service != null)
				{
					break;
				}
			}

			// Search in service previously created
			if (service == null)
			{
				foreach (BkEServiceBank svbk in _tabService)
				{
					if (svbk.NomService.Equals(serviceName) && svbk.BankEbics.CodeBank.Equals(bankLabel))
					{
						service = svbk;
						break;
					}
				}
			}

			// Search in database
			if (service == null)
			{
				UbiList<BkEServiceBank> tabSvBk = _manager.GetServiceBanks("BankEbics.CodeBank = " + UbiString.Quote(bankLabel) + " and NomService = " + UbiString.Quote(serviceName), null, null);

				if (tabSvBk.Count > 0)
				{
					service = tabSvBk[0];
				}
			}

			// A link whose service cannot be found anywhere is skipped, and its node passes a null
			// parent to its children.
			if( service == null)
			{
				return null;
			}
			#endregion

			BkESessionService sService = null;

			BkESession ses = parent as BkESession;
			BkEWizardTelbacGetDataTagObject goParent = null;

			// The session is resolved from the parent in the same way _createService resolves its
			// bank.
			if (ses == null)
			{
				if (parent == null)
					return null;

				goParent = (BkEWizardTelbacGetDataTagObject)parent;
				ses = (BkESession)goParent.DataObject;
			}

			// NumSeq must parse as an integer.
			sService = _manager.CreateSessionService(ses, service, Convert.ToInt32(row["NumSeq"].ToString()));

			if (sService != null)
			{
				_binding.UpdateDataSource("SessionService", sService, ses, this._binding.SessionServiceDataSource, this._binding.SessionDataSource);
			}

			// Only links added to an existing session are listed; links of a new session stay
			// reachable through its SessionService collection.
			if (goParent != null && goParent.DataObject != null)
			{
				_tabSessionService.Add(sService);
			}

			return sService;
		}

		///<summary>
		/// Recursif data created by user when he past node to node with data and tag with data object
		///</summary>
		///
		private void _dataToTransforme(TreeNode tnHead, object parent, BanquesEbicsBanqueBanqueEtebac3 refEtebac3)
		{
			object oCreated = null;

			// Create data ebics for data selected found
			if (tnHead.Checked && tnHead.Tag != null)
			{
				BkEWizardTelbacGetDataTagObject goBank = (BkEWizardTelbacGetDataTagObject)tnHead.Tag;

				DataRow mainRow = goBank.DataRow;

				if (mainRow != null)
				{
					// Unavailable for backcolor node
					if (tnHead.NodeFont != this._nodeFont)
					{
						// The table of the tagged row picks the kind of object to create; rows of
						// any other table create nothing.
						if (mainRow.Table.TableName == "Banque")
						{
							oCreated = _createBanque( mainRow, ref refEtebac3);
						}
						else
						{
							if (mainRow.Table.TableName == "Service")
							{
								oCreated = _createService(mainRow, parent, ref refEtebac3);
							}
							else
							{
								if (mainRow.Table.TableName == "Session")
								{
									oCreated = _createSession(mainRow);
								}
								else if (mainRow.Table.TableName == "LienSessionService")
								{
									oCreated = _createSessionService(mainRow, parent);
								}
							}
						}
					}
					else
					{
						oCreated = goBank;
					}
				}
			}

			// Brain of scan
			foreach (TreeNode tn in tnHead.Nodes)
			{
				// Children are visited in order, and each receives the created object as its
				// parent and a copy of the current directory entry.
				_dataToTransforme(tn, oCreated, refEtebac3);
			}
		}

		///<summary>
		/// Cancel precreate banks and session for transparency, clear all data created by user
		///</summary>
		///
		public void CancelData()
		{
			// Undoes the precreated objects, then empties the lists so the next precreation starts
			// from nothing.
			this._dispose();

			_tabBank.Clear();
			_tabSession.Clear();
			_tabService.Clear();
			_tabSessionService.Clear();
		}

		///<summary>
		/// When node is checked we check parent node
		///</summary>
		///
		public void CheckParent(TreeNode son)
		{
			// Checks every ancestor up to the root. Setting Checked raises the TreeView's
			// BeforeCheck and AfterCheck events for each of them.
			if (son.Parent != null)
			{
				son.Parent.Checked = true;
				CheckParent(son.Parent);
			}
		}

		/// <summary>
		/// XORs each byte with the key character at the same position, with that character's top
		/// bit set, so applying the routine twice gives back the input. It stops at the first zero
		/// byte, and the output keeps the input's length, so bytes after that point stay zero. Each
		/// byte before the first zero needs a key character at the same index.
		/// </summary>
		private string _chiffreDechiffreCarte( byte[] pCarte)
		{
			byte[] bytCarte		= new byte[pCarte.Length];
			int		i,j;

			for( j=0, i=0; i < pCarte.Length; i++)
			{
				if( pCarte[i] == 0)
				{
					break;
				}

				System.Console.WriteLine(_tabClefCarte[i] | 128);
				System.Console.WriteLine((int)Convert.ToChar(pCarte[i]));
				System.Console.WriteLine(Convert.ToChar(pCarte[i]) ^ (_tabClefCarte[i] | 128));

				// Euro sign is handled with the value 128
				if(  Convert.ToInt16(pCarte[i]) == 8364)
				{
					bytCarte[j] = Convert.ToByte(128 ^ (_tabClefCarte[i] | 128));
				}
				else
				{
					// For example, a key character with code 97 becomes 97 | 128 = 225, and an
					// input byte 237 gives 237 XOR 225 = 12.
					bytCarte[j] = Convert.ToByte(pCarte[i] ^ (_tabClefCarte[i] | 128));
				}

				j++;
			}

			// The bytes are read back with the system default code page, the same one
			// _createService used to produce them.
			System.Text.Encoding ascii = System.Text.Encoding.Default;
			string zzz = ascii.GetString( bytCarte);
	
			return zzz;
		}

		#endregion
	}
}
