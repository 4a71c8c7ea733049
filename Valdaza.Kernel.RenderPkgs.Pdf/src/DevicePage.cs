/*
 * Renders a page element into the PDF canvas. It reads the page's format and orientation and, if
 * either is set, applies them and rebuilds the canvas layout. When the page names an external
 * source that resolves to a file entry, one page of that PDF is imported and stamped at the origin
 * of the current page as a background. A page that disables page numbers switches numbering off on
 * the canvas. EndRender and RenderChild add nothing.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.FileManager;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Enum;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tags.Style.Helpers;
using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DevicePage : DeviceBaseElement
    {
        #region IRenderDevice Membres
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            valdaza_page page = (valdaza_page)elm;
            ProgEvalContext eval = ctx.EvalContext;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            var localSource = page.GetExternalSource(eval);

            FileEntry p_File = null;
            // A null or empty source skips the lookup, so p_File stays null and no template page
            // is stamped.
            if (!string.IsNullOrEmpty(localSource))
                p_File = ctx.GetFileEntry(localSource);
            String format = page.GetPageFormat();
            ValdazaOrientationEnum? orientation = page.GetPageOrientation();

            // si on a bien recupéré un fichier, on l'utilise comme modele (sinon le modele est null)
            // si le format et orientation sont défini on change le format du document
            if (format != null)
                canvas.SetDocumentFormat(format);
            if (orientation != null)
                canvas.SetDocumentOrientation(orientation);
            // Reformat runs once, after both setters, so a page that sets both format and
            // orientation is rebuilt a single time with both applied.
            if (format != null || orientation != null)
                canvas.Reformat();

            if (p_File != null)
            {
                // The writer is read after the Reformat above, which replaces it.
                iTextSharp.text.pdf.PdfWriter writer = canvas.PdfWriter;
                var p_PdfReader = new PdfReader(p_File.LocalPath);
                // The page number comes from the page element and selects which page of the
                // external PDF is copied.
                PdfImportedPage p_HeaderPage = writer.GetImportedPage(p_PdfReader, page.GetExternalPageNumber());
                // The identity matrix places the imported page unscaled, with its lower-left
                // corner at the page origin.
                writer.DirectContent.AddTemplate(p_HeaderPage, 1f, 0, 0, 1, 0, 0);
            }

            // show page number
            if (!page.GetShowPageNumber())
                canvas.ShowPageNumber = false;

            return ValdazaRenderResult.Continue;
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.Continue;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.Continue;
        }
        #endregion
    }
}
