/*
 * Builds a PDF in memory with iTextSharp from calls made during rendering, then writes the bytes
 * to a connector. BeginRendering picks the page size from the session's device context and opens a
 * Document over a MemoryStream. Content calls (text, line breaks, pages, form fields) all go
 * through AddChild, which places each element in the innermost table or cell on a node stack, or
 * in the document when that stack is empty. A font stack, a stack-mode stack and a saved-level
 * stack are shared across calls, so pushes and pops must pair up. The instance is also its own
 * page event handler for "Page n / total" footers, and it drives a shared error window on the UI
 * thread of the server's external form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Valdaza.Kernel.Core.Connector;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.RenderPkgs.Pdf.Showers;
using Valdaza.Kernel.Tags.Enum;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tags.Style.Helpers;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Color = iTextSharp.text.BaseColor;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;
using Rectangle = iTextSharp.text.Rectangle;

using Valdaza.Kernel.RenderPkgs.Pdf.Helpers;
using Valdaza.Kernel.Tools.Error;


// ReSharper disable SuggestVarOrType_Elsewhere
// ReSharper disable SuggestVarOrType_SimpleTypes

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    /// <summary>
    /// Registering this instance as the writer's PageEvent in _startDocument makes the page and
    /// document overrides below run on it, so they share this canvas's state.
    /// </summary>
    public sealed class DeviceCanvas : PdfPageEventHelper, Canvas
    {
        /// <summary>
        /// Decides how StartNewLine emits a break: Standard adds a Paragraph, and any other mode
        /// adds a newline Chunk.
        /// </summary>
        public sealed class StackMode : UbiEnum
        {
            public static readonly StackMode Standard = new StackMode(1, "standard");
            public static readonly StackMode Table = new StackMode(2, "table");
            public static readonly UbiEnum.Domain DefaultDomain = new UbiEnum.Domain(typeof(StackMode), true, UbiString.DefaultDomain);

            private StackMode(int i, string sqlValue) : base(i, sqlValue) { }
        }

        /// <summary>
        /// The value at the time the document opens decides whether OnOpenDocument creates
        /// pageTemplate and pageFont. OnEndPage and OnCloseDocument use those two objects whenever
        /// this flag is true.
        /// </summary>
        public bool ShowPageNumber { get; set; } = true;

        /// <summary>
        /// Standard is pushed as the bottom stack mode so that PopStackMode can Peek a mode after
        /// popping a matching push.
        /// </summary>
        public DeviceCanvas(Valdaza.Kernel.Core.Render.RenderingContext ctx)
        {
            _mStream = new MemoryStream();

            _stackNode = new UbiStack();

            _stackMode = new UbiStack();
            _currentStackMode = StackMode.Standard;
            _stackMode.Push(_currentStackMode);

            _fontStack = new UbiStack();

            _radioGroup = new UbiHashtable();

            _stackLevel = new UbiStack();

            _ctx = ctx;

            // The base font for the whole run. It stays on the font stack until EndRendering pops
            // it.
            PushFont("Courier", "12");
        }


        /// <summary>
        /// Pops the constructor's base font. When the server has an external form, it copies the
        /// session's error message into the error window if no global message is set yet. It then
        /// shows the window, or focuses it if it is already visible, when there are errors, and
        /// hides it otherwise.
        /// </summary>
        public void EndRendering(Valdaza.Kernel.Core.Render.RenderingContext ctx)
        {
            PopFont();

            if (ValdazaServer.Server.ExternalForm != null)
            {
                if (String.IsNullOrEmpty(ErrorForm.GlobalErrorMessage) && !String.IsNullOrEmpty(ctx.Session.ErrorMessage))
                {
                    ErrorForm.SetGlobalErrorMessage(ctx.Session.ErrorMessage);
                }


                if (ErrorForm.ErrorCount > 0 || !String.IsNullOrEmpty(ErrorForm.GlobalErrorMessage))
                {
                    if (!ErrorForm.Visible)
                    {
                        Show();
                    }
                    else
                    {
                        Focus();
                    }
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>
        /// Invoke re-enters this method on the external form's UI thread. Unlike Hide, it has no
        /// null check, so it relies on callers such as EndRendering having seen a non-null
        /// ExternalForm.
        /// </summary>
        public void Show()
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(Show));
                return;
            }

            ErrorForm.Show();
        }

        public void Hide()
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form == null) return;

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(Hide));
                return;
            }

            ErrorForm.Hide();
        }

        public void Focus()
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(Focus));
                return;
            }

            ErrorForm.Focus();
        }

        /// <summary>
        /// With an external form present, the error window is hidden and cleared before a new run.
        /// The page size then starts at A4, is replaced by the context's format when one is given,
        /// and is rotated for landscape before the document opens.
        /// </summary>
        public void BeginRendering(RenderingContext ctx)
        {
            ValdazaSubSessionDeviceContext deviceContext = (ValdazaSubSessionDeviceContext)ctx.Session.GetOpenContext(typeof(ValdazaSubSessionDeviceContext), false);

            if (ValdazaServer.Server.ExternalForm != null)
            {
                Hide();
                Reset();
            }

            //default
            _documentFormat = PageSize.A4;
            if (deviceContext != null)
            {
                if (deviceContext.DeviceFormat != null)
                {
                    _documentFormat = toFormat(deviceContext.DeviceFormat);
                }

                if (deviceContext.DeviceOrientation == ValdazaOrientationEnum.Landscape)
                {
                    // Landscape is done by rotating the chosen size.
                    _documentFormat = _documentFormat.Rotate();
                }
            }
            _startDocument();
        }

        /// <summary>
        /// Only sets the size used by the next _startDocument, as in Reformat. A document that is
        /// already open keeps the size it was created with.
        /// </summary>
        public void SetDocumentFormat(string format)
        {
            _documentFormat = toFormat(format);
        }

        /// <summary>
        /// Rotate swaps width and height on each call, so a second Landscape call turns the page
        /// back. A null or non-landscape value leaves the size as it is.
        /// </summary>
        public void SetDocumentOrientation(ValdazaOrientationEnum? orientation)
        {
            if (orientation == ValdazaOrientationEnum.Landscape)
                _documentFormat = _documentFormat.Rotate();
        }

        public void Reformat()
        {
            // The document starts anew in the format, over an emptied stream, so what the first
            // document wrote (its header) is dropped with it.
            _mStream.SetLength(0);
            _startDocument();
        }

        /// <summary>
        /// PageEvent is assigned before Open so that the open-document event already fires on this
        /// instance and prepares the page-number template.
        /// </summary>
        private void _startDocument()
        {
            // Exceptions are only logged, leaving _document possibly unopened.
            _document = new Document(_documentFormat);

            try
            {
                PdfWriter = PdfWriter.GetInstance(_document, _mStream);
                PdfWriter.PageEvent = this;
                _document.Open();
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
        }

        /// <summary>
        /// Goes through AddChild like any element. When a table is the current node, this raises
        /// the stack error, because tables accept only cells.
        /// </summary>
        public void StartNewPage()
        {
            AddChild(Chunk.Nextpage);
        }

        public void StartNewLine()
        {
            StartNewLine(-1, 0, 0);
        }

        public void StartNewLine(int leading)
        {
            StartNewLine(leading, 0, 0);
        }

        /// <summary>
        /// A leading of -1 gives a Paragraph holding one space with default leading; any other
        /// leading gives an empty Paragraph with that leading. A spacing of -1 leaves the default,
        /// but both shorter overloads pass 0, so StartNewLine(14) yields an empty paragraph with
        /// leading 14 and spacing 0 before and after. In non-Standard modes, all arguments are
        /// ignored.
        /// </summary>
        public void StartNewLine(int leading, int spaceBefore, int spaceAfter)
        {
            if (_currentStackMode == StackMode.Standard)
            {
                Paragraph p;
                if (leading != -1)
                {
                    p = new Paragraph("");
                    p.Leading = leading;
                }
                else
                {
                    p = new Paragraph(" ");
                }

                if (spaceAfter != -1)
                {
                    p.SpacingAfter = spaceAfter;
                }

                if (spaceBefore != -1)
                {
                    p.SpacingBefore = spaceBefore;
                }

                AddChild(p);
            }
            else
            {
                AddChild(new Chunk("\n"));
            }
        }

        public Font CurrentFont { get; private set; }

        public void CreateNewText(string prompt)
        {
            CreateNewText(prompt, null);
        }

        /// <summary>
        /// For a link, a copy of the current font is pushed in blue with underline and popped again
        /// once the chunk holds it. The font stack is therefore unchanged afterwards, while the
        /// chunk keeps the link font.
        /// </summary>
        public void CreateNewText(string prompt, string anchor)
        {
            if (anchor != null)
            {
                Font localFont = new Font(CurrentFont);
                localFont.Color = Color.Blue;
                localFont.SetStyle(Font.UNDERLINE);
                PushFont(localFont);
            }

            Chunk chunk = new Chunk(prompt, CurrentFont);

            if (anchor != null)
            {
                chunk.SetAnchor(anchor);
                PopFont();
            }

            AddChild(chunk);
        }

        /// <summary>
        /// Close finishes the PDF, which fires OnEndPage for the last page and OnCloseDocument to
        /// fill in the page total, before any bytes are read. ToArray copies the whole buffer
        /// whatever the stream position is, and the bytes go either to the connector's stream or to
        /// its Write method.
        /// </summary>
        public void Flush(ValdazaConnector connector)
        {
            _document.Close();

            _mStream.Flush();


            if (connector.HasStreamSupport)
            {
                Stream cs = connector.OutputStream;
                var b = _mStream.ToArray();
                cs.Write(b, 0, b.Length);
                cs.Flush();
            }
            else
            {
                var b = _mStream.ToArray();
                connector.Write(b);
            }
        }

        public void Write(string s)
        {
        }

        public string toString()
        {
            return "";
        }

        public void Replace(Canvas canvas)
        {
        }

        /// <summary>
        /// The copy is this same instance, so anything done through it changes this canvas.
        /// </summary>
        public Canvas Copy()
        {
            return this;
        }

        public void Empty()
        {
        }

        /// <summary>
        /// Saves the current nesting depth, which counts only the tables and cells accepted by
        /// Push.
        /// </summary>
        public void SaveContext()
        {
            _stackLevel.Push(_level);
        }

        /// <summary>
        /// Pops until the depth saved by the matching SaveContext is reached. For example, with
        /// level 1 saved and then a table and a cell pushed (level 3), it calls Pop twice.
        /// </summary>
        public void RestoreContext()
        {
            int level = (int)_stackLevel.Pop();
            while (_level > level)
            {
                Pop();
            }
        }

        /// <summary>
        /// Discards the saved depth without popping anything, keeping whatever was pushed since
        /// SaveContext.
        /// </summary>
        public void UndoSaveContext()
        {
            _stackLevel.Pop();
        }


        public void PushStackMode(StackMode stackMode)
        {
            _currentStackMode = stackMode;
            _stackMode.Push(_currentStackMode);
        }

        /// <summary>
        /// Pops the current mode and makes the one below it current. Pairs with PushStackMode; the
        /// Standard entry from the constructor is the bottom of the stack.
        /// </summary>
        public void PopStackMode()
        {
            _stackMode.Pop();
            _currentStackMode = (StackMode)_stackMode.Peek();
        }

        /// <summary>
        /// Only PdfPCell and PdfPTable are tracked; any other element is ignored and leaves the
        /// level unchanged. Push does not add the element to its parent or to the document; it only
        /// makes it the target of later AddChild calls.
        /// </summary>
        public void Push(IElement element)
        {
            if (element is PdfPCell || element is PdfPTable)
            {
                _currentNode = element;
                _stackNode.Push(element);
                _level++;
            }
        }

        /// <summary>
        /// Keeps _currentNode equal to the new top of the node stack, or null when the stack is
        /// empty, so that AddChild then writes straight to the document.
        /// </summary>
        public void Pop()
        {
            _level--;
            _stackNode.Pop();
            if (_stackNode.Count > 0)
            {
                _currentNode = (IElement)_stackNode.Peek();
            }
            else
            {
                _currentNode = null;
            }
        }

        public Element Peek()
        {
            return (Element)_stackNode.Peek();
        }

        public void AddChild(IElement node)
        {
            AddChild(node, null);
        }

        /// <summary>
        /// Any failure, whether from a cell, a table or the document itself, is rethrown as the
        /// invalid-stack error.
        /// </summary>
        public void AddChild(IElement node, IElement insertBefore)
        {
            try
            {
                if (_currentNode != null)
                {
                    _addChild(node, insertBefore, _currentNode);
                }
                else
                {
                    _document.Add(node);
                }
            }
            catch (Exception ex)
            {
                throw ErrorHelper.GetValdazaError(ex, RenderLocalizedStringsBase.ERR_INVALID_STACK);
            }
        }

        /// <summary>
        /// A table accepts only cells. A cell takes Phrases (Paragraph derives from Phrase) and
        /// Chunks as text, and wraps an Image in a Chunk with zero offsets so it sits inline;
        /// anything else goes through AddElement. Push admits only these two node types, so no
        /// other case arises.
        /// </summary>
        private static void _addChild(IElement node, IElement insertBefore, IElement currentNode)
        {
            try
            {
                if (currentNode is PdfPTable)
                {
                    if (node is PdfPCell)
                    {
                        ((PdfPTable)currentNode).AddCell((PdfPCell)node);
                    }
                    else
                    {
                        throw new UbiException("Internal Error");
                    }
                }
                else if (currentNode is PdfPCell)
                {
                    ColumnText ct = ((PdfPCell)currentNode).Column;
                    if (node is Phrase)
                    {
                        ct.AddText((Phrase)node);
                    }
                    else if (node is Chunk)
                    {
                        ct.AddText((Chunk)node);
                    }
                    else if (node is Image)
                    {
                        ct.AddText(new Chunk((Image)node, 0, 0));
                    }
                    else
                    {
                        ct.AddElement(node);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ErrorHelper.GetValdazaError(ex, RenderLocalizedStringsBase.ERR_INVALID_STACK);
            }
        }

        public PdfWriter PdfWriter { get; private set; }

        /// <summary>
        /// Uses the writer's AcroForm, so it needs the writer created by _startDocument. The result
        /// is also kept in CurrentForm.
        /// </summary>
        public PdfAcroForm AllocForm()
        {
            CurrentForm = PdfWriter.AcroForm;
            return CurrentForm;
        }

        /// <summary>
        /// Each radio group stored through SetRadioGroup is added as one annotation here, after its
        /// buttons have been collected. A document-level script is then installed. When the PDF is
        /// hosted in a container, the script registers a message handler: a message of the form
        /// ["submit", action, mode] submits the form as XFDF to the action URL, with the action and
        /// mode appended as __valdaza_action and __valdaza_action_mode. Script errors are shown
        /// with app.alert.
        /// </summary>
        public void EndForm()
        {
            foreach (PdfFormField formField in _radioGroup.Values)
            {
                PdfWriter.AddAnnotation(formField);
            }

            string actionUrl = DeviceBaseElement.GetActionUrl(_ctx,
                null,
                "",
                ValdazaActionModeEnum.Standard,
                true,
                null,
                null,
                true,
                true,
                false,
                null);


            System.Text.StringBuilder js = new System.Text.StringBuilder();

            js.Append("this.disclosed = true;\n");

            js.Append("if (this.external && this.hostContainer)\n");
            js.Append("{\n");

            js.Append("    function onMessageFunc(aMessage)\n");
            js.Append("    {\n");
            js.Append("        if (aMessage.length>0  && aMessage[0]=='submit')\n");
            js.Append("        {\n");
            js.Append("          this.myDoc.submitForm({cURL: \"" + actionUrl + "&__valdaza_action=\" + aMessage[1] + \"&__valdaza_action_mode=\" + aMessage[2],cSubmitAs: \"XFDF\",bEmpty:true});\n");
            js.Append("        }\n");
            js.Append("    }\n");
            js.Append("\n");
            js.Append("    function onErrorFunc(e)\n");
            js.Append("    {\n");
            js.Append("        app.alert(e.toString());\n");
            js.Append("    }\n");
            js.Append("\n");
            js.Append("    try\n");
            js.Append("    {\n");
            js.Append("        if (!this.hostContainer.messageHandler)\n");
            js.Append("            this.hostContainer.messageHandler = new Object();\n");
            js.Append("        this.hostContainer.messageHandler.myDoc = this;\n");
            js.Append("        this.hostContainer.messageHandler.onMessage=onMessageFunc;\n");
            js.Append("        this.hostContainer.messageHandler.onError=onErrorFunc;\n");
            js.Append("        this.hostContainer.messageHandler.onDisclose=function() { return true; };\n");
            js.Append("    }\n");
            js.Append("    catch (e)");
            js.Append("    {\n");
            js.Append("       app.alert(e.toString());\n");
            js.Append("    }\n");
            js.Append("}\n");

            PdfWriter.AddJavaScript(js.ToString());
        }

        /// <summary>
        /// The number of decimals is placed in the display script; for example, 2 gives
        /// AFNumber_Format(2,3, 0, 0, "", false).
        /// </summary>
        public void SetNumberFormat(PdfFormField field, int nbDecimal)
        {
            SetFieldFormat(field, "AFNumber_Format(" + nbDecimal + ",3, 0, 0, \"\", false)", "AFNumber_Keystroke(2, 3, 0, 0, \"\", false);");
        }

        /// <summary>
        /// Installs a dd/mm/yyyy display script and an empty keystroke script.
        /// </summary>
        public void SetDateFormat(PdfFormField field, int nbDecimal)
        {
            SetFieldFormat(field, "AFDate_FormatEx(\"dd/mm/yyyy\");", "");
        }


        /// <summary>
        /// An existing additional-actions dictionary is reused, so other actions already on the
        /// field are kept. Only its format (F) and keystroke (K) entries are replaced;
        /// GetFieldFormat reads the F entry back.
        /// </summary>
        public void SetFieldFormat(PdfFormField field, string format, string ks)
        {
            PdfAction actionFormat = PdfAction.JavaScript(format, PdfWriter, true);

            PdfDictionary pdfDictionary;
            PdfObject existing = field.Get(PdfName.Aa);
            if (existing != null && existing.IsDictionary())
            {
                pdfDictionary = (PdfDictionary)existing;
            }
            else
            {
                pdfDictionary = new PdfDictionary();
            }

            PdfAction actionKS = PdfAction.JavaScript(ks, PdfWriter, true);

            pdfDictionary.Put(PdfAnnotation.AaJsFormat, actionFormat);
            pdfDictionary.Put(PdfAnnotation.AaJsKey, actionKS);

            field.Put(PdfName.Aa, pdfDictionary);
        }

        /// <summary>
        /// Follows the merged dictionary of the field's first widget through AA, then F, then JS,
        /// and names the type by the first Acrobat format function found in the script. A field set
        /// by SetNumberFormat gives "Number", any other script gives "Custom", and a missing AA, F
        /// or JS entry gives "None".
        /// </summary>
        internal static string GetFieldFormat(AcroFields.Item item)
        {
            var aa = (PdfDictionary)PdfReader.GetPdfObject(((PdfDictionary)item.GetMerged(0)).Get(PdfName.Aa));

            if (aa != null)
            {
                var f = (PdfDictionary)PdfReader.GetPdfObject(aa.Get(PdfName.F));

                if (f != null)
                {
                    var js = PdfReader.GetPdfObject(f.Get(PdfName.Js));

                    if (js != null)
                    {
                        // The script is a text string, in unicode when it is not plain PDF text, or a stream.
                        string format = (js.IsStream() ? new PdfString(PdfReader.GetStreamBytes((PrStream)js)) : (PdfString)js).ToUnicodeString();

                        if (format.Contains("AFNumber_Format")) return "Number";
                        if (format.Contains("AFDate_Format")) return "Date";
                        if (format.Contains("AFTime_Format")) return "Time";
                        if (format.Contains("AFSpecial_Format")) return "Special";
                        if (format.Contains("AFPercent_Format")) return "Percent";

                        return "Custom";
                    }
                }
            }
            return "None";
        }

        public PdfAcroForm CurrentForm { get; private set; }

        public float X { get; set; }
        public float Y { get; set; }

        /// <summary>
        /// Maps a format name to a page size; for example, "LETTER" gives PageSize.Letter.
        /// </summary>
        private Rectangle toFormat(string format)
        {
            // The table is built lazily and without a lock around the null check, so two threads
            // can each build it; both build the same contents. Unknown names give the default A4.
            if (_paperFormat == null)
            {
                _initPaperFormat();
            }

            lock (_paperFormat.SyncRoot)
            {
                return (Rectangle)_paperFormat[format] ?? PageSize.A4;
            }
        }

        /// <summary>
        /// The table is static, so every canvas shares it once it is built. "A4+" is the only entry
        /// not taken from PageSize: the A4 width of 595 points with a height of 864.
        /// </summary>
        private static void _initPaperFormat()
        {
            _paperFormat = new UbiHashtable();
            lock (_paperFormat.SyncRoot)
            {
                _paperFormat["A10"] = PageSize.A10;
                _paperFormat["A9"] = PageSize.A9;
                _paperFormat["A8"] = PageSize.A8;
                _paperFormat["A7"] = PageSize.A7;
                _paperFormat["A6"] = PageSize.A6;
                _paperFormat["A5"] = PageSize.A5;
                _paperFormat["A4"] = PageSize.A4;
                _paperFormat["A4+"] = new Rectangle(595, 864);
                _paperFormat["A3"] = PageSize.A3;
                _paperFormat["A2"] = PageSize.A2;
                _paperFormat["A1"] = PageSize.A1;
                _paperFormat["A0"] = PageSize.A0;
                _paperFormat["B0"] = PageSize.B0;
                _paperFormat["B1"] = PageSize.B1;
                _paperFormat["B2"] = PageSize.B2;
                _paperFormat["B3"] = PageSize.B3;
                _paperFormat["B4"] = PageSize.B4;
                _paperFormat["B5"] = PageSize.B5;
                _paperFormat["LETTER"] = PageSize.Letter;
                _paperFormat["LEGAL"] = PageSize.Legal;
            }
        }

        /// <summary>
        /// The colour comes from the caption, footer, alternate-row or standard-row setting, in
        /// that order of precedence, and falls back to the style's Color. A caption uses its own
        /// family and size only when they are set, but it always takes its style, underline and
        /// weight, even when these are null. When everything is null, nothing is pushed and null is
        /// returned, so callers must call PopFont only for a non-null result.
        /// </summary>
        public Font PushFont(ValdazaStyleElement styleElm, bool isCaption, bool isFooter, bool isAlternate)
        {
            string fontName = styleElm.FontFamily;
            string fontSize = styleElm.FontSize;
            string fontColor = null;
            ValdazaFontWeightEnum? fontWeight = styleElm.FontWeight;
            ValdazaFontStyleEnum? fontStyle = styleElm.FontStyle;
            ValdazaTextDecorationEnum? fontUnderline = styleElm.FontUnderline;

            if (isCaption)
            {
                if (!String.IsNullOrEmpty(styleElm.CaptionFontFamily))
                {
                    fontName = styleElm.CaptionFontFamily;
                }

                if (!String.IsNullOrEmpty(styleElm.CaptionFontSize))
                {
                    fontSize = styleElm.CaptionFontSize;
                }

                fontStyle = styleElm.CaptionFontStyle;
                fontUnderline = styleElm.CaptionFontUnderline;
                fontWeight = styleElm.CaptionFontWeight;

                if (!String.IsNullOrEmpty(styleElm.CaptionColor))
                {
                    fontColor = styleElm.CaptionColor;
                }
            }
            else if (isFooter)
            {
                fontColor = styleElm.FooterColor;
            }
            else if (isAlternate)
            {
                fontColor = styleElm.AlternateRowColor;
            }
            else
            {
                fontColor = styleElm.StandardRowColor;
            }


            if (fontColor == null && styleElm.Color != null)
            {
                fontColor = styleElm.Color;
            }


            if (fontName == null && fontSize == null && fontColor == null && fontWeight == null && fontStyle == null && fontUnderline == null)
            {
                return null;
            }

            Color color = null;
            if (fontColor != null)
            {
                color = DeviceBaseElement.toColor(fontColor);
            }

            return PushFont(fontName, fontSize, color, fontWeight, fontStyle, fontUnderline);
        }

        public Font PushFont(string fontName)
        {
            return PushFont(fontName, null, null, null, null, null);
        }

        public Font PushFont(string fontName, string fontSize)
        {
            return PushFont(fontName, fontSize, null, null, null, null);
        }

        public Font PushFont(string fontName, string fontSize, Color fontColor)
        {
            return PushFont(fontName, fontSize, fontColor, null, null, null);
        }

        /// <summary>
        /// A null name falls back to Times Roman. Bold is set first, so that italic can check
        /// IsBold and produce bold-italic instead of dropping the bold. The new font is pushed and
        /// becomes CurrentFont.
        /// </summary>
        public Font PushFont(string fontName, string fontSize, Color fontColor, ValdazaFontWeightEnum? fontWeight, ValdazaFontStyleEnum? fontStyle, ValdazaTextDecorationEnum? fontUnderline)
        {
            Font localFont;
            if (fontName != null)
            {
                localFont = FontFactory.GetFont(fontName);
            }
            else
            {
                localFont = FontFactory.GetFont(FontFactory.TIMES_ROMAN);
            }

            if (fontSize != null)
            {
                localFont.Size = DeviceBaseElement.toSize(fontSize);
            }

            if (fontColor != null)
            {
                localFont.Color = fontColor;
            }

            if (fontWeight == ValdazaFontWeightEnum.Bold)
            {
                localFont.SetStyle(Font.BOLD);
            }

            if (fontStyle == ValdazaFontStyleEnum.Italic)
            {
                if (localFont.IsBold())
                {
                    localFont.SetStyle(Font.BOLDITALIC);
                }
                else
                {
                    localFont.SetStyle(Font.ITALIC);
                }
            }

            if (fontUnderline == ValdazaTextDecorationEnum.Underline)
            {
                localFont.SetStyle(Font.UNDERLINE);
            }


            PushFont(localFont);

            return localFont;
        }

        /// <summary>
        /// Each push must be matched by one PopFont for the stack to return to the font below.
        /// </summary>
        public void PushFont(Font font)
        {
            CurrentFont = font;
            _fontStack.Push(CurrentFont);
        }

        /// <summary>
        /// When the stack becomes empty, CurrentFont is null.
        /// </summary>
        public void PopFont()
        {
            _fontStack.Pop();
            if (_fontStack.Count > 0)
            {
                CurrentFont = (Font)_fontStack.Peek();
            }
            else
            {
                CurrentFont = null;
            }
        }

        /// <summary>
        /// Wraps the field in a one-column table locked at 100 points wide, so its width does not
        /// follow the page, and adds the table at the current position through AddChild.
        /// </summary>
        public void AddField(Valdaza.Kernel.Core.Render.RenderingContext ctx, PdfFormField field, ValdazaElement elm, string defaultValue, DeviceFormElement pdfFormElement)
        {
            PdfPTable table = new PdfPTable(1);
            table.TotalWidth = 100f;
            table.LockedWidth = true;

            AddField(ctx, field, elm, table, defaultValue, pdfFormElement);
            AddChild(table);
        }

        /// <summary>
        /// The cell draws nothing by itself. Its cell event calls DrawField with the cell's final
        /// position once iText lays it out, so the field lands wherever the cell ends up. The cell
        /// has no border and a minimum height of 20 points.
        /// </summary>
        internal static void AddField(Valdaza.Kernel.Core.Render.RenderingContext ctx, PdfFormField field, ValdazaElement elm, PdfPTable table, string defaultValue, DeviceFormElement pdfFormElement)
        {
            PdfPCell cell = new PdfPCell();
            cell.CellEvent = new FormFieldLayoutCB(ctx, field, elm, defaultValue, pdfFormElement);
            cell.Border = 0;
            cell.BorderWidth = 0;
            cell.MinimumHeight = Convert.ToSingle(20);

            table.AddCell(cell);
        }

        public PdfFormField GetRadioGroup(string name)
        {
            return (PdfFormField)_radioGroup[name];
        }

        /// <summary>
        /// Storing under a name already in use replaces the previous field, and EndForm adds only
        /// the field left under each name.
        /// </summary>
        public void SetRadioGroup(string name, PdfFormField formField)
        {
            _radioGroup[name] = formField;
        }

        /// <summary>
        /// Holds the field's drawing arguments until the cell is laid out, then hands them to the
        /// form element together with the cell's rectangle.
        /// </summary>
        private class FormFieldLayoutCB : IPdfPCellEvent
        {
            private readonly Valdaza.Kernel.Core.Render.RenderingContext _ctx;
            private readonly PdfFormField _field;
            private readonly string _defaultValue;
            private readonly DeviceFormElement _pdfFormElement;
            private readonly ValdazaElement _elm;

            public FormFieldLayoutCB(Valdaza.Kernel.Core.Render.RenderingContext ctx, PdfFormField field, ValdazaElement elm, string defaultValue, DeviceFormElement pdfFormElement)
            {
                _ctx = ctx;
                _field = field;
                _defaultValue = defaultValue;
                _pdfFormElement = pdfFormElement;
                _elm = elm;
            }

            public void CellLayout(PdfPCell cell, Rectangle position, PdfContentByte[] canvases)
            {
                _pdfFormElement.DrawField(_ctx, _field, _elm, position, _defaultValue);
            }
        }


        /// <summary>
        /// Writes "Page n / " starting at the midpoint between the margins, 20 points below the
        /// bottom margin, then places the shared template right after that text. The cast applies
        /// to the sum before integer division; with margins at 36 and 559, x is 595 / 2 = 297. The
        /// template is filled only at close, so every page shows the same final total.
        /// </summary>
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            if (ShowPageNumber)
            {
                var directContent = writer.DirectContent;
                directContent.SaveState();

                string text = "Page " + writer.PageNumber + " / ";
                float len = pageFont.GetWidthPoint(text, 12f);
                float bottom = document.Bottom - 20f;
                directContent.BeginText();
                directContent.SetFontAndSize(pageFont, 12f);
                int x = (int)(document.Left + document.Right) / 2;
                directContent.SetTextMatrix(x, bottom);
                directContent.ShowText(text);
                directContent.EndText();
                directContent.AddTemplate(pageTemplate, x + len, bottom);
                directContent.RestoreState();
            }
        }

        public override void OnStartPage(PdfWriter writer, Document document)
        {
        }

        /// <summary>
        /// Creates the template and font once for the whole document. The bounding box reaches 20
        /// points left of and below the origin, where OnCloseDocument draws the total. Helvetica in
        /// Cp1252 is a standard font and is not embedded.
        /// </summary>
        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            if (ShowPageNumber)
            {
                pageTemplate = writer.DirectContent.CreateTemplate(100, 100);
                pageTemplate.BoundingBox = new Rectangle(-20, -20, 100, 100);
                pageFont = BaseFont.CreateFont("Helvetica", "Cp1252", false);
            }
        }

        /// <summary>
        /// At close, the writer's page number is one past the last page written. For example, 3
        /// pages leave PageNumber at 4, so the template shows "3".
        /// </summary>
        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            if (ShowPageNumber)
            {
                pageTemplate.BeginText();
                pageTemplate.SetFontAndSize(pageFont, 12f);
                pageTemplate.SetTextMatrix(0, 0);
                pageTemplate.ShowText("" + (writer.PageNumber - 1));
                pageTemplate.EndText();
            }
        }

        /// <summary>
        /// Shared between the open, end-page and close handlers. Both are set only when
        /// ShowPageNumber is true at open time.
        /// </summary>
        public PdfTemplate pageTemplate;
        public BaseFont pageFont;

        /// <summary>
        /// Pushes the font of the "standard" style. Returns true only when a font was actually
        /// pushed, which tells the caller whether a PopFont is owed.
        /// </summary>
        public bool RenderStyleFont(ValdazaStyleContext.StyleTab styleTab)
        {
            bool result = false;

            if (styleTab != null)
            {
                ValdazaStyleElement style = null;
                style = styleTab.GetStyleDesc("standard").StyleElement;

                if (style != null)
                {
                    result = PushFont(style, false, false, false) != null;
                }
            }
            return result;
        }


        /// <summary>
        /// Holds the whole PDF until Flush; Reformat truncates it to restart.
        /// </summary>
        private readonly MemoryStream _mStream;
        private Document _document;
        private readonly Ubiquis.Kernel.Collections.UbiHashtable _radioGroup;
        private readonly Ubiquis.Kernel.Collections.UbiStack _fontStack;

        /// <summary>
        /// Always mirrors the top of _stackNode, or is null when that stack is empty; AddChild uses
        /// it to choose where content goes.
        /// </summary>
        private IElement _currentNode;
        private readonly Ubiquis.Kernel.Collections.UbiStack _stackNode;
        /// <summary>
        /// Each entry is a _level value saved by SaveContext.
        /// </summary>
        private readonly UbiStack _stackLevel;

        private StackMode _currentStackMode;
        private readonly UbiStack _stackMode;

        /// <summary>
        /// Counts the entries on _stackNode; Push and Pop keep the two in step.
        /// </summary>
        private int _level;
        private static UbiHashtable _paperFormat;
        private Rectangle _documentFormat;

        // Error Form

        public delegate void AddErrorDelegate(string target, string message);
        public delegate void SetGlobalErrorMessageDelegate(string message);
        /// <summary>
        /// Static, so every canvas in the process shares one error window.
        /// </summary>
        private static FormErrors _errorForm;

        private readonly Valdaza.Kernel.Core.Render.RenderingContext _ctx;


        /// <summary>
        /// Invoke re-enters this method on the external form's UI thread with the same two
        /// arguments.
        /// </summary>
        public void AddError(string target, string message)
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form.InvokeRequired)
            {
                form.Invoke(new AddErrorDelegate(AddError), new object[] { target, message });
                return;
            }

            ErrorForm.AddError(target, message);
        }

        public void SetGlobalErrorMessage(string message)
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form.InvokeRequired)
            {
                form.Invoke(new SetGlobalErrorMessageDelegate(SetGlobalErrorMessage), new object[] { message });
                return;
            }

            ErrorForm.SetGlobalErrorMessage(message);
        }

        /// <summary>
        /// Runs on the external form's UI thread, so the new window belongs to that thread like the
        /// other calls that marshal through Invoke.
        /// </summary>
        public void Create()
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(Create));
                return;
            }

            _errorForm = new FormErrors();
        }

        /// <summary>
        /// Clears the error window on the UI thread. BeginRendering calls it so that errors from an
        /// earlier run do not carry over.
        /// </summary>
        public void Reset()
        {
            Form form = ValdazaServer.Server.ExternalForm;

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(Reset));
                return;
            }

            ErrorForm.Reset();
        }

        /// <summary>
        /// Builds the window on first use, and again after it has been disposed, for example by
        /// closing it, so callers always get a live window.
        /// </summary>
        public FormErrors ErrorForm
        {
            get
            {
                if (_errorForm == null || _errorForm.IsDisposed)
                {
                    Create();
                }

                return _errorForm;
            }
        }
    }
}
