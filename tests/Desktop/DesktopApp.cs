using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;
using Xunit;

namespace Eai.Tests.Desktop
{
    /// <summary>
    /// The program's main window, made once for the test run on the test data folder (a process holds one: its
    /// services publish remoting agents), its services, and the timer that answers the windows a test opens.
    /// </summary>
    static class DesktopApp
    {
        static EaiMainForm _form;

        public static EaiMainForm Form
        {
            get
            {
                if( _form == null )
                {
                    var shared = ShellData.Shared;
                    _form = EaiMainForm.Create( null, false );
                }
                return _form;
            }
        }

        public static EaiDesktopManager Manager => StartTests.ProbeService.Last.DesktopManager;

        public static EaiShellDesktopService Shell => Form != null ? Manager.Services.OfType<EaiShellDesktopService>().Single() : null;

        /// <summary>Activates a page (through another one, so that it is refreshed) and returns it.</summary>
        public static T Open<T>( object tag ) where T : class, EaiIPage
        {
            Form.activatePage( tag.Equals( "dROITS" ) ? (object)StandardPageEnum.EventLogPage : "dROITS" );
            Form.activatePage( tag );
            return (T)Form.CurrentPage;
        }

        /// <summary>A text of the shell's desktop resources, as the windows show it.</summary>
        public static string Text( string name ) => EaiShellDesktopBaseStrings.ResourceManager.GetString( name );

        /// <summary>A private field of a window (one of its controls), read as the window's own code reads it.</summary>
        public static T Get<T>( object owner, string field )
        {
            for( var type = owner.GetType(); ; type = type.BaseType )
            {
                var info = type.GetField( field, BindingFlags.NonPublic | BindingFlags.Instance );
                if( info != null )
                    return (T)info.GetValue( owner );
            }
        }

        public static void Click( object owner, string button ) => Get<Button>( owner, button ).PerformClick();

        public static void Type( object owner, string textBox, string text ) => Get<TextBoxBase>( owner, textBox ).Text = text;

        public static Func<Form, bool> Named( string type ) => f => f.GetType().Name == type;

        public static readonly Func<Form, bool> MessageBox = Named( "MessageBoxForm" );

        public static (Func<Form, bool>, Action<Form>) Answer( DialogResult answer = DialogResult.OK ) => (MessageBox, f => f.DialogResult = answer);

        /// <summary>Lets the main window handle its messages until the condition holds, for the seconds given at most; whether it holds.</summary>
        public static bool Pump( Func<bool> until, int seconds )
        {
            for( var end = DateTime.Now.AddSeconds( seconds ); !until() && DateTime.Now < end; System.Threading.Thread.Sleep( 20 ) )
                Application.DoEvents();
            return until();
        }

        /// <summary>
        /// Runs the action while a timer plays the steps, in order, on the windows it opens: each step waits for the
        /// top visible window it is for, then acts on it. Returns the texts of the message boxes; a window that no
        /// step expects is closed after 10 s, and a step that fails closes its window: both fail the test.
        /// </summary>
        public static List<string> Play( Action action, params (Func<Form, bool> window, Action<Form> act)[] steps )
        {
            var texts = new List<string>();
            int next = 0, idle = 0;
            var pending = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var top = Application.OpenForms.Cast<Form>().LastOrDefault( f => f.Visible && !f.IsDisposed );
                if( top == null || pending )
                    return;
                if( next < steps.Length && steps[next].window( top ) )
                {
                    var act = steps[next++].act;
                    pending = true;
                    idle = 0;
                    top.BeginInvoke( (Action)delegate
                    {
                        pending = false;
                        if( MessageBox( top ) )
                            texts.Add( Get<string>( top, "msgbox_text" ) );
                        try
                        {
                            act( top );
                        }
                        catch( Exception e )
                        {
                            texts.Add( "unexpected " + e );
                            top.DialogResult = DialogResult.Cancel;
                        }
                    } );
                }
                else if( ++idle > 200 )
                {
                    texts.Add( "unexpected " + top.GetType().Name + ( MessageBox( top ) ? ": " + Get<string>( top, "msgbox_text" ) : "" ) );
                    top.DialogResult = DialogResult.Cancel;
                    idle = 0;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.DoesNotContain( texts, t => t.StartsWith( "unexpected" ) );
            Assert.Equal( steps.Length, next );
            return texts;
        }
    }
}
