using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Eai.Services.BankEbics.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Tests.Desktop;
using Janus.Windows.GridEX;

namespace Eai.Tests.Banking
{
    /// <summary>The banking service in the program's main window, and its banking page shown on one of its groups.</summary>
    static class BankDesk
    {
        public static BankEbicsDesktopService Service => DesktopApp.Form != null ? DesktopApp.Manager.Services.OfType<BankEbicsDesktopService>().Single() : null;

        /// <summary>Selects a group of the banking page's tree (as a click on it does) and returns the page, its lists read again
        /// from the data as at the program's start.</summary>
        public static BkEBankEbicsPage Page( string group )
        {
            var service = Service;
            var page = DesktopApp.Form.CurrentPage as BkEBankEbicsPage ?? Open( BkEBankEbicsStringsBase.NomSousGrpBanque );
            Call( page, "_initDatasource" );
            var tree = DesktopApp.Get<TreeView>( page, "_tvHead" );
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany( n => new[] { n }.Concat( n.Nodes.Cast<TreeNode>() ) ).Single( n => n.Text == group );
            return Open( group );
        }

        static BkEBankEbicsPage Open( string group )
        {
            DesktopApp.Form.activatePage( "dROITS" );
            DesktopApp.Form.activatePage( group );
            return (BkEBankEbicsPage)DesktopApp.Form.CurrentPage;
        }

        /// <summary>Makes the row of an object the grid's selection, as a click on it does.</summary>
        public static void Select( BkEBankEbicsPage page, object item, string grid = "_gridEX" )
        {
            var view = DesktopApp.Get<GridEX>( page, grid );
            view.Row = Array.FindIndex( view.GetRows(), r => ( (EaiGridRow)r.DataRow ).UnderlyingObject == item );
            Call( page, "ExecSelectionChanged", view );
        }

        /// <summary>Runs a handler of a window, as its button or command does.</summary>
        public static object Call( object owner, string method, params object[] arguments )
        {
            for( var type = owner.GetType(); ; type = type.BaseType )
            {
                var info = type.GetMethods( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance ).FirstOrDefault( m => m.Name == method && m.GetParameters().Length == arguments.Length );
                if( info != null )
                    return info.Invoke( owner, arguments );
            }
        }
    }
}
