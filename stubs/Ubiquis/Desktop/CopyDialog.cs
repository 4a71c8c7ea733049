// Stand-in for the Ubiquis framework's copy dialog: copies files into a folder while a small window shows which file
// is being copied. The files may be named with either separator; a missing file stops the copy (FileNotFoundException).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ubiquis.Desktop.Forms
{
    public static class CopyDialog
    {
        /// <summary>Copies each file into the folder under its own name, replacing a file there when overwrite is set.</summary>
        public static void CopyFile( string[] files, string folder, bool overwrite )
        {
            var progress = new ProgressBar { Dock = DockStyle.Bottom, Maximum = files.Length };
            var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            using( var window = new Form { Text = "Copie des fichiers", FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false,
                                           StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size( 400, 60 ) } )
            {
                window.Controls.Add( label );
                window.Controls.Add( progress );
                window.Show();
                Directory.CreateDirectory( folder );
                foreach( var file in files )
                {
                    var name = file.Substring( file.LastIndexOfAny( new[] { '\\', '/' } ) + 1 );
                    label.Text = name + " vers " + folder;
                    window.Refresh();
                    File.Copy( file, Path.Combine( folder, name ), overwrite );
                    progress.Value++;
                }
            }
        }
    }
}
