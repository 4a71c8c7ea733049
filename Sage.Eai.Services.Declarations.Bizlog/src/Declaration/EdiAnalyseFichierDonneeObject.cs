using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Model.Declaration;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
    /// <summary>
    /// Reads a declaration's data file and records what it states on the declaration (period, company, test flag and
    /// the kind's own details), through the file class of its kind.
    /// </summary>
    public sealed class EdiAnalyseFichierDonneeObject : IEdiAnalyseFichierDonnee
    {
        private readonly EdiDeclarationManagerObject _manager;

        public EdiAnalyseFichierDonneeObject(EdiDeclarationManagerObject manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// False when the document states neither a period nor a company.
        /// </summary>
        public bool CheckDetails(EdiDeclaration declaration)
        {
            return EaiDeclarationFile.Create(_manager, declaration).CheckDocument();
        }
    }
}
