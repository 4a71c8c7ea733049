using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Core.Connector;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.RenderPkgs.Pdf;
using Valdaza.Kernel.Tags.List;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tools.Config;
using Xunit;

namespace Eai.Tests.Pdf
{
    /// <summary>The PDF package as the render engine drives it: registered, handed a tag tree, flushed to a stream.</summary>
    public class PdfPackageTests
    {
        static DeviceRenderingContext _context()
        {
            PdfPackage.Init();
            var ctx = new DeviceRenderingContext( ValdazaServer.Server.RenderEngine );
            ctx.Canvas = new DeviceCanvas( ctx );
            return ctx;
        }

        static PdfReader _render( ValdazaRenderElement root, DeviceRenderingContext ctx = null )
        {
            ctx = ctx ?? _context();
            var canvas = (DeviceCanvas)ctx.Canvas;
            canvas.BeginRendering( ctx );
            ctx.BeginRender();
            ctx.RenderEngine.RenderElement( ctx, root, false, null, null, false );
            ctx.EndRender();
            canvas.EndRendering( ctx );
            var output = new MemoryStream();
            canvas.Flush( new ValdazaConnector( output ) );
            return new PdfReader( output.ToArray() );
        }

        static string _content( PdfReader pdf, int page ) { return Encoding.GetEncoding( 1252 ).GetString( pdf.GetPageContent( page ) ); }

        static PdfDictionary[] _annotations( PdfReader pdf, int page )
        {
            var annots = pdf.GetPageN( page ).GetAsArray( PdfName.Annots );
            return annots == null ? new PdfDictionary[0] : Enumerable.Range( 0, annots.Size ).Select( i => annots.GetAsDict( i ) ).ToArray();
        }

        static PrStream[] _xObjects( PdfReader pdf, int page, PdfName subtype )
        {
            var xobjects = pdf.GetPageN( page ).GetAsDict( PdfName.Resources ).GetAsDict( PdfName.Xobject );
            return xobjects == null ? new PrStream[0] : xobjects.Keys.Select( k => (PrStream)PdfReader.GetPdfObject( xobjects.Get( k ) ) ).Where( s => subtype.Equals( s.GetAsName( PdfName.Subtype ) ) ).ToArray();
        }

        [Fact]
        public void Init_RegistersThePdfDevice_WhoseClassesTheEngineHandsEachTag()
        {
            var pdf = _render( new valdaza_page().Add( new ValdazaRenderElement( "hr" ) ) );
            Assert.Contains( "(hr)Tj", _content( pdf, 1 ) );
        }

        [Fact]
        public void Label_FlowsItsTextWithItsLink_OrDrawsItAtItsPlace()
        {
            var pdf = _render( new valdaza_page().Add(
                new valdaza_label { ["prompt"] = "Bonjour", ["destination"] = "http://aide.example/bonjour" },
                new ValdazaRenderElement( "br" ),
                new valdaza_label { ["prompt"] = "Ici", ["left"] = "100", ["top"] = "700" } ) );

            var content = _content( pdf, 1 );
            Assert.Contains( "(Bonjour)Tj", content );
            Assert.Matches( @"100 700 Tm\s*\(Ici\)Tj", content );
            var link = Assert.Single( _annotations( pdf, 1 ), a => PdfName.Link.Equals( a.GetAsName( PdfName.Subtype ) ) );
            Assert.Equal( "http://aide.example/bonjour", link.GetAsDict( PdfName.A ).GetAsString( PdfName.Uri ).ToString() );
        }

        [Fact]
        public void Image_EmbedsTheFileAtItsSize_AndAMissingFileAddsNothing()
        {
            var file = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".png" );
            using( var bitmap = new Bitmap( 40, 30, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) )
                bitmap.Save( file, System.Drawing.Imaging.ImageFormat.Png );
            try
            {
                var pdf = _render( new valdaza_page().Add( new valdaza_image { ["src"] = file }, new valdaza_image { ["src"] = file + ".absent" } ) );
                var image = Assert.Single( _xObjects( pdf, 1, PdfName.Image ) );
                Assert.Equal( 40, image.GetAsNumber( PdfName.Width ).IntValue );
                Assert.Equal( 30, image.GetAsNumber( PdfName.Height ).IntValue );
            }
            finally
            {
                File.Delete( file );
            }
        }

