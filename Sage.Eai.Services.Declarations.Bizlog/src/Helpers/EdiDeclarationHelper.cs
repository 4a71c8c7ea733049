/*
 * Picks out the declarations that belong to the currently authenticated client login. One overload
 * reads an untyped list and keeps declarations whose status allows an update and whose login
 * matches. The other looks up shown ids through the declaration manager and applies only the login
 * check. Results are lazy, so the lookups and checks run on each enumeration.
 */
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Eai.Services.Declarations.Bizlog.Helpers
{
    public static class EdiDeclarationHelper
    {
        public static IEnumerable<EdiDeclaration> FilterDeclarationsForCurrentLogin(IList items, IEaiSharedManager sharedManager)
        {
            // These checks run as soon as the method is called, because this method is not an
            // iterator; inside the iterator helpers, failures would wait until enumeration.
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (sharedManager == null)
            {
                throw new ArgumentNullException("sharedManager");
            }

            return EdiDeclarationListToEnumerable(items).Where(x => CheckDeclarationStatusToUpdate(x)).Where(x => CheckDeclarationCurrentLogin(x, sharedManager));
        }

        public static IEnumerable<EdiDeclaration> FilterDeclarationsForCurrentLogin(IEnumerable<string> shownIds, IEdiDeclarationManager declarationManager, IEaiSharedManager sharedManager)
        {
            if (shownIds == null)
            {
                throw new ArgumentNullException("shownIds");
            }

            if (declarationManager == null)
            {
                throw new ArgumentNullException("declarationManager");
            }

            if (sharedManager == null)
            {
                throw new ArgumentNullException("sharedManager");
            }

            return EdiDeclarationsFromShownIds(shownIds, declarationManager).Where(x => CheckDeclarationCurrentLogin(x, sharedManager));
        }

        public static IEnumerable<EdiDeclaration> EdiDeclarationsFromShownIds(IEnumerable<string> shownIds, IEdiDeclarationManager _declarationManager)
        {
            foreach (var shownId in shownIds)
            {
                // An id with no matching declaration is skipped, not reported.
                var declaration = _declarationManager.GetDeclarationByIdxShownId(shownId);
                if (declaration != null)
                {
                    yield return declaration;
                }
            }
        }

        public static IEnumerable<EdiDeclaration> EdiDeclarationListToEnumerable(IList items)
        {
            // Each element is cast as it is reached, so an element of another type throws
            // InvalidCastException during enumeration.
            foreach (EdiDeclaration item in items)
            {
                yield return item;
            }
        }

        public static bool CheckDeclarationStatusToUpdate(EdiDeclaration declaration)
        {
            // Any one of these four conditions rejects the declaration.
            if (declaration.IsClientStatus || declaration.IsSagePortalStatus || 
                declaration.Status == Declarations.Protocol.DeclarationBizlogStatusEnum.EAI_Declaration_Status_Deleted ||
                declaration.Type == EdiDeclarationDeclarationTypeEnum.EdiMassive)
            {
                return false;
            }
            
            return true;
        }

        public static bool CheckDeclarationCurrentLogin(EdiDeclaration declaration, IEaiSharedManager _sharedManager)
        {
            // With no authenticated session, no declaration passes.
            if (!EdiHelper.IsAuthenticated)
            {
                return false;
            }

            // The portal name and the declaration's SBMId are joined, so each SBMId looks up its
            // own stored login.
            string serviceName = ((EaiServiceCapabilities)DeclarationCapabilities.Instance).AuthorizationPortalName + declaration.SBMId;

            var login = _sharedManager.GetLoginByServiceName(serviceName);
            // A missing or empty login rejects; otherwise both sides are upper-cased, so "abc"
            // matches "ABC".
            if (string.IsNullOrEmpty(login?.Login) || EdiHelper.CodeClient.ToUpper() != login.Login.ToUpper())
            {
                return false;
            }

            return true;
        }
    }
}
