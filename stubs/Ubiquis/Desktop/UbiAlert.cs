// Stand-in for the Ubiquis framework's message boxes: each call shows a standard MessageBox with the
// buttons and icon of its kind; a call without a title takes the kind's French caption.
using System;
using System.Windows.Forms;

namespace Ubiquis.Desktop.Forms
{
    public static class UbiAlert
    {
        /// <summary>Yes/No question; true when the user answers Yes.</summary>
        public static bool Confirm( string title, string message )
        {
            return Confirm( title, message, true );
        }

        /// <summary>Yes/No question; defaultYes puts the focus on Yes, else on No.</summary>
        public static bool Confirm( string title, string message, bool defaultYes )
        {
            return MessageBox.Show( message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                defaultYes ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2 ) == DialogResult.Yes;
        }

        public static void Error( string message ) { Error( "Erreur", message ); }

        public static void Error( Exception exception ) { Error( "Erreur", exception.Message ); }

        public static void Error( string title, string message ) { _show( title, message, MessageBoxIcon.Error ); }

        public static void Warning( string message ) { Warning( "Avertissement", message ); }

        public static void Warning( string title, string message ) { _show( title, message, MessageBoxIcon.Warning ); }

        public static void Information( string message ) { Information( "Information", message ); }

        public static void Information( string title, string message ) { _show( title, message, MessageBoxIcon.Information ); }

        /// <summary>A plain acknowledgement.</summary>
        public static void Ok( string title, string message ) { _show( title, message, MessageBoxIcon.Information ); }

        static void _show( string title, string message, MessageBoxIcon icon )
        {
            MessageBox.Show( message, title, MessageBoxButtons.OK, icon );
        }
    }
}
