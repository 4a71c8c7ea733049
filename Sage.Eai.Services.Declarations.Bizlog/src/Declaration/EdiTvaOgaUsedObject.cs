using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Model.Declaration;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using System;
using Ubiquis.Kernel.Sql;
namespace Eai.Services.Declarations.Bizlog.Declaration
{
    /// <summary>
    /// Bizlog object implementation for the entity <code>EdiTvaOgaUsed</code>.
    /// </summary>
    [Serializable]
    public sealed class EdiTvaOgaUsedObject : EdiDeclObject, EdiTvaOgaUsed
    {
        /// <summary>
        /// Private constructor. Instances are created only through Factory.NewInstance, which
        /// passes the Factory itself as the model.
        /// </summary>
        private EdiTvaOgaUsedObject(EdiTvaOgaUsedModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
            this.ConstructorUserCode();
        }
        /// <summary>
        /// Gets or sets the <code>CodePostal</code> property for this object.
        /// </summary>
        public string CodePostal
        {
            get
            {
                return this.StringPropertyValue(this.Model.CodePostalProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.CodePostalProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Nom</code> property for this object.
        /// </summary>
        public string Nom
        {
            get
            {
                return this.StringPropertyValue(this.Model.NomProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.NomProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>NumeroOga</code> property for this object.
        /// </summary>
        public string NumeroOga
        {
            get
            {
                return this.StringPropertyValue(this.Model.NumeroOgaProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.NumeroOgaProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>NumeroVoie</code> property for this object.
        /// </summary>
        public string NumeroVoie
        {
            get
            {
                return this.StringPropertyValue(this.Model.NumeroVoieProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.NumeroVoieProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>ReferenceInterne</code> property for this object.
        /// </summary>
        public string ReferenceInterne
        {
            get
            {
                return this.StringPropertyValue(this.Model.ReferenceInterneProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.ReferenceInterneProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>SirenClient</code> property for this object.
        /// </summary>
        public string SirenClient
        {
            get
            {
                return this.StringPropertyValue(this.Model.SirenClientProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.SirenClientProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>SirenOga</code> property for this object.
        /// </summary>
        public string SirenOga
        {
            get
            {
                return this.StringPropertyValue(this.Model.SirenOgaProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.SirenOgaProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Ville</code> property for this object.
        /// </summary>
        public string Ville
        {
            get
            {
                return this.StringPropertyValue(this.Model.VilleProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.VilleProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Voie</code> property for this object.
        /// </summary>
        public string Voie
        {
            get
            {
                return this.StringPropertyValue(this.Model.VoieProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.VoieProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>SBMId</code> property for this object.
        /// </summary>
        public string SBMId
        {
            get
            {
                // SBMId is the column the version 3 schema patch uses to find each row.
                return this.StringPropertyValue(this.Model.SBMIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.SBMIdProperty, value);
            }
        }
        /// <summary>
        /// Update the Tva OGA concerned by an affacturage.
        /// </summary>
        /// <param name="nom">The name of the OGA to set.</param>
        /// <param name="numeroOga">The number of the OGA to set.</param>
        /// <param name="voie">The road of the OGA's address to set.</param>
        /// <param name="ville">The city of the OGA's address to set.</param>
        /// <param name="numeroVoie">The road number of the OGA to set.</param> 
        /// <param name="codePostal">The postal code of the OGA's address to set.</param>
        /// <param name="sirenOga">The siren OGA to set.</param>
        /// <param name="referenceInterne">The internal reference for the OGA to set.</param>
        public void ModifyTvaOga(string numeroOga, string nom, string voie, string ville, string numeroVoie, string codePostal, string sirenOga, string referenceInterne)
        {
            // The argument order (numeroOga before nom) differs from the parameter list in the
            // summary, so callers must pass by position or by name with care.
            this.ModifyTvaOgaImplementation(numeroOga, nom, voie, ville, numeroVoie, codePostal, sirenOga, referenceInterne);
        }
        private new EdiTvaOgaUsedModel Model
        {
            get
            {
                // The cast holds because the Factory that creates this object derives from
                // EdiTvaOgaUsedModel.
                return ((EdiTvaOgaUsedModel)(this.GetFactory()));
            }
        }
        private EdiTvaOgaUsedObject.Factory.FactoryContext FactoryContext
        {
            get
            {
                return ((EdiTvaOgaUsedObject.Factory.FactoryContext)(this.GetFactory().Context));
            }
        }
        private void ConstructorUserCode()
        {
        }
        private void ModifyTvaOgaImplementation(string numeroOga, string nom, string voie, string ville, string numeroVoie, string codePostal, string sirenOga, string referenceInterne)
        {
            // All eight fields are set inside one scope. If a setter throws,
            // ValidateTransactionScope is never reached and the scope is disposed unvalidated.
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)this.MainManager))
            {
                this.Nom = nom;
                this.NumeroOga = numeroOga;
                this.Voie = voie;
                this.Ville = ville;
                this.NumeroVoie = numeroVoie;
                this.CodePostal = codePostal;
                this.SirenOga = sirenOga;
                this.ReferenceInterne = referenceInterne;
                // Must stay the last statement inside the using block, after every field is
                // assigned.
                this.MainManagerObject.DeclarationManagerObject.ValidateTransactionScope(scope);
            }
        }
        /// <summary>
        /// Bizlog object factory for the entity <code>EdiTvaOgaUsed</code>.
        /// </summary>
        [Serializable]
        public sealed class Factory : EdiTvaOgaUsedModel
        {
            internal Factory(EdiModel model) : 
                    base(((UbiBaseWorld)(model)), typeof(EdiTvaOgaUsedObject), "EdiTvaOgaUsed")
            {
                // Context is set here so the cast in the object's FactoryContext property holds.
                this.Context = new EdiTvaOgaUsedObject.Factory.FactoryContext(this);
            }        
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new EdiTvaOgaUsedObject(this, mainManager);
            }               
			
			protected override bool DefinesUserDefinedSchemaPatch(Ubiquis.Kernel.Meta.Information.IUbiInformation fromInfo)
			{
				// Must use the same version test as UserDefinedSchemaPatch, or the patch would be
				// announced but would queue no commands.
				return (fromInfo.BizlogMetaModelVersion < 3);
			}
			
			protected override void UserDefinedSchemaPatch(Ubiquis.Kernel.Meta.Information.IUbiInformation fromInfo, Ubiquis.Kernel.Sql.UbiSqlConnection cnx, Ubiquis.Kernel.Meta.UbiCache cache, string tableName, System.Collections.Generic.IList<string> sqlCommands)
			{
				if (fromInfo.BizlogMetaModelVersion < 3)
				{
					// Runs only for data stored under a metamodel version below 3, the same test
					// as DefinesUserDefinedSchemaPatch, and gives each stored SBMId row a new
					// InstanceId GUID.
					using (var resultSet = cnx.ExecuteQuery("Select SBMID  from [" + tableName + "]"))
					{
						while (resultSet.MoveNext())
						{
							string instance = resultSet.GetString(0);
							// Single quotes are doubled so an SBMId containing an apostrophe stays
							// inside the SQL string literal, e.g. O'Brien becomes O''Brien.
							string escapedInstance = instance == null ? null : instance.Replace("'", "''");
							
							// Commands are only queued in sqlCommands here, so nothing is written
							// to the table while the result set is still being read.
							sqlCommands.Add("UPDATE " + tableName + " SET InstanceId = " + cnx.Dialect.FormatGuid(Guid.NewGuid()) + "  WHERE SBMId = '" + escapedInstance + "'");
						}
					}
				}			
			}
			
			/// <summary>
            /// The factory context for the entity <code>EdiTvaOgaUsed</code>.
            /// </summary>
            public sealed class FactoryContext : EdiDeclObject.Factory.FactoryContext
            {
                internal FactoryContext(EdiTvaOgaUsedModel model) : 
                        base(model)
                {
                    this.FactoryContextConstructorUserCode();
                }
                public new EdiTvaOgaUsedModel Model
                {
                    get
                    {
                        return ((EdiTvaOgaUsedModel)(base.Model));
                    }
                }
                private void FactoryContextConstructorUserCode()
                {
                }
            }
        }
    }
}