        [Fact]
        public void Table_GivesItsRowsTheirShareOfTheListHeight()
        {
            var table = new valdaza_listBase( "table" ) { ["border"] = "1", ["height"] = "300" }.Add(
                new ValdazaItem { ["height"] = "75%" }.Add( new ValdazaCell { ["prompt"] = "a1" }, new ValdazaCell { ["prompt"] = "b1" } ),
                new ValdazaItem().Add( new ValdazaCell { ["prompt"] = "a2" }, new ValdazaCell { ["value"] = "b2" } ) );

            var content = _content( _render( new valdaza_page().Add( table ) ), 1 );
            Assert.Contains( "(a1)Tj", content );
            Assert.Contains( "(b2)Tj", content );
            var heights = Regex.Matches( content, @"[\d.]+ [\d.]+ [\d.]+ ([\d.]+) re" ).Cast<Match>().Select( m => m.Groups[1].Value );
            Assert.Equal( new[] { "150", "225" }, heights.Distinct().OrderBy( h => h ) );
        }

        [Fact]
        public void Page_TakesTheSessionsPaper_ThenItsOwnFormatAndOrientation()
        {
            var ctx = _context();
            ( (ValdazaSubSessionDeviceContext)ctx.Session.GetOpenContext( typeof( ValdazaSubSessionDeviceContext ), true ) ).DeviceFormat = "LEGAL";
            var legal = _render( new valdaza_page().Add( new valdaza_label { ["prompt"] = "x" } ), ctx );
            Assert.Equal( 1008, legal.GetPageSizeWithRotation( 1 ).Height );
            // A paper name that the table lacks gives the default A4, here turned to landscape.
            ctx = _context();
            var device = (ValdazaSubSessionDeviceContext)ctx.Session.GetOpenContext( typeof( ValdazaSubSessionDeviceContext ), true );
            device.DeviceFormat = "TABLOID";
            device.DeviceOrientation = ValdazaOrientationEnum.Landscape;
            Assert.Equal( 842, _render( new valdaza_page().Add( new valdaza_label { ["prompt"] = "x" } ), ctx ).GetPageSizeWithRotation( 1 ).Width );

            // The page's background is drawn from its file into the document of the page's format.
            var background = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".pdf" );
            using( var file = File.Create( background ) ) { var doc = new iTextSharp.text.Document(); PdfWriter.GetInstance( doc, file ); doc.Open(); doc.Add( new iTextSharp.text.Paragraph( "Fond" ) ); doc.Close(); }
            var pdf = _render( new valdaza_page { ["format"] = "A5", ["orientation"] = "landscape", ["externalsource"] = background }.Add( new valdaza_label { ["prompt"] = "Paysage" } ) );
            File.Delete( background );
            Assert.False( pdf.IsRebuilt() );
            Assert.Equal( 1, pdf.NumberOfPages );
            Assert.Equal( 595, pdf.GetPageSizeWithRotation( 1 ).Width );
            Assert.Equal( 420, pdf.GetPageSizeWithRotation( 1 ).Height );
            Assert.Contains( "(Paysage)Tj", _content( pdf, 1 ) );
            Assert.Contains( _xObjects( pdf, 1, PdfName.Form ), x => Encoding.ASCII.GetString( PdfReader.GetStreamBytes( x ) ).Contains( "(Fond)Tj" ) );
        }

        [Fact]
        public void Form_WritesItsFieldsWithTheirValues_AndSubmitsToTheEngine()
        {
            var ctx = _context();
            ctx.EvalContext.PushThis( new Hashtable { ["nom"] = "Dupont", ["abonne"] = true, ["civilite"] = "Mme", ["pays"] = "BE", ["mdp"] = "secret" } );
            var form = new valdaza_form { ["name"] = "fiche" }.Add(
                new valdaza_edit { ["name"] = "nom", ["binding"] = "nom", ["prompt"] = "Nom", ["size"] = "20" },
                new valdaza_checkbox { ["name"] = "abonne", ["binding"] = "abonne" },
                new valdaza_radio { ["name"] = "m", ["binding"] = "civilite", ["value"] = "M" },
                new valdaza_radio { ["name"] = "mme", ["binding"] = "civilite", ["value"] = "Mme" },
                new valdaza_combobox { ["name"] = "pays", ["binding"] = "pays" }.Add( new ValdazaList().Add(
                    new ValdazaItem { ["value"] = "FR", ["prompt"] = "France" }, new ValdazaItem { ["value"] = "BE", ["prompt"] = "Belgique" } ) ),
                new valdaza_button { ["name"] = "ok", ["prompt"] = "Envoyer", ["action"] = "enregistrer" },
                new valdaza_password { ["name"] = "mdp", ["binding"] = "mdp" },
                // Fields with no value, and a list with none of its items chosen, are drawn empty.
                new valdaza_edit { ["name"] = "vide", ["binding"] = "vide" }, new valdaza_number { ["name"] = "nb", ["binding"] = "vide" },
                new valdaza_combobox { ["name"] = "aucun", ["binding"] = "vide" }.Add( new ValdazaList().Add( new ValdazaItem { ["value"] = "FR", ["prompt"] = "France" } ) ) );

            var pdf = _render( new valdaza_page().Add( form ), ctx );
            var fields = pdf.AcroFields;
            Assert.Equal( "Dupont", fields.GetField( "nom" ) );
            Assert.Equal( "true", fields.GetField( "abonne" ) );
            Assert.Equal( "Mme", fields.GetField( "civilite" ) );
            Assert.Equal( "BE", fields.GetField( "pays" ) );
            Assert.Equal( new[] { "France", "Belgique" }, fields.GetListOptionDisplay( "pays" ) );
            var submit = fields.GetFieldItem( "ok" ).GetMerged( 0 ).GetAsDict( PdfName.A );
            Assert.Equal( PdfName.Submitform, submit.GetAsName( PdfName.S ) );
            Assert.StartsWith( "http://" + ValdazaEnvironment.WebServerUri + ":" + ValdazaEnvironment.WebServerPort + "/?__valdaza_ctx=", submit.GetAsDict( PdfName.F ).GetAsString( PdfName.F ).ToString() );
            Assert.Contains( "cSubmitAs: \"XFDF\"", pdf.JavaScript );
            Assert.Contains( "__valdaza_action=", pdf.JavaScript );
            // The password shows masked, clipped to its own box wherever the field sits.
            var look = Encoding.GetEncoding( 1252 ).GetString( PdfReader.GetStreamBytes( (PrStream)PdfReader.GetPdfObject( fields.GetFieldItem( "mdp" ).GetWidget( 0 ).GetAsDict( PdfName.Ap ).Get( PdfName.N ) ) ) );
            Assert.Contains( "(******)Tj", look );
            Assert.Matches( @"\bq 0 0 [\d.]+ [\d.]+ re W", look );
        }

        [Fact]
        public void ErrorNote_IsARedBoxWithItsMessage_OrGoesToTheHostFormsErrorList()
        {
            Func<DeviceRenderingContext, string, PdfReader> render = ( ctx, validateMode ) =>
            {
                ctx.Session.FormErrors = new UbiErrorContainer();
                ctx.Session.FormErrors.Add( new UbiError( "nom", "Le nom est obligatoire" ) );
                return _render( new valdaza_page().Add( new valdaza_form { ["name"] = "fiche", ["validatemode"] = validateMode }.Add(
                    new valdaza_edit { ["name"] = "nom", ["value"] = "" },
                    new valdaza_error { ["target"] = "nom", ["left"] = "400", ["top"] = "500" } ) ), ctx );
            };

            var boxed = render( _context(), "none" );
            var content = _content( boxed, 1 );
            Assert.Contains( "350 500 60 10 re", content );
            Assert.Contains( "(Erreur\\(s\\))Tj", content );
            var note = Assert.Single( _annotations( boxed, 1 ), a => PdfName.Text.Equals( a.GetAsName( PdfName.Subtype ) ) );
            Assert.Equal( "Le nom est obligatoire", note.GetAsString( PdfName.Contents ).ToString() );

            var host = new Form();
            ValdazaServer.Server.ExternalForm = host;
            try
            {
                var active = _context();
                Assert.DoesNotContain( "Erreur", _content( render( active, "active" ), 1 ) );
                var window = ( (DeviceCanvas)active.Canvas ).ErrorForm;
                Assert.Equal( 1, window.ErrorCount );
                Assert.True( window.Visible );
                window.Close();
            }
            finally
            {
                ValdazaServer.Server.ExternalForm = null;
                host.Dispose();
            }
        }

        [Fact]
        public void Footer_NumbersEachPageOutOfTheTotal_UnlessThePageTurnsItOff()
        {
            Func<ValdazaRenderElement> longTable = () => new valdaza_listBase( "table" ) { ["height"] = "1000" }.Add( new ValdazaItem().Add( new ValdazaCell { ["prompt"] = "long" } ) );

            var pdf = _render( new valdaza_page().Add( longTable() ) );
            Assert.Equal( 2, pdf.NumberOfPages );
            Assert.Contains( "(Page 1 / )Tj", _content( pdf, 1 ) );
            Assert.Contains( "(Page 2 / )Tj", _content( pdf, 2 ) );
            var total = Assert.Single( _xObjects( pdf, 2, PdfName.Form ) );
            Assert.Contains( "(2)Tj", Encoding.ASCII.GetString( PdfReader.GetStreamBytes( total ) ) );

            var plain = _render( new valdaza_page { ["showpagenumber"] = "false" }.Add( longTable() ) );
            Assert.DoesNotContain( "Page", _content( plain, 1 ) );
        }
    }
}
