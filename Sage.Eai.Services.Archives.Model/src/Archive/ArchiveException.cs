/*
 * Defines the archiving application's exception, which can carry an ArchiveExceptionErrorEnum code
 * alongside its message and optional inner exception. Only the two enum-taking constructors set
 * that code; the other constructors leave it at the enum's default value.
 */
using System;

namespace Eai.Services.Archives.Model.Archive
{
    /// <summary>
    /// Exeption levée par l'application d'archivage
    /// </summary>
    public class ArchiveException : Exception
    {
        private ArchiveExceptionErrorEnum _archiveError;

        public ArchiveExceptionErrorEnum ArchiveError { get { return _archiveError; } }


        public ArchiveException():base(){}

        public ArchiveException(string str): base(str){}

        public ArchiveException(string str, Exception e) : base (str, e ){}

        /// <summary>
        /// The code given here is what ArchiveError later returns to catch handlers.
        /// </summary>
        public ArchiveException(ArchiveExceptionErrorEnum value1,string Message)
            : base(Message)
        {
            _archiveError = value1;
        }
        /// <summary>
        /// Runtime serialization calls this to rebuild the exception from stored data.
        /// </summary>
        protected ArchiveException(System.Runtime.Serialization.SerializationInfo info,
                                     System.Runtime.Serialization.StreamingContext stream)
                          : base(info, stream)
        {
        }
        public ArchiveException(ArchiveExceptionErrorEnum value1,string Message, Exception inner)
            : base( Message, inner)
        {
            _archiveError = value1;;
        }
    }
}
