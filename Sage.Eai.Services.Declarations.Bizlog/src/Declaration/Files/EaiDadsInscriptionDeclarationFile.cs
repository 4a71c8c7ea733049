/*
 * Handles DADS-U registration declarations. The fixed names below tell the shared declaration base
 * class which XML root, sub node, stylesheet and transform to use. SendDeclarationToPortal posts
 * the document through the portal service, and _saveExtractedBilan captures a URL from the
 * returned report before the base class saves it, after which it is readable through Url.
 */
using System;
using System.Xml;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;
using Ubiquis.Kernel.Core;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	public class EaiDadsInscriptionDeclarationFile : EaiDeclarationFile
	{
		#region Attributs internes (privés)
		/// <summary>
		/// Stays null until _saveExtractedBilan finds a Url element; a later report without one
		/// leaves the previous value in place.
		/// </summary>
		public String _url = null;
		#endregion

		#region Attributs publics (readonly)
		public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
		{
			DeclarationStatusInfo sts = service.PostDadsuInscription(ediDeclarationInfo, postedDocument);
			// A missing portal response is turned into an exception whose message starts with the
			// product name.
			if (sts == null)
			{
				throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDadsDeclarationResponseMissing.ToString());
			}
			return sts;
		}

		public String Url
		{
			get
			{
				return _url;
			}
		}

		public override EaiXslTransformTransformTypeEnum XslType
		{
			get
			{
				return (EaiXslTransformTransformTypeEnum.GenericToDadsInscription);
			}
		}
		public override ServiceTypeEnum ServiceType
		{
			get
			{
				return (ServiceTypeEnum.DeclarationToDadsInscription);
			}
		}
		public override Sage.Edi.Declarations.Data.Common.TypeFlux TypeFlux
		{
			get
			{
				return (TypeFlux.DADSU_INSCRIPTION);
			}
		}
		public override string TypeDisplayName
		{
			get
			{
				return (EdiDeclarationBaseStrings.DeclarationDadsInscription);
			}
		}
		public override string StyleSheetFileName
		{
			get
			{
				return ("DadsInscriptionStyleSheet.xsl");
			}
		}

		protected override string RootNodeName
		{
			get
			{
				return ("EDIDADSUINSCRIPTIONSAGE");
			}
		}

		protected override string SubNodeName
		{
			get
			{
				return ("DADSUINSCRIPTION");
			}
		}

		public override bool HasSubDirectory
		{
			get
			{
				return false;
			}
		}

		protected override void CreateRootNodeAttribute(XmlWriter writer)
		{
			writer.WriteAttributeString("version", "1");
		}

		protected override void _saveExtractedBilan(XmlDocument doc)
		{
			// .//Url searches every descendant of the document, so the first Url element at any
			// depth is taken, wherever the report places it.
			XmlElement url = (XmlElement)doc.SelectSingleNode(".//Url");
			if (url != null)
			{
				_url = url.InnerText;
			}

			base._saveExtractedBilan(doc);
		}
		#endregion
	}
}
