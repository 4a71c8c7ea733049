/*
 * Writes an affacturage declaration as XML: CreateFile wraps the raw body in a reader for the
 * inherited WriteDocument, and the root node gets a version attribute of 1. CheckDocument always
 * returns false, while flux data, XSL type and flux type throw when asked for.
 */
using System;
using System.IO;
using System.Xml;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;
using Ubiquis.Kernel.Core;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	#region EaiAffacturageDeclarationFile

	public class EaiAffacturageDeclarationFile : EaiDeclarationFile
	{
		/// <summary>
		/// The body goes in as a reader rather than a string so the inherited WriteDocument can
		/// read it as a text stream.
		/// </summary>
		protected override void CreateFile(string body)
		{
			// Convert the affacturage to a reader
			TextReader stringReader = new StringReader(body);
			// Create the XML file
			this.WriteDocument(stringReader);
		}

		protected override bool CheckDocument(XmlDocument doc)
		{
			return false;
		}

		protected override void CreateRootNodeAttribute(XmlWriter writer)
		{
			writer.WriteAttributeString("version", "1");
		}

		internal override string GetFluxData(XmlDocument declDocument)
		{
			throw new NotSupportedException();
		}

		protected override string RootNodeName
		{
			get { return null; }
		}

		protected override string SubNodeName
		{
			get { return null; }
		}

		public override bool HasSubDirectory
		{
			get { return false; }
		}

		public override EaiXslTransformTransformTypeEnum XslType
		{
			get
			{
				// Reading this throws with a message naming the type held in _type, so callers
				// must not ask for an XSL transform here.
				throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(this._type));
			}
		}

		public override ServiceTypeEnum ServiceType
		{
			get { return ServiceTypeEnum.WSSemaphore; }
		}

		public override TypeFlux TypeFlux
		{
			get
			{
				throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(this._type));
			}
		}

		public override string TypeDisplayName
		{
			get { return EdiDeclarationBaseStrings.DeclarationAffacturage; }
		}

		public override string StyleSheetFileName
		{
			get { return "AffacturageStyleSheet.xsl"; }
		}
	}

	#endregion
}
