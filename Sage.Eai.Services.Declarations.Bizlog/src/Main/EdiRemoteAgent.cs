/*
 * A remoting agent that exposes declaration and VAT OGA operations to remote callers by handing
 * each request to the EDI main manager or to a declaration object. Every public operation follows
 * one pattern: open a RemoteCall scope with NotProtected access, turn any remote key into a live
 * object with ResolveRemoteKey and a cast, call the matching business method, and return its
 * result, turning an outgoing object back into a key with GetRemoteKey. Errors are stored on the
 * call scope (in all but one method) and rethrown as the exception RemotingException builds. The
 * static Initialize registers the agent type once. The constructors and SetContext choose which
 * main manager the instance's operations run against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.SagePortal;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;
using Ubiquis.Kernel.Xml;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;

namespace Eai.Services.Declarations.Bizlog.Main
{
    /// <summary>
    /// Agent distant pour DemoEai
    /// </summary>
    public sealed class EdiRemoteAgent : SbfRemoteAgent, IEdiRemoteService
    {
        /// <summary>
        /// Process-wide flag shared by all instances, so Register runs at most once however many
        /// times Initialize is called; it is set before registering, so a failing Register is not
        /// retried on a later call.
        /// </summary>
        private static bool _initialized;

        /// <summary>
        /// Indique si la mainmanager a ete forcee par le constructeur
        /// </summary>
        private bool _mainManagerSetByConstructor;
        /// <summary>
        /// Sub-agent created in the default constructor and registered with RegisterSubRemoteAgent;
        /// the field keeps the reference but no method shown here reads it.
        /// </summary>
        private readonly EaiRemoteAgent _importedEaiRemoteAgent;

        /// <summary>
        /// EdiRemoteAgent constructor.
        /// </summary>
        public EdiRemoteAgent()
        {
            // Builds the sub-agent from the cached container's EAI main manager. The cast throws
            // InvalidCastException if that manager is not an EaiMainManagerObject, so the agent
            // cannot be created until the cache holds a suitable manager.
            RegisterSubRemoteAgent(_importedEaiRemoteAgent = new EaiRemoteAgent((EaiMainManagerObject)EdiCacheContainer.MainManager.EaiMainManager));
        }

        /// <summary>
        /// Because this chains to the default constructor, the sub-agent is still built from the
        /// cached container's manager, not from the mainManager argument; only this agent's own
        /// MainManager uses the argument.
        /// </summary>
        public EdiRemoteAgent(EdiMainManagerObject mainManager)
            : this()
        {
            MainManager = (SbfBaseMainManager) mainManager;
            // Tells SetContext to keep the injected manager; without this flag the next SetContext
            // would replace it with the cached container's manager.
            _mainManagerSetByConstructor = true;
        }

        /// <summary>
        /// Registers EdiRemoteAgent under the port and service name taken from
        /// EdiRemoteServiceRegistration. Calls after the first, and every call in design mode, do
        /// nothing.
        /// </summary>
        public static void Initialize()
        {
            // In design mode the method returns before touching _initialized, so a later call at
            // run time still registers the agent.
            if (UbiCore.IsDesignMode) return;

            if (_initialized)
                return;
            _initialized = true;

            Register(typeof (EdiRemoteAgent), EdiRemoteServiceRegistration.DefaultPort,
                     EdiRemoteServiceRegistration.ServiceName);
        }

        /// <summary>
        /// Runs when a remoting context is applied. The base call comes first, and then the main
        /// manager is chosen: the cached container's manager for instances made by the default
        /// constructor, or the injected one, left as is, when the second constructor was used.
        /// </summary>
        protected override void SetContext(UbiRemotingContext context)
        {
            base.SetContext(context);

            // on force le main manager de l'EAC avec celui de l'agent distant, sinon tout est perdu...
            if (!_mainManagerSetByConstructor)
                MainManager = (SbfBaseMainManager) EdiCacheContainer.MainManager;
        }

        /// <summary>
        /// Analyse les details du fichier de donnees
        /// </summary>
        /// <param name="declaration"></param>
        /// <returns></returns>
        public bool DeclarationAnalyseFichierDonneeCheckDetails(UbiRemotingContext context,
                                                                EdiDeclaration declaration)
        {
            // The call scope is not kept in a variable here, so, unlike the other methods, the
            // exception is wrapped and rethrown without being assigned to call.Exception.
            using (
                new RemoteCall(this, context,
                               RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // Takes the declaration object exactly as it arrives rather than resolving a
                    // remote key, and returns the boolean from the manager's AnalyseFichierDonnee
                    // checker unchanged.
                    return MainManagerObject.DeclarationManager.AnalyseFichierDonnee.CheckDetails(
                                declaration);
                }
                catch (Exception exception)
                {
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Le mainmanager en tant qu'objet Definition.
        /// </summary>
        public EdiMainManagerObject MainManagerObject
        {
            // A direct cast, so reading this property throws InvalidCastException if MainManager
            // holds another SbfBaseMainManager type; every DeclarationManager operation below goes
            // through it.
            get { return (EdiMainManagerObject) MainManager; }
        }

        /// <summary>
        /// Change l'etat d'une declaration pour l'envoyer precedemment
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        /// <param name="value">true if its a decclaration that should be sent back</param>
        public void DeclarationUpdateIsSendBack(UbiRemotingContext context,
                                                UbiRemoteKey declarationInstanceKey, bool value)
        {
            // The using block disposes the RemoteCall whether the body returns or throws, so the
            // scope closes even when the catch rethrows.
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // ResolveRemoteKey turns the client's key into the server-side object; if the
                    // key resolves to something other than an EdiDeclaration, the cast throws
                    // InvalidCastException, which the catch below wraps like any other failure.
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    declaration.UpdateIsSendBack(value);
                }
                catch (Exception exception)
                {
                    // The exception is stored on the call scope before RemotingException builds
                    // the exception that is thrown, so the RemoteCall holds the failure while it
                    // is disposed on the way out.
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change l'état final d'une déclaration
        /// </summary>
        public void DeclarationUpdateFinalStatus(UbiRemotingContext context,
                                                 UbiRemoteKey declarationInstanceKey,
                                                 DeclarationBizlogStatusEnum status,
                                                 bool isFinalStatus)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // Status and the isFinalStatus flag go to the declaration together in one
                    // call; the agent does not check them against each other.
                    declaration.UpdateFinalStatus(status, isFinalStatus);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Resolves the declaration and passes the EmailNot string through unchanged; empty or null
        /// values are left for UpdateDeclarationNotificationEmail to handle.
        /// </summary>
        public void DeclarationUpdateDeclarationNotificationEmail(UbiRemotingContext context,
                                                                  UbiRemoteKey
                                                                      declarationInstanceKey,
                                                                  string EmailNot)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    declaration.UpdateDeclarationNotificationEmail(EmailNot);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Récupère la déclaration.
        /// </summary>
        public string DeclarationGetDeclarationDocument(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, bool converted)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration = (EdiDeclaration)ResolveRemoteKey(declarationInstanceKey);
                    // The converted flag goes straight to GetDeclarationDocument, and the string
                    // it returns is sent back to the caller unchanged.
                    return declaration.GetDeclarationDocument(converted);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Met a jour la déclaration.
        /// </summary>
        public void DeclarationSetDeclarationDocument(UbiRemotingContext context,
                                                 UbiRemoteKey declarationInstanceKey, String declarationDoc)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // Same resolution as in the other methods, written with var; the cast still
                    // throws if the key does not name an EdiDeclaration.
                    var declaration = (EdiDeclaration)ResolveRemoteKey(declarationInstanceKey);
                    declaration.SetDeclarationDocument(declarationDoc);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Récupère le nom de fichier associé.
        /// </summary>
        public string DeclarationGetDeclarationDocumentFileName(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration = (EdiDeclaration)ResolveRemoteKey(declarationInstanceKey);
                    // Returns whatever file name the declaration reports; the agent adds no path
                    // handling.
                    return declaration.GetDeclarationDocumentFileName();
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Duplique la déclaration
        /// </summary>
        /// <param name="declarationInstanceKey">La clé de la déclaration.</param>
        /// <returns></returns>
        public UbiRemoteKey DeclarationDuplicateDeclaration(UbiRemotingContext context,
                                                            UbiRemoteKey declarationInstanceKey)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // The duplicate is a new server-side object, so it is registered through
                    // GetRemoteKey and the client receives a key rather than the object, much as
                    // callers send keys for declarations they already hold.
                    return GetRemoteKey(declaration.DuplicateDeclaration());
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change le refdossier associe
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        /// <param name="refDossier">valeur a mettre pour "refdossier"</param>
        public void DeclarationUpdateDeclarationRefDossier(UbiRemotingContext context,
                                                           UbiRemoteKey declarationInstanceKey, string refDossier, string fichierTraduit)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // Both the folder reference and the translated-file value (fichierTraduit) are
                    // passed to the declaration in one call, so they are updated together by
                    // UpdateDeclarationRefDossier.
                    declaration.UpdateDeclarationRefDossier(refDossier, fichierTraduit);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

         /// <summary>
        /// Change l'attribut Test d'une déclaration   
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        /// <param name="test">valeur a mettre pour "Test"</param>
        public void DeclarationUpdateDeclarationAsTest(UbiRemotingContext context,
                                                         UbiRemoteKey declarationInstanceKey, bool test)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // Passes the test flag through unchanged; whether a declaration marked as test
                    // is treated differently is decided by the declaration, not here.
                    declaration.UpdateDeclarationAsTest(test);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change la période associée à la déclaration.
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        /// <param name="deb">valeur a mettre pour "deb"</param>
        /// <param name="fin">valeur a mettre pour "fin"</param>
        public void DeclarationUpdateDeclarationPeriode(UbiRemotingContext context,
                                                        UbiRemoteKey declarationInstanceKey,
                                                        string deb, string fin)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // The period bounds arrive as strings and are passed on unparsed; any date
                    // format check is left to UpdateDeclarationPeriode.
                    declaration.UpdateDeclarationPeriode(deb, fin);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change le nom de la societe associee
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        /// <param name="societe">valeur a mettre pour "societe"</param>
        public void DeclarationUpdateDeclarationSociete(UbiRemotingContext context,
                                                        UbiRemoteKey declarationInstanceKey,
                                                        string societe, string siren)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // The company name and SIREN travel together in one update; the agent does no
                    // validation on either string.
                    declaration.UpdateDeclarationSociete(societe, siren);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Permet de vérifier que la somme de contrôle est correcte
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        public bool DeclarationVerifyChecksumDocument(UbiRemotingContext context,
                                                      UbiRemoteKey declarationInstanceKey)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // Returns the declaration's own checksum verdict; an exception inside the
                    // check is rethrown through RemotingException, not turned into a false result.
                    return declaration.VerifyChecksumDocument();
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Ecris la somme de controle dans la declaration
        /// </summary>
        /// <param name="declarationInstanceKey">EdiDeclaration instance key</param>
        public void DeclarationWriteChecksumDeclaration(UbiRemotingContext context,
                                                        UbiRemoteKey declarationInstanceKey)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // Each checksum call resolves the key again and keeps no state in the agent,
                    // so the agent imposes no order between writing the checksum and verifying it.
                    declaration.WriteChecksumDeclaration();
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Cree le fichier CSV a partir des donnees de l'objet
        /// </summary>
        public void DeclarationCreateCSVFileFromDeclaration(UbiRemotingContext context,
                                                            UbiRemoteKey declarationInstanceKey,
                                                            string FileName)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // FileName is handed to the declaration as given; the agent does not check the
                    // path or whether the file exists.
                    declaration.CreateCSVFileFromDeclaration(FileName);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }


        /// <summary>
        /// Transforme la declaration en chaîne de caractère à l'aide de la feuille de
        /// style passée en arg
        /// </summary>
        /// <param name="declarationInstanceKey">Clé de la déclaration</param>
        /// <param name="outputFile">Fichier resultat de la déclaration</param>
        /// <param name="style">Feuille de style (XML)</param>
        /// <param name="xmlDocFilename">Fichier XML en sortie de transformation XSLT</param>
        /// <param name="type">Type de déclaration (récapitulatif ou visuel)</param>
        public bool DeclarationTransformDeclarationTransformByXSLView(
            UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, 
            Stream outputFile,
            string style, string xmlDocFilename, EdiDeclarationDeclarationTypeEnum type)
        {
            // The call scope is written with its full type name but is used exactly as the shorter
            // form in the other methods: exception stored, then rethrown.
            using (Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteCall call = new Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteCall(this, context, Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration) ResolveRemoteKey(declarationInstanceKey);
                    // The caller's Stream, stylesheet string, XML output file name and declaration
                    // type go through to the transformation, and the bool it returns is passed
                    // back; the agent neither opens nor closes the stream.
                    return declaration.TransformDeclarationTransformByXSLView(outputFile, style, xmlDocFilename, type);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change la nature de la déclaration.
        /// </summary>
        public void DeclarationUpdateDeclarationNature(
            UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, EdiDeclarationNatureEnum nature)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration)ResolveRemoteKey(declarationInstanceKey);
                    // Passes the nature enum through unchanged; any rule on which natures are
                    // allowed lives in UpdateDeclarationNature.
                    declaration.UpdateDeclarationNature(nature);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change le type de la déclaration.
        /// </summary>
        public void DeclarationUpdateDeclarationType(
            UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, EdiDeclarationTypeEnum type)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration)ResolveRemoteKey(declarationInstanceKey);
                    // Same pattern as the nature update, with the declaration type enum passed
                    // straight to UpdateDeclarationType.
                    declaration.UpdateDeclarationType(type);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Change l'établissement de la déclaration 
        /// </summary>
        /// <param name="establishment">Numero SIRET TVA</param>
        public void DeclarationUpdateDeclarationEstablishment(
            UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string establishment)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    EdiDeclaration declaration =
                        (EdiDeclaration)ResolveRemoteKey(declarationInstanceKey);
                    // The establishment number string is forwarded as is; the agent does not check
                    // its format.
                    declaration.UpdateDeclarationEstablishment(establishment);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        /// <summary>
        /// Resolves an EdiTvaOgaUsed rather than a declaration. Its parameter order (voie, ville,
        /// numeroVoie, codePostal, sirenOga, referenceInterne) differs from
        /// DeclarationManagerCreateTvaOgaUsed, so callers must match arguments to each method
        /// separately.
        /// </summary>
        public void TvaOgaUsedModifyTvaOga(UbiRemotingContext context, UbiRemoteKey tvaOgaUsedInstanceKey,
                                           string numeroOga, string nom, string voie, string ville,
                                           string numeroVoie, string codePostal, string sirenOga,
                                           string referenceInterne)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // The cast throws if the key names a declaration or any other type, so a key
                    // from the declaration methods cannot be used here.
                    EdiTvaOgaUsed tvaOgaUsed =
                        (EdiTvaOgaUsed) ResolveRemoteKey(tvaOgaUsedInstanceKey);
                    tvaOgaUsed.ModifyTvaOga(numeroOga, nom, voie, ville, numeroVoie, codePostal,
                                            sirenOga, referenceInterne);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        #region SAGEEID - Service
        /// <summary>
        /// Contact le portail EDI.
        /// </summary>
        /// <param name="declarationKey">The declaration instance key.</param>
        /// <param name="Error">The error.</param>
        /// <returns></returns>
        public AuthorizationInfo DeclarationManagerAskPortalAutorization(
            UbiRemotingContext context, UbiRemoteKey declarationKey, ref EdiResult Error)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    var declaration = (EdiDeclaration) ResolveRemoteKey(declarationKey);

                    // Error is passed by reference, so whatever the manager writes into it reaches
                    // the remote caller along with the returned AuthorizationInfo.
                    return MainManagerObject.DeclarationManager.AskPortalAutorization(declaration, ref Error);
                }
                catch (Exception ex)
                {
                    call.Exception = ex;
                    throw RemotingException(context, ex);
                }
            }
        }

        public EdiResult DeclarationManagerSendToEdiPortal(UbiRemotingContext context, UbiRemoteKey declarationKey,
                                                           AuthorizationInfo authorization, ref EdiModifyObject declarationsModified)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    var declaration = (EdiDeclaration)ResolveRemoteKey(declarationKey);

                    // Takes an AuthorizationInfo, the type DeclarationManagerAskPortalAutorization
                    // returns, and passes declarationsModified by reference so the manager's
                    // changes reach the caller alongside the EdiResult.
                    return MainManagerObject.DeclarationManager.SendToEdiPortal(declaration, authorization, ref declarationsModified);
                }
                catch (Exception ex)
                {
                    call.Exception = ex;
                    throw RemotingException(context, ex);
                }
            }
        }

        public ServiceTypeEnum DeclarationManagerConvertServiceTypeFromAdaptor(
            UbiRemotingContext context, EdiDeclarationDeclarationTypeEnum declarationType)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // A pure mapping call: no key is resolved, and the enum goes straight to the
                    // manager's converter.
                    return MainManagerObject.DeclarationManager.ConvertServiceTypeFromAdaptor(
                            declarationType);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public void DeclarationManagerDeleteTrackingInfo(UbiRemotingContext context)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // Takes no argument beyond the context, so the manager alone decides which
                    // tracking information is removed.
                    MainManagerObject.DeclarationManager.DeleteTrackingInfo();
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        #endregion
        public void DeclarationManagerUpdateDeclarationFolderTag(UbiRemotingContext context, IList<EdiDeclaration> ubiCol, string nameFolder)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // The declarations arrive as an IList of objects, not remote keys, and are
                    // passed to the manager without resolution, unlike the single-declaration
                    // methods.
                    MainManagerObject.DeclarationManager.UpdateDeclarationFolderTag(ubiCol, nameFolder);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public void DeclarationManagerDeleteDeclarationWithVisuel(UbiRemotingContext context, UbiRemoteKey declarationKey)
        {
            using (
                RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // The declaration is resolved first so that the manager, not the declaration
                    // itself, performs the delete together with its view data.
                    EdiDeclaration declaration = (EdiDeclaration)ResolveRemoteKey(declarationKey);
                    MainManagerObject.DeclarationManager.DeleteDeclarationWithVisuel(declaration);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public EdiResult DeclarationManagerSendDadsuInscriptionDemande(UbiRemotingContext context, String document, String declaration)
        {
            using (
               RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // Both arguments are plain strings passed to the manager; nothing is resolved,
                    // and the EdiResult is returned unchanged.
                    return MainManagerObject.DeclarationManager.SendDadsuInscriptionDemande(document, declaration);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public void DeclarationManagerChangeDeclarationVisuelExpandByLabel(
            UbiRemotingContext context, String label, bool state)
        {
            using (Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteCall call = 
                new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // The label and expand state go straight to the manager; no object is resolved
                    // for this call.
                    MainManagerObject.DeclarationManager.ChangeDeclarationVisuelExpandByLabel(label, state);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public string DeclarationManagerGetDeclarationTypeName(
            UbiRemotingContext context, EdiDeclarationDeclarationTypeEnum type)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // Returns the manager's name for the type unchanged; a missing name shows as
                    // whatever the manager returns.
                    return MainManagerObject.DeclarationManager.GetDeclarationTypeName(type);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public UbiRemoteKey DeclarationManagerCreateTvaOgaUsed(
            UbiRemotingContext context,
            String sirenClient,
            String numeroOga,
            String nom,
            String voie,
            String ville,
            String sirenOga,
            String codePostal,
            String ReferenceInterne,
            String numeroVoie)
        {
            using (Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteCall call = 
                new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // The new EdiTvaOgaUsed is registered with GetRemoteKey so the client gets a
                    // key it can later give to TvaOgaUsedModifyTvaOga or
                    // DeclarationManagerDeleteTvaOgaUsed. Note the argument order here ends with
                    // sirenOga, codePostal, ReferenceInterne, numeroVoie.
                    return GetRemoteKey(
                        MainManagerObject.DeclarationManager.CreateTvaOgaUsed(
                        sirenClient, numeroOga, nom, voie, ville, sirenOga, codePostal, ReferenceInterne, numeroVoie));
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public void DeclarationManagerDeleteTvaOgaUsed(UbiRemotingContext context, UbiRemoteKey tvaOgaKey)
        {
            using (Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteCall call = 
                new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // A key for anything other than an EdiTvaOgaUsed fails in this cast, and the
                    // failure is wrapped by the catch below before any delete is attempted.
                    EdiTvaOgaUsed tvaOga = (EdiTvaOgaUsed)ResolveRemoteKey(tvaOgaKey);
                    MainManagerObject.DeclarationManager.DeleteTvaOgaUsed(tvaOga);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public EdiResult DeclarationManagerUpdateDeclarationStatus(
            UbiRemotingContext context, string[] declarationIds, bool bOnlyIds, ref EdiModifyObject declarationsModified)
        {
            using (Ubiquis.Kernel.Remoting.SbfRemoteAgent.RemoteCall call =
                new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // Declaration ids arrive as a string array, not remote keys; the array, the
                    // bOnlyIds flag and the by-reference modification record all go to the manager
                    // unchanged.
                    return MainManagerObject.DeclarationManager.UpdateDeclarationStatus(declarationIds, bOnlyIds, ref declarationsModified);
                }
                catch (Exception exception)
                {
                    call.Exception = exception;
                    throw RemotingException(context, exception);
                }
            }
        }

        public bool DeclarationManagerHasBilan(UbiRemotingContext context, UbiRemoteKey declarationKey)
        {
            using (RemoteCall call = new RemoteCall(this, context, RemoteOperationEnum.NotProtected))
            {
                try
                {
                    // The declaration is resolved and passed to the manager, which answers the
                    // question, rather than the declaration itself.
                    var declaration = (EdiDeclaration)ResolveRemoteKey(declarationKey);

                    return MainManagerObject.DeclarationManager.HasBilan(declaration);
                }
                catch (Exception ex)
                {
                    call.Exception = ex;
                    throw RemotingException(context, ex);
                }
            }
        }
    }
}
