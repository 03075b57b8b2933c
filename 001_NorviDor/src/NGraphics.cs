/*
 * Reads layout XML files from a "layouts" folder beside the executable, edits the margin stored in
 * them, and draws text, boxes, lines and images onto a Graphics at positions taken from the
 * layout. loadLayout has to run first: it fills the point and shape lists that every Draw method
 * searches by key name. Each lookup builds an object holding only the key name and calls
 * List.IndexOf. If the name is not found, that bare object is drawn with as it is. Coordinates go
 * through XUnit.FromMillimeter, which returns its input unchanged, so layout numbers reach
 * Graphics as they are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using System.Windows.Forms;

using MelriMex;

using System.Data;

using NorviDor.Objs;

namespace NorviDor
{
    class NGraphics
    {
        /// <summary>
        /// Returns the points and appends the shapes to the caller's list; the list itself is not
        /// replaced. If the file is missing, it shows a dialog and returns an empty point list,
        /// leaving shapes untouched.
        /// </summary>
        public static List<PointObj> loadLayout(String _fname, ref List<ShapeObj> shapes)
        {
            List<PointObj> points = new List<PointObj>();
            List<GroupObj> groups = new List<GroupObj>();

            FileInfo f = new FileInfo(Application.ExecutablePath);
            String fname = String.Format( "{0}\\layouts\\{1}",
                 f.DirectoryName, _fname);
            if (!File.Exists(fname))
            {
                MessageBox.Show("Unable to load layout file\n" + fname +
                    "\nPlease check if the program is installed properly.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return points;
            }
            XmlLayout xl = new XmlLayout();
            xl.ReadXml(fname);

            DataTable tgroup = xl .Tables[ "groupElm" ];
            DataTable tpoint = xl .Tables[ "pointElm" ];
            DataTable tshape = xl .Tables[ "shapeElm" ];
            // Groups must be loaded before points and shapes, because their constructors resolve
            // their group from this list.
            foreach ( DataRow dgroup in tgroup.Rows ) {
                GroupObj group = new GroupObj(dgroup);
                groups.Add(group);
            }
            foreach ( DataRow dpoint in tpoint.Rows ) {
                PointObj po = new PointObj(dpoint, groups);
                points.Add(po);
            }
            foreach ( DataRow dshape in tshape.Rows ) {
                ShapeObj so = new ShapeObj(dshape, groups);
                shapes.Add(so);
            }

            return points;
        }

        /// <summary>
        /// Rewrites the layout file in place. The 'pharm' group's posx and posy become the margin's
        /// Left and Top, and the 'reverse' point moves with it. Returns false for a missing file,
        /// for zero or several 'pharm' rows, or for any exception; an exception's message goes to
        /// the console.
        /// </summary>
        public static bool SetMargin(String _fname, MarginObj margin)
        {
            try
            {
                FileInfo f = new FileInfo(Application.ExecutablePath);
                String fname = String.Format("{0}\\layouts\\{1}",
                     f.DirectoryName, _fname);
                if (!File.Exists(fname))
                {
                    MessageBox.Show("Unable to load layout file\n" + fname +
                        "\nPlease check if the program is installed properly.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                XmlLayout xl = new XmlLayout();
                xl.ReadXml(fname);
                DataTable mytable = xl.Tables["groupElm"];
                DataRow[] results = mytable.Select("group_name = 'pharm'");
                // Exactly one 'pharm' row is required. Both the empty case and the duplicate case
                // return before anything is written.
                if (results.Length == 0)
                {
                    MessageBox.Show("There is not groupElm entry in layout file. " + _fname,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (results.Length > 1)
                {
                    MessageBox.Show("There are more than one groupElm entry in layout file. " + _fname,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                results[0]["posx"] = margin.Left;
                results[0]["posy"] = margin.Top;
                // alignment mark
                mytable = xl.Tables["pointElm"];
                results = mytable.Select("point_name = 'reverse'");
                // Only the first 'reverse' row is moved, and a file without one is still saved. A
                // margin with Left 10 and Top 5 puts it at 160, 258.
                if (results.Length > 0)
                {
                    results[0]["posx"] = 150 + margin.Left;
                    results[0]["posy"] = 253 + margin.Top;
                }
                string path1 = fname;
                // IgnoreSchema writes the data rows without an inline schema.
                xl.WriteXml(path1, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the 'pharm' group position back as a margin. Every failure path returns mo, which
        /// starts at 0, 0.
        /// </summary>
        public static MarginObj GetMargin(String _fname)
        {
            MarginObj mo = new MarginObj(0,0);
            try
            {
                FileInfo f = new FileInfo(Application.ExecutablePath);
                String fname = String.Format("{0}\\layouts\\{1}",
                     f.DirectoryName, _fname);
                if ( ! File.Exists(fname) )
                {
                    MessageBox.Show("Unable to load layout file\n" + fname +
                        "\nPlease check if the program is installed properly.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return mo;
                }
                XmlLayout xl = new XmlLayout();
                xl.ReadXml(fname);
                DataTable mytable = xl.Tables["groupElm"];
                DataRow[] results = mytable.Select("group_name = 'pharm'");
                if (results.Length == 0)
                {
                    MessageBox.Show("There is not groupElm entry in layout file. " + _fname,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return mo;
                }
                if (results.Length > 1)
                {
                    MessageBox.Show("There are more than one groupElm entry in layout file. " + _fname,
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return mo;
                }
                // Top is set before posx is parsed. If posx fails to parse, the catch returns a
                // margin with Top filled and Left still 0.
                mo.Top = decimal.Parse(results[0]["posy"].ToString());
                mo.Left = decimal.Parse(results[0]["posx"].ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return mo;
            }
            return mo;
        }

        public static int PosX(double distanceInMM)
        {
            // Convert.ToInt32 rounds half to even. For example, 10 mm gives 29.4, which becomes
            // 29.
            return Convert.ToInt32(distanceInMM*2.94);
        }

        public static int PosY(double distanceInMM)
        {
            // For example, 10 mm gives 25.
            return Convert.ToInt32(distanceInMM*2.50);
        }

        /// <summary>
        /// Draws text in the slot of a named point, pushed down by hy. The font comes only from
        /// exact FontSize codes and has no underline forms. A non-null _font replaces whatever the
        /// code picked.
        /// </summary>
        public static void DrawStringY(Graphics cb, List<PointObj> points, String keyname,
            String text, int i, int j, float hy, Font _font = null)
        {
            PointObj po = new PointObj(keyname);
            int index = points.IndexOf(po);
            if (index >= 0)
            {
                po = points[index];
            }
            float x = XUnit.FromMillimeter(po.Posx);
            float y = XUnit.FromMillimeter(po.Posy);
            // FontSmall is kept when the code matches none of the branches below.
            Font font = Consts.FontSmall;
            if (po.FontSize.Equals("S"))
            {
                font = Consts.FontSmall;
            }
            else if (po.FontSize.Equals("SB"))
            {
                font = Consts.FontSmallBold;
            }
            else if (po.FontSize.Equals("M"))
            {
                font = Consts.FontMedium;
            }
            else if (po.FontSize.Equals("MB"))
            {
                font = Consts.FontMediumBold;
            }
            else if (po.FontSize.Equals("L"))
            {
                font = Consts.FontLarge;
            }
            else if (po.FontSize.Equals("LB"))
            {
                font = Consts.FontLargeBold;
            }
            else if (po.FontSize.Equals("F"))
            {
                font = Consts.FontFine;
            }
            else if (po.FontSize.Equals("FB"))
            {
                font = Consts.FontFineBold;
            }
            else if (po.FontSize.Equals("F5"))
            {
                font = Consts.FontSize5;
            }
            else if (po.FontSize.Equals("F5B"))
            {
                font = Consts.FontSize5Bold;
            }
            else if (po.FontSize.Equals("F6"))
            {
                font = Consts.FontSize6;
            }
            else if (po.FontSize.Equals("F6B"))
            {
                font = Consts.FontSize6Bold;
            }

            if ( _font != null )
                font = _font;

            // A Length of 0 or less means no truncation.
            if (po.Length > 0)
            {
                if (text.Length > po.Length)
                {
                    text = text.Substring(0, po.Length);
                }
            }

            // Colour must match one of these lowercase names exactly; anything else draws in
            // black.
            Brush brush = Brushes.Black;
            if (po.Colour == "white")
            {
                brush = Brushes.White;
            }
            if (po.Colour == "blue")
            {
                brush = Brushes.Blue;
            }
            if (po.Colour == "red")
            {
                brush = Brushes.Red;
            }
            if (po.Colour == "orange")
            {
                brush = Brushes.Orange;
            }
            if (po.Colour == "pink")
            {
                brush = Brushes.Pink;
            }
            if ( po.Colour == "yellow") {
                brush = Brushes.Yellow;
            }
            
            // i and j count repeated slots. For example, Posx 20, Gapx 5 and i = 2 give x = 30;
            // Posy 40, Gapy 6, j = 1 and hy 3 give y = 49.
            cb.DrawString(text, 
                font,
                brush,
                x + i * XUnit.FromMillimeter(po.Gapx), 
                y + j * XUnit.FromMillimeter(po.Gapy) +
                XUnit.FromMillimeter(hy));
        }

        /// <summary>
        /// Draws text in the named point's slot, shifted i gaps across and j gaps down. The point's
        /// FontSize picks the font, and its Colour picks the brush.
        /// </summary>
        public static void DrawString(Graphics cb, List<PointObj> points, String keyname,
            String text, int i, int j )
        {
            PointObj po = new PointObj(keyname);
            int index = points.IndexOf(po);
            if (index >= 0)
            {
                po = points[index];
            }
            float x = XUnit.FromMillimeter(po.Posx);
            float y = XUnit.FromMillimeter(po.Posy);
            Font font = Consts.FontSmall;
            if (po.FontSize.Equals("S"))
            {
                font = Consts.FontSmall;
            }
            else if (po.FontSize.Equals("SB"))
            {
                font = Consts.FontSmallBold;
            }
            else if (po.FontSize.Equals("M"))
            {
                font = Consts.FontMedium;
            }
            else if (po.FontSize.Equals("MB"))
            {
                font = Consts.FontMediumBold;
            }
            else if (po.FontSize.Equals("L"))
            {
                font = Consts.FontLarge;
            }
            else if (po.FontSize.Equals("LB"))
            {
                font = Consts.FontLargeBold;
            }
            else if (po.FontSize.Equals("F"))
            {
                font = Consts.FontFine;
            }
            else if (po.FontSize.Equals("FB"))
            {
                font = Consts.FontFineBold;
            }
            else if (po.FontSize.Equals("F5"))
            {
                font = Consts.FontSize5;
            }
            else if (po.FontSize.Equals("F5B"))
            {
                font = Consts.FontSize5Bold;
            }
            else if (po.FontSize.Equals("F6"))
            {
                font = Consts.FontSize6;
            }
            else if (po.FontSize.Equals("F6B"))
            {
                font = Consts.FontSize6Bold;
            }

            // This second pass overrides the exact-code choice above for any code starting with S,
            // M or L. Containing B makes it bold, and ending in '_' picks the underline font,
            // which wins over B. For M and L the underline font is the bold-underline one. So
            // "SB_" gives FontSmallUnderline and "M_" gives FontMediumBoldUnderline. Codes
            // starting with F keep the first-pass font.
            if ( po.FontSize.StartsWith( "S" ) ) {
                font = Consts.FontSmall;
                if ( po.FontSize.IndexOf( "B") >= 0 ) {
                    font = Consts.FontSmallBold;
                }
                if ( po.FontSize.EndsWith("_") ) {
                    font = Consts.FontSmallUnderline;
                }
            }

            if ( po.FontSize.StartsWith( "M" ) ) {
                font = Consts.FontMedium;
                if ( po.FontSize.IndexOf( "B") >= 0 ) {
                    font = Consts.FontMediumBold;
                }
                if ( po.FontSize.EndsWith("_") ) {
                    font = Consts.FontMediumBoldUnderline;
                }
            }

            if ( po.FontSize.StartsWith( "L" ) ) {
                font = Consts.FontLarge;
                if ( po.FontSize.IndexOf( "B") >= 0 ) {
                    font = Consts.FontLargeBold;
                }
                if ( po.FontSize.EndsWith("_") ) {
                    font = Consts.FontLargeBoldUnderline;
                }
            }
            Brush brush = Brushes.Black;
            if (po.Colour == "white")
            {
                brush = Brushes.White;
            }
            if (po.Colour == "blue")
            {
                brush = Brushes.Blue;
            }
            if (po.Colour == "red")
            {
                brush = Brushes.Red;
            }
            if (po.Colour == "orange")
            {
                brush = Brushes.Orange;
            }
            if (po.Colour == "pink")
            {
                brush = Brushes.Pink;
            }
            if ( po.Colour == "yellow") {
                brush = Brushes.Yellow;
            }
            // The text goes through Utils.ToZ before its Length is read.
            text = Utils.ToZ ( text );
            if ( po.Length > 0 && text.Length > po.Length ) {
                // drug_name text is never cut, so long drug names can run past the point's Length.
                if ( keyname != "drug_name" )
                    text = text.Substring(0, po.Length);
            }

            cb.DrawString(text, 
                font,
                brush,
                x + i * XUnit.FromMillimeter(po.Gapx), 
                y + j * XUnit.FromMillimeter(po.Gapy));
        }

        /// <summary>
        /// Uses the caller's font and brush and ignores the point's FontSize and Colour. It still
        /// truncates to Length and applies the i and j gaps.
        /// </summary>
        public static void DrawString(Graphics cb, List<PointObj> points, String keyname,
            String text, int i, int j, Font font, Brush brush)
        {
            PointObj point = new PointObj(keyname);
            int index = points.IndexOf(point);
            if (index >= 0)
            {
                point = points[index];
            }
            float x = XUnit.FromMillimeter(point.Posx);
            float y = XUnit.FromMillimeter(point.Posy);
            text = Utils.ToZ (text );
            if ( point.Length > 0 && text.Length > point.Length ) {
                text = text.Substring(0, point.Length);
            }

            cb.DrawString(text, 
                font,
                brush,
                x + i * XUnit.FromMillimeter(point.Gapx), 
                y + j * XUnit.FromMillimeter(point.Gapy));
        }

        public static void DrawString(Graphics cb, List<PointObj> points, String keyname,
            String text)
        {
            // Draws in the first slot, with no gap offset.
            DrawString(cb, points, keyname, text, 0, 0);
        }

        public static void DrawString(Graphics cb, List<PointObj> points, String keyname,
            String text, int i)
        {
            // Draws in column i of the first row.
            DrawString(cb, points, keyname, text, i, 0);
        }




        /// <summary>
        /// Draws text rotated about the slot position. The point's Length serves both as the
        /// rotation angle in degrees and as the truncation limit, so a Length of 90 turns the text
        /// 90 degrees and cuts it to 90 characters.
        /// </summary>
        public static void DrawVerticalString(Graphics cb, List<PointObj> points, String keyname,
            String text, int i, int j)
        {
            text = Utils.ToZ(text);
            PointObj po = new PointObj(keyname);
            int index = points.IndexOf(po);
            if (index >= 0)
            {
                po = points[index];
            }
            float x = XUnit.FromMillimeter(po.Posx);
            float y = XUnit.FromMillimeter(po.Posy);
            Font font = Consts.FontSmall;
            if (po.FontSize.StartsWith("S"))
            {
                font = Consts.FontSmall;
            }
            else if (po.FontSize.Equals("SB"))
            {
                font = Consts.FontSmallBold;
            }
            else if (po.FontSize.Equals("M"))
            {
                font = Consts.FontMedium;
            }
            else if (po.FontSize.Equals("MB"))
            {
                font = Consts.FontMediumBold;
            }
            else if (po.FontSize.Equals("L"))
            {
                font = Consts.FontLarge;
            }
            else if (po.FontSize.Equals("LB"))
            {
                font = Consts.FontLargeBold;
            }
            else if (po.FontSize.Equals("F"))
            {
                font = Consts.FontFine;
            }
            else if (po.FontSize.Equals("FB"))
            {
                font = Consts.FontFineBold;
            }
            else if (po.FontSize.Equals("F5"))
            {
                font = Consts.FontSize5;
            }
            else if (po.FontSize.Equals("F5B"))
            {
                font = Consts.FontSize5Bold;
            }
            else if (po.FontSize.Equals("F6"))
            {
                font = Consts.FontSize6;
            }
            else if (po.FontSize.Equals("F6B"))
            {
                font = Consts.FontSize6Bold;
            }

            // Only the S and M prefixes are re-decided here. L codes keep the first-pass font and
            // have no underline form in this method.
            if ( po.FontSize.StartsWith( "S" ) ) {
                font = Consts.FontSmall;
                if ( po.FontSize.IndexOf( "B") >= 0 ) {
                    font = Consts.FontSmallBold;
                }
                if ( po.FontSize.EndsWith("_") ) {
                    font = Consts.FontSmallUnderline;
                }
            }

            if ( po.FontSize.StartsWith( "M" ) ) {
                font = Consts.FontMedium;
                if ( po.FontSize.IndexOf( "B") >= 0 ) {
                    font = Consts.FontMediumBold;
                }
                if ( po.FontSize.EndsWith("_") ) {
                    font = Consts.FontMediumBoldUnderline;
                }
            }

            Brush brush = Brushes.Black;
            if (po.Colour == "white")
            {
                brush = Brushes.White;
            }
            if (po.Colour == "blue")
            {
                brush = Brushes.Blue;
            }
            if (po.Colour == "red")
            {
                brush = Brushes.Red;
            }
            if (po.Colour == "orange")
            {
                brush = Brushes.Orange;
            }
            if (po.Colour == "pink")
            {
                brush = Brushes.Pink;
            }
            if ( po.Colour == "yellow") {
                brush = Brushes.Yellow;
            }

            StringFormat strFormat = new StringFormat();
            strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            // Save and Restore keep the translation and rotation from affecting later drawing on
            // the same Graphics.
            GraphicsState state = cb.Save();
            // The translation is prepended, so the slot position is measured in the current
            // coordinate space. The rotation that follows turns the text about that point, and the
            // text is drawn at 0, 0 in the turned space.
            cb.TranslateTransform(x + i * XUnit.FromMillimeter(po.Gapx), y + j * XUnit.FromMillimeter(po.Gapy),
                System.Drawing.Drawing2D.MatrixOrder.Prepend);
            cb.RotateTransform(po.Length);

            // cut the overflowed string
            if (po.Length > 0)
            {
                if ( text.Length > po.Length ) {
                    text = text.Substring(0, po.Length);
                }
            }
            
            cb.DrawString(text, 
                font,
                brush,
                0, 0);

            cb.Restore(state);
        }

        /// <summary>
        /// Draws at any position and angle in bold small black, with no layout lookup.
        /// </summary>
        public static void DrawVerticalString(Graphics cb, String text, 
            float x, float y, float angle)
        {
            text = Utils.ToZ(text);
            Font font = Consts.FontSmallBold;

            Brush brush = Brushes.Black;
            StringFormat strFormat = new StringFormat();
            strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            GraphicsState state = cb.Save();
            cb.TranslateTransform(x,y,
                System.Drawing.Drawing2D.MatrixOrder.Prepend);
            cb.RotateTransform(angle);
            cb.DrawString(text, 
                font,
                brush,
                0, 0);

            cb.Restore(state);
        }

        /// <summary>
        /// Same as above, but the caller chooses the brush and font.
        /// </summary>
        public static void DrawVerticalString(Graphics cb, String text, 
            float x, float y, float angle, Brush brush, Font font)
        {
            text = Utils.ToZ(text);

            StringFormat strFormat = new StringFormat();
            strFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            GraphicsState state = cb.Save();
            cb.TranslateTransform(x,y,
                System.Drawing.Drawing2D.MatrixOrder.Prepend);
            cb.RotateTransform(angle);
            cb.DrawString(text, 
                font,
                brush,
                0, 0);

            cb.Restore(state);
        }

        public static void DrawBox(Graphics cb, List<ShapeObj> shapes, String keyname)
        {
            DrawBox(cb, shapes, keyname, 0, 0);
        }
	        
        /// <summary>
        /// gapx and gapy are added after conversion, so they are in Graphics units. X and Y include
        /// the shape's group offset. A name that is not found gives a zero-size rectangle at the
        /// gap position, since a name-only ShapeObj has all zeros.
        /// </summary>
        public static void DrawBox(Graphics cb, List<ShapeObj> shapes, String keyname,
			float gapx, float gapy)
        {
            ShapeObj so = new ShapeObj(keyname);
            int index = shapes.IndexOf(so);
            if (index >= 0)
            {
                so = shapes[index];
            }
            float x = XUnit.FromMillimeter(so.X) + gapx;
            float y = XUnit.FromMillimeter(so.Y) + gapy;
            cb.DrawRectangle(Pens.Black, x, y, 
                XUnit.FromMillimeter(so.Width),
                XUnit.FromMillimeter(so.Height));
        }

        public static void DrawLine(Graphics cb, List<ShapeObj> shapes, String keyname)
        {
            DrawLine(cb, shapes, keyname, 0, 0);
        }
	        
        /// <summary>
        /// Width and Height act as the line's dx and dy: it runs from (x, y) to (x + Width, y +
        /// Height). A Height of 0 gives a horizontal line.
        /// </summary>
        public static void DrawLine(Graphics cb, List<ShapeObj> shapes, String keyname,
			float gapx, float gapy)
        {
            ShapeObj so = new ShapeObj(keyname);
            int index = shapes.IndexOf(so);
            if (index >= 0)
            {
                so = shapes[index];
            }
            float x = XUnit.FromMillimeter(so.X) + gapx;
            float y = XUnit.FromMillimeter(so.Y) + gapy;
            float x2 = x + XUnit.FromMillimeter(so.Width);
            float y2 = y + XUnit.FromMillimeter(so.Height);
            cb.DrawLine(Pens.Black, x, y, 
                x2, y2);
        }

        /// <summary>
        /// The file image is stretched to the shape's box. A missing file returns silently, and any
        /// load or draw exception is swallowed.
        /// </summary>
        public static void DrawImage(Graphics cb, List<ShapeObj> shapes, String fname,
            String keyname)
        {
            if (!File.Exists(fname))
            {
                return;
            }
            try
            {
                Image img = Image.FromFile(fname);
                ShapeObj so = new ShapeObj(keyname);
                int index = shapes.IndexOf(so);
                if (index >= 0)
                {
                    so = shapes[index];
                }
                float x = XUnit.FromMillimeter(so.X);
                float y = XUnit.FromMillimeter(so.Y);
                cb.DrawImage(img, x, y, 
                    XUnit.FromMillimeter(so.Width),
                    XUnit.FromMillimeter(so.Height));
            }
            catch { }
        }
	        
        /// <summary>
        /// Fits the image inside the shape box with its aspect ratio kept, scaling by the longer
        /// image side. For example, a 300×200 image in a 60×50 box gives scale 300/60 = 5, so it is
        /// drawn at 60×40. i and j are offsets in Graphics units.
        /// </summary>
        public static void DrawImage(Graphics cb, byte[] data, List<ShapeObj> shapes, String keyname,
			int i, int j)
        {
            if (data == null)
            {
                return;
            }
            try
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(data, 0, data.Length);
                ms.Position = 0;
                Image img = Image.FromStream(ms);
                ShapeObj so = new ShapeObj(keyname);
                int index = shapes.IndexOf(so);
                if (index >= 0)
                {
                    so = shapes[index];
                }
                float scale = ((float) img.Height) / so.Height;
                // Square or taller images are fitted by height.
                if ( img.Width > img.Height ) {
                    scale = ((float) img.Width) / so.Width;
                }
                float x = XUnit.FromMillimeter(so.X) + i;
                float y = XUnit.FromMillimeter(so.Y) + j;
                cb.DrawImage(img, x, y, 
                    XUnit.FromMillimeter(((float)img.Width) / scale),
                    XUnit.FromMillimeter(((float)img.Height) / scale));
            }
            catch { }
        }

        /// <summary>
        /// Same aspect-preserving fit as above, into a width and height the caller gives at x, y,
        /// with no shape lookup.
        /// </summary>
        public static void DrawImage(Graphics cb, byte[] data, float x, float y, int width, int height)
        {
            if (data == null)
            {
                return;
            }
            try
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(data, 0, data.Length);
                ms.Position = 0;
                Image img = Image.FromStream(ms);
                float scale = ((float) img.Height) / height;
                if ( img.Width > img.Height ) {
                    scale = ((float) img.Width) / width;
                }

                cb.DrawImage(img, x, y, 
                    XUnit.FromMillimeter(((float)img.Width) / scale),
                    XUnit.FromMillimeter(((float)img.Height) / scale));
            }
            catch { }
        }
        
        /// <summary>
        /// Returns the loaded point with this name, or a bare name-only PointObj if none is loaded.
        /// </summary>
        public static PointObj GetPoint(String keyname, List<PointObj> points)
        {
            PointObj po = new PointObj(keyname);
            int index = points.IndexOf(po);
            if (index >= 0)
            {
                po = points[index];
            }
            return po;
        }

    }
}
