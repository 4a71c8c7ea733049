/*
 * Small drawing helpers built on System.Drawing. They map font names to installed families,
 * measure text, parse colors and save images with a fixed set of encoder settings. The font table
 * is built on first use and then made read-only. Lookups for names that are not in the table
 * return the name unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Collections;

namespace Valdaza.Kernel.Tools.Image {
    
    public sealed class ImageHelper
    {
        /// <summary>
        /// Stays null until the first GetFontMapping call builds it.
        /// </summary>
        static UbiHashtable _fontMapping;

        static void _initFontMapping()
        {
            _fontMapping = new UbiHashtable();
            {
                _fontMapping["TimesRoman"]    = "Times New Roman";
                _fontMapping["Helvetica"]     = "Helvetica";
                _fontMapping["Courier"]       = "Courier New";
                _fontMapping["Dialog"]        = "System";
                _fontMapping["DialogInput"]   = "System";
                _fontMapping["ZapfDingbats"]  = "ZapfDingbats";
            }
            _fontMapping.SetReadOnly();
        }

        public static string GetFontMapping(string fontName)
        {
            if (_fontMapping == null)
            {
                _initFontMapping();
            }

            var result = (string)_fontMapping[fontName];

            if (result == null)
            {
                result = fontName;
            }

            return result;
        }

        public class TextMetrics
        {
            public int Height;
            public int Ascent;
            public int Descent;
            public int Width;

            /// <summary>
            /// Splits the font height between ascent and descent in proportion to the family's cell
            /// metrics, using integer division. For example, height 20 with cell ascent 1800 and
            /// cell descent 200 gives Ascent 18 and Descent 2. A null text gives Width 0.
            /// </summary>
            public TextMetrics(Font font, string text)
            {
                Height = font.Height;
                var cascent  = font.FontFamily.GetCellAscent(font.Style);
                var cdescent = font.FontFamily.GetCellDescent(font.Style);
                Ascent  = Height * cascent / (cascent + cdescent);
                Descent = Height - Ascent;
                Width   = (text != null) ? _measureText(font, text) : 0;
            } 

            private static int _measureText(Font font, string text)
            {
                // A 1x1 bitmap only supplies a Graphics object to measure with; nothing is drawn
                // on it.
                using (var img = new Bitmap(1, 1)) // first, create a dummy bitmap just to get a graphics object
                {
                    using (var drawing = Graphics.FromImage(img))
                    {
                        // measure the string to see how big the image needs to be
                        var textSize = drawing.MeasureString(text, font);
                        // The float width is truncated, not rounded.
                        return (int)textSize.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Both branches parse with ColorConverter, which accepts "#RRGGBB" and named colors. An
        /// empty or null str fails inside the try and is handled like any bad value. Server side,
        /// outside design mode, failures are logged and give White; anywhere else they are rethrown
        /// as UbiException.
        /// </summary>
        public static Color GetColor(string str)
        {
            object o;
            Color c;


            try
            {
                if (str[0] == '#' && str.Length==7)
                {
                    var converter = new ColorConverter();
                    o = converter.ConvertFromString(str);
                    if (o is Color)
                        c = (Color)o;
                    else
                        throw new Exception("bad color format: " + str);
                }
                else
                {
                    var converter = new ColorConverter();
                    o = converter.ConvertFromString(str);
                    if (o is Color)
                        c = (Color)o;
                    else
                        throw new Exception("bad color format: " + str);
                }
            }
            catch(Exception e)
            {
                if (UbiCore.IsServerSide && !UbiCore.IsDesignMode)
                {
                    UbiLog.Debug("Invalid Color in GetColor : " + str);
                    c = Color.White;
                }
                else
                {
                    throw new UbiException(e, "Invalid Color in GetColor : " + str);
                }
            }

            return c;
        }

        /// <summary>
        /// Exact, case-sensitive match on the codec's MIME type. Returns null when no encoder
        /// matches.
        /// </summary>
        public static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
           ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
           for (int j = 0; j < encoders.Length; j++)
           {
              if (encoders[j].MimeType.Equals(mimeType))
                 return encoders[j];
           }
           return null;
        }

        /// <summary>
        /// The type is appended to "image/", so "jpeg" looks up "image/jpeg". Quality is 100 and
        /// color depth is 24.
        /// </summary>
        public static void SaveToFile(System.Drawing.Image image, string outputFile, string type)
        {
            EncoderParameter compression = new EncoderParameter(Encoder.Compression, 2L);

            EncoderParameter quality = new EncoderParameter(Encoder.Quality, 100L);
            EncoderParameter depth = new EncoderParameter(Encoder.ColorDepth, 24L);
            EncoderParameter[] parameters = new EncoderParameter[3];
            parameters[0] = quality;
            parameters[1] = depth;
            parameters[2] = compression;

            EncoderParameters eps = new EncoderParameters();
                        eps.Param = parameters;
            ImageCodecInfo info = ImageHelper.GetEncoderInfo("image/" + type);
            image.Save(outputFile, info, eps);
        }

    }

    /// <summary>
    /// Holds a width and height that cannot change after construction.
    /// </summary>
    public class ImageInfo
    {
        public ImageInfo(int width, int height)
        {
            Width  = width;
            Height = height;
        }
        public int Width { get; }
        public int Height { get; }
    }

}
