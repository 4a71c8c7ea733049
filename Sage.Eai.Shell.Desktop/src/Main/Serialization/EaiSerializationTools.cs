/*
 * Saves and restores user interface settings as XML files: the group bar configuration, a tree
 * view's node hierarchy, and GridEX grid settings (appearance, grouping, sorting, visible columns
 * with widths, and format conditions). It also copies settings from one grid to another. To save a
 * grid, SerializeGrid fills a new EaiGridConfig through UpdateGridConfig, which uses
 * UpdateGridStyle, _saveVisibleColumns and _saveConditons. SaveGridConfig then wraps that config
 * in EaiSerializedConfig and writes it. DeserializeGrid reverses this through
 * LoadGridConfig(string) and LoadGridConfig(grid, config), which apply the style and then the
 * per-table settings. Group bar and grid files live under the user folder and tree view files
 * under the common folder; the reading and writing methods log exceptions through UbiLog rather
 * than rethrowing them.
 */
namespace Eai.Shell.Desktop.Main.Serialization
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using Janus.Windows.GridEX;
    using Ubiquis.Kernel.Core;
    using Eai.Shell.Bizlog.Main;
    using SortOrder = Janus.Windows.GridEX.SortOrder;

    /// <summary>
    /// Produces serialized file that will contains a complete 
    /// representation of datas included into a grid.
    /// </summary>
    public static class EaiSerializationTools
    {
        // Group bar serialization file name.
        private const string GROUPBAR_FILENAME = "GroupBar.xml";

        /// <summary>
        /// Directory containing user configuration files.
        /// </summary>
        public static string UserConfigDirectory
        {
            // On every read, combines the application user folder with "Configuration" and creates
            // that directory if it is absent, so callers can write into the returned path without
            // checking it first.
            get
            {
                string sUserConfigDirectory = Path.Combine(UbiApplicationData.UserFolder, "Configuration");
                if (!Directory.Exists(sUserConfigDirectory))
                {
                    Directory.CreateDirectory(sUserConfigDirectory);
                }

                return sUserConfigDirectory;
            }
        }

        /// <summary>
        /// Directory containing common configuration files
        /// </summary>
        public static string CommonConfigDirectory
        {
            get
            {
                // Same pattern as UserConfigDirectory, but based on EaiPreferences.CommonFolder;
                // the tree view methods below build this same path themselves instead of reading
                // the property.
                string sCommonConfigDirectory = Path.Combine(EaiPreferences.CommonFolder, "Configuration");
                
                if (!Directory.Exists(sCommonConfigDirectory))
                {
                    Directory.CreateDirectory(sCommonConfigDirectory);
                }

                return sCommonConfigDirectory;
            }
        }

        /// <summary>
        /// Directory containing images of group bar.
        /// </summary>
        public static string ImageDirectory
        {
            get
            {
                // Images is a subfolder of the user Configuration folder.
                // Directory.CreateDirectory also creates any missing parent directories, so one
                // call covers both levels.
                string sImageDirectory = Path.Combine(UbiApplicationData.UserFolder, "Configuration");
                sImageDirectory = Path.Combine(sImageDirectory, "Images");
                if (!Directory.Exists(sImageDirectory))
                {
                    Directory.CreateDirectory(sImageDirectory);
                }

                return sImageDirectory;
            }
        }

        /// <summary>
        /// Deserialize the configuration of the group bar .
        /// </summary>
        /// <returns>A EaiGroupBarConfig object if deserialization is successfull, otherwise null.</returns>
        public static EaiGroupBarConfig DeserializeGroupBar()
        {
            // The file holds an EaiSerializedConfig root, the same wrapper type SerializeGroupBar
            // writes, and only its GroupBarConfig part is returned.
            string sCfgPath = Path.Combine(UserConfigDirectory, GROUPBAR_FILENAME);

            // Check file existence.
            EaiGroupBarConfig deserializedObject = null;
            // A missing file is not an error: null is returned without logging anything.
            if (!File.Exists(sCfgPath))
            {
                return deserializedObject;
            }

            try
            {
                using (FileStream stream = new FileStream(sCfgPath, FileMode.Open))
                {
                    using (XmlTextReader textReader = new XmlTextReader(stream))
                    {
                        // With Prohibit, a DOCTYPE in the file makes the reader throw. That
                        // exception lands in the catch below like any other parse error.
                        textReader.DtdProcessing = DtdProcessing.Prohibit;
                        XmlSerializer objSerializer = new XmlSerializer(typeof(EaiSerializedConfig));
                        // If the file parses but has no group bar element, this yields null
                        // without raising an error.
                        deserializedObject = ((EaiSerializedConfig)objSerializer.Deserialize(textReader)).GroupBarConfig;
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the config file and every file in the image directory are
                // deleted, so the next call finds no file and returns null quietly. An exception
                // thrown by the deletion itself propagates out of this method.
                UbiLog.Exception(ex);

                // Error during deserialization, deleting file and images of group bar if any.
                DeleteSerializedGroupBar();
            }

            return deserializedObject;
        }

        /// <summary>
        /// Deserialize a EaiTreeNode.
        /// </summary>
        /// <param name="etnHead">EaiTreeNode to deserialize.</param>
        /// <param name="tnHead">TreeNode.</param>
        public static void DeserializeTreeNode(EaiTreeNodeConfig etnHead, TreeNode tnHead, int indexImage)
        {
            // Depth-first copy of the config hierarchy: each child's Name becomes a new TreeNode
            // under tnHead, and recursion stops at nodes whose ListNode is empty. Every descendant
            // gets the same image index, whatever its depth.
            foreach (EaiTreeNodeConfig etn in etnHead.ListNode)
            {
                TreeNode tn = new TreeNode(etn.Name);
                tn.ImageIndex = indexImage;
                tn.SelectedImageIndex = indexImage;
                // The node is attached to its parent before its own children are built, so each
                // recursive call adds into a node that is already in the tree.
                tnHead.Nodes.Add(tn);
                DeserializeTreeNode(etn, tn, indexImage);
            }
        }

        /// <summary>
        /// Deserializes a TreeView.
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="serializationName"></param>
        public static void DeserializeTreeView(TreeView tv, string serializationName, string defaultName, int indexe, int indexeImageRacine, int indexeImageElement)
        {
            if (tv == null)
            {
                return;
            }

            // Reads from the common Configuration folder, matching where SerializeTreeView writes.
            // This method does not create the folder; a missing file just takes the branch below.
            string sCfgPath = Path.Combine(Path.Combine(EaiPreferences.CommonFolder, "Configuration"), serializationName + ".xml");

            // Check file existence.
            if (!File.Exists(sCfgPath))
            {
                // indexe works as a guard: a root is added only while the tree has fewer than
                // indexe nodes. For example, with indexe 1 an empty tree gets a root, but a second
                // call adds nothing, so repeated calls do not duplicate roots.
                if (tv.Nodes.Count < indexe)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = defaultName;
                    tn.ImageIndex = indexeImageRacine;
                    tn.SelectedImageIndex = indexeImageRacine;
                    tv.Nodes.Add(tn);
                }
                return;
            }

            try
            {
                EaiTreeViewConfig deserializedObject = null;
                using (FileStream stream = new FileStream(sCfgPath, FileMode.Open))
                {
                    using (XmlTextReader textReader = new XmlTextReader(stream))
                    {
                        textReader.DtdProcessing = DtdProcessing.Prohibit;
                        XmlSerializer objSerializer = new XmlSerializer(typeof(EaiTreeViewConfig));
                        deserializedObject = (EaiTreeViewConfig)objSerializer.Deserialize(textReader);
                    }
                }

                // The same guard is applied after reading. If reading fails before this point, the
                // catch is reached and no root is added at all.
                if (tv.Nodes.Count < indexe)
                {
                    TreeNode tn = new TreeNode();
                    // The saved hierarchy is used only when its stored root name equals
                    // defaultName. Otherwise a bare root named defaultName is added, using the
                    // element image rather than the root image, and the saved children are
                    // ignored.
                    if (deserializedObject.Node.Name == defaultName)
                    {
                        tn.Text = deserializedObject.Node.Name;
                        tn.ImageIndex = indexeImageRacine;
                        tn.SelectedImageIndex = indexeImageRacine;
                        tv.Nodes.Add(tn);
                        DeserializeTreeNode(deserializedObject.Node, tn, indexeImageElement);
                    }
                    else
                    {
                        tn.Text = defaultName;
                        tn.ImageIndex = indexeImageElement;
                        tn.SelectedImageIndex = indexeImageElement;
                        tv.Nodes.Add(tn);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged at debug level, whereas the other methods use
                // UbiLog.Exception.
                UbiLog.Debug(ex);
            }
        }

        /// <summary>
        /// Saves the grid layout datas.
        /// </summary>
        /// <param name="grid"></param>
        public static void SaveGridLayout(GridEX grid)
        {
            try
            {
                // Stores GridEX's own design-time layout string, not an EaiGridConfig, in
                // GridLayout_<grid name>.xml. No method in this class reads this file back, and
                // the folder is not created here; any resulting exception is only logged.
                string fileName = Path.Combine(Path.Combine(UbiApplicationData.UserFolder, "Configuration"), "GridLayout_" + grid.Name + ".xml");
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.CloseOutput = true;
                // ISO-8859-1 is taken from UbiCore, and the XML declaration is kept so that
                // readers can see the encoding.
                settings.Encoding = UbiCore.EncodingIso88591;
                settings.Indent = true;
                settings.OmitXmlDeclaration = false;
                XmlWriter writer = XmlWriter.Create(fileName, settings);
                XmlDocument document = new XmlDocument();
                grid.DesignTimeLayout.Update();
                // The layout string is parsed as XML before being rewritten with the settings
                // above. A string that is not well-formed XML throws, and the catch only logs it.
                document.LoadXml(grid.DesignTimeLayout.LayoutString);
                document.WriteTo(writer);
                writer.Close();
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
        }

        /// <summary>
        /// Load a grid with a grid config 
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridConfig"></param>
        public static void LoadGridConfig(GridEX grid, EaiGridConfig gridConfig)
        {
            // Convenience overload that always applies the grid-wide style as well as the table
            // settings.
            LoadGridConfig(grid, gridConfig, true);
        }

        /// <summary>
        /// Applies the grid-wide appearance stored in gridConfig; it is the reverse of
        /// UpdateGridStyle, field by field. Table-level settings such as columns, groups and
        /// sorting are not touched here.
        /// </summary>
        public static void LoadGridStyle(GridEX grid, EaiGridConfig gridConfig)
        {
            // RowHeaders is stored as a bool. _convert maps it back to InheritableBoolean True or
            // False only, so Default is never restored.
            grid.RowHeaders = _convert(gridConfig.RowHeaders);
            grid.FilterMode = gridConfig.FilterMode;
            grid.GroupByBoxVisible = gridConfig.GroupByBoxVisible;
            grid.AlternatingColors = gridConfig.AlternatingColors;
            grid.RecordNavigator = gridConfig.RecordNavigator;
            grid.View = gridConfig.View;
            grid.BorderStyle = gridConfig.BorderStyle;
            grid.HeaderFormatStyle.Appearance = gridConfig.HeaderFormatStyle;
            grid.ControlStyle.ButtonAppearance = gridConfig.ButtonApparent;
            grid.GridLines = gridConfig.GridLines;
            grid.GridLineStyle = gridConfig.GridLineStyle;
            // The string comes from Font.Style.ToString() in UpdateGridStyle, for example "Bold,
            // Italic". The substring tests below turn that into Bold | Italic, and a null string
            // keeps Regular.
            string _sFontStyle = gridConfig.FontStyle;
            FontStyle _fontStyle = FontStyle.Regular;
            if (_sFontStyle != null)
            {
                _fontStyle = FontStyle.Regular;
                if (_sFontStyle.Contains("Bold"))
                {
                    _fontStyle = _fontStyle | FontStyle.Bold;
                }
                if (_sFontStyle.Contains("Italic"))
                {
                    _fontStyle = _fontStyle | FontStyle.Italic;
                }
                if (_sFontStyle.Contains("Regular"))
                {
                    // Regular is the zero flag, so OR-ing it leaves the value unchanged; "Regular"
                    // alone therefore yields a plain style.
                    _fontStyle = _fontStyle | FontStyle.Regular;
                }
                if (_sFontStyle.Contains("Strikeout"))
                {
                    _fontStyle = _fontStyle | FontStyle.Strikeout;
                }
                if (_sFontStyle.Contains("Underline"))
                {
                    _fontStyle = _fontStyle | FontStyle.Underline;
                }
            }
            // The family name, size and combined style must all be present in the config. For
            // example, "Tahoma", 8.25 and "Bold" give an 8.25-point bold Tahoma font.
            Font _gridFont = new Font(gridConfig.FontFamily, gridConfig.FontSize, _fontStyle);
            grid.Font = _gridFont;
            grid.FilterRowFormatStyle.Appearance = gridConfig.FilterRowFormatStyle_Appearance;
            grid.RowFormatStyle.Appearance = gridConfig.RowFormatStyle_Appearance;
        }

        public static void LoadGridConfig(GridEX grid, EaiGridConfig gridConfig, bool bUpdateStyle)
        {
            // Layout is suspended while tables are rewritten. ResumeLayout sits after the catch,
            // so the grid lays out again even if a step threw and left the tables partly updated.
            grid.SuspendLayout();
            try
            {
                if (bUpdateStyle)
                {
                    LoadGridStyle(grid, gridConfig);
                }

                // configuration des tables.
                foreach (EaiTableConfig table in gridConfig.Tables)
                {
                    // Tables are matched by Key with a linear search. Config entries whose key is
                    // not among the grid's tables are skipped without notice.
                    GridEXTable gt = null;

                    for (int j = 0; j < grid.Tables.Count; j++)
                    {
                        if (grid.Tables[j].Key == table.Key)
                        {
                            gt = grid.Tables[j];
                            break;
                        }
                    }

                    if (gt != null)
                    {
                        // Existing groups are cleared even when the saved list is empty, so an
                        // empty list removes any current grouping.
                        gt.Groups.Clear();
                        if (table.Groups.Count > 0)
                        {
                            foreach (KeyValue o in table.Groups)
                            {
                                string sColKey = o.Key;
                                string sSortOrder = o.Value;

                                SortOrder order;
                                // The strings are the ones UpdateGridConfig writes. "Unsorted" or
                                // any other value, compared case-sensitively, maps to None. A null
                                // Value would throw and end loading through the outer catch.
                                if (sSortOrder.Equals("Ascending"))
                                {
                                    order = SortOrder.Ascending;
                                }
                                else if (sSortOrder.Equals("Descending"))
                                {
                                    order = SortOrder.Descending;
                                }
                                else
                                {
                                    order = SortOrder.None;
                                }

                                GridEXGroup group = new GridEXGroup(gt.Columns[sColKey], order);
                                gt.Groups.Add(group);
                            }
                        }

                        foreach (GridEXColumn col in gt.Columns)
                        {
                            // An empty VisibleColumns list shows every column. Otherwise only the
                            // listed keys are shown and all other columns are hidden.
                            col.Visible = table.VisibleColumns.Count == 0
                                          || table.VisibleColumns.Contains(col.Key);
                        }

                        // VisibleColumns and ColumnsWidth are parallel lists in display order, so
                        // ColumnsWidth needs at least as many entries. For example, ["A","B"] with
                        // [80,120] sets B to position 1 and width 120, then A to position 0 and
                        // width 80. Saved keys no longer in the grid are skipped.
                        for (int i = table.VisibleColumns.Count; i > 0; --i)
                        {
                            string sColKey = (string)table.VisibleColumns[i - 1];
                            if (gt.Columns[sColKey] != null)
                            {
                                gt.Columns[sColKey].Position = i - 1;
                                // ArrayList entries are objects, so Convert.ToInt32 turns each
                                // stored width back into an int.
                                gt.Columns[sColKey].Width = Convert.ToInt32(table.ColumnsWidth[i - 1]);
                            }
                        }

                        // Sort keys are always cleared and rebuilt from the config, using the same
                        // string-to-SortOrder mapping as the groups.
                        gt.SortKeys.Clear();
                        foreach (KeyValue o in table.SortKeys)
                        {
                            string sColKey = o.Key;
                            string sSortOrder = o.Value;

                            SortOrder order;
                            if (sSortOrder.Equals("Ascending"))
                            {
                                order = SortOrder.Ascending;
                            }
                            else if (sSortOrder.Equals("Descending"))
                            {
                                order = SortOrder.Descending;
                            }
                            else
                            {
                                order = SortOrder.None;
                            }

                            GridEXSortKey sortKey = new GridEXSortKey(gt.Columns[sColKey], order);
                            gt.SortKeys.Add(sortKey);
                        }

                        // Unkeyed format conditions are replaced by the saved ones; keyed
                        // conditions stay on the table.
                        _loadConditons(gt, table.Conditions);

                        // FrozenColumns is a grid-level property, so when several tables match,
                        // the value from the last one processed wins.
                        grid.FrozenColumns = table.FrozenColumns;
                    }
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }

            grid.ResumeLayout(true);
        }

        /// <summary>
        /// Charge le parametrage d'une grille avec un fichier de configuration
        /// </summary>
        /// <param name="serializationName"></param>
        /// <returns></returns>
        public static EaiGridConfig LoadGridConfig(string serializationName)
        {
            // Looks in the user config directory; a missing file returns null without logging
            // anything.
            string gridCfgPath = Path.Combine(UserConfigDirectory, serializationName + ".xml");
            if (!File.Exists(gridCfgPath))
            {
                return null;
            }

            // Deserialize
            EaiSerializedConfig cfg = null;
            EaiGridConfig gridCfg = null;
            try
            {
                using (FileStream stream = new FileStream(gridCfgPath, FileMode.Open))
                {
                    using (XmlTextReader textReader = new XmlTextReader(stream))
                    {
                        textReader.DtdProcessing = DtdProcessing.Prohibit;
                        XmlSerializer serializer = new XmlSerializer(typeof(EaiSerializedConfig));
                        cfg = (EaiSerializedConfig)serializer.Deserialize(textReader);
                    }
                }

                // Only the Grid part of the wrapper is returned, so a file without a grid section
                // gives null. A read failure is logged and also gives null, and unlike the group
                // bar file the file is left in place.
                gridCfg = cfg.Grid;
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }

            return gridCfg;
        }

        /// <summary>
        /// Deserialize a grid from a file.
        /// </summary>
        /// <param name="grid">Grid to initailize.</param>
        /// <param name="serializationName">File name without extension.</param>
        public static void DeserializeGrid(GridEX grid, string serializationName)
        {
            // Null covers both a missing file and an unreadable one; in either case the grid is
            // left untouched.
            EaiGridConfig gridCfg = LoadGridConfig(serializationName);

            if (gridCfg == null)
            {
                return;
            }

            // The two-argument overload also applies the style fields.
            LoadGridConfig(grid, gridCfg);
        }

        /// <summary>
        /// Serializes a group bar into file.
        /// </summary>
        /// <param name="groupBarConfig">Group bar to serialize.</param>
        public static void SerializeGroupBar(EaiGroupBarConfig groupBarConfig)
        {
            try
            {
                // The same folder as UserConfigDirectory. The config is wrapped in
                // EaiSerializedConfig so that DeserializeGroupBar can read it back as that root
                // type.
                string sCfgPath = Path.Combine(UbiApplicationData.UserFolder, "Configuration");
                if (!Directory.Exists(sCfgPath))
                {
                    Directory.CreateDirectory(sCfgPath);
                }

                string sFile = Path.Combine(sCfgPath, GROUPBAR_FILENAME);

                EaiSerializedConfig cfg = new EaiSerializedConfig();
                cfg.GroupBarConfig = groupBarConfig;
                XmlSerializer serializer = new XmlSerializer(typeof(EaiSerializedConfig));
                // StreamWriter(path) creates the file or overwrites an existing one, writing
                // UTF-8.
                using (StreamWriter wr = new StreamWriter(sFile))
                {
                    serializer.Serialize(wr, cfg);
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
        }

        /// <summary>
        /// Serializes a TreeView.
        /// </summary>
        /// <param name="tv"></param>
        /// <param name="serializationName"></param>
        public static void SerializeTreeView(TreeView tv, string serializationName, int NodeIndex)
        {
            if (tv == null)
            {
                return;
            }

            // Only the node at NodeIndex and its descendants are stored; any other root nodes in
            // the tree are not saved.
            EaiTreeViewConfig tvc = new EaiTreeViewConfig();
            tvc.Name = serializationName;
            tvc.Node = new EaiTreeNodeConfig();
            // An index at or beyond the node count writes nothing and leaves any existing file as
            // it is. A negative index throws from the Nodes indexer, which is outside the try.
            if (NodeIndex < tv.Nodes.Count)
            {
                // The root's text is stored separately because SerializeTreeNode copies only
                // children. DeserializeTreeView compares this name with its defaultName.
                tvc.Node.Name = tv.Nodes[NodeIndex].Text;
                SerializeTreeNode(tv.Nodes[NodeIndex], tvc.Node);

                try
                {
                    string p1 = EaiPreferences.CommonFolder;
                    // Built by string concatenation with a backslash, this is the same folder
                    // DeserializeTreeView reads from.
                    p1 += @"\Configuration";
                    if (!Directory.Exists(p1))
                    {
                        Directory.CreateDirectory(p1);
                    }

                    string file = p1 + @"\" + serializationName + ".xml";

                    XmlSerializer serializer = new XmlSerializer(typeof(EaiTreeViewConfig));
                    using (StreamWriter wr = new StreamWriter(file))
                    {
                        serializer.Serialize(wr, tvc);
                    }
                }
                catch (Exception ex)
                {
                    UbiLog.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Serialize a treenode.
        /// </summary>
        /// <param name="tnHead">TreeNode.</param>
        /// <param name="etnHead">EaiTreeNode to clone.</param>
        public static void SerializeTreeNode(TreeNode tnHead, EaiTreeNodeConfig etnHead)
        {
            // Clearing first means a reused config object does not gather duplicate children. Only
            // each node's Text is kept; image indexes are supplied again by the caller on load.
            etnHead.ListNode.Clear();
            foreach (TreeNode tn in tnHead.Nodes)
            {
                EaiTreeNodeConfig etn = new EaiTreeNodeConfig();
                etn.Name = tn.Text;
                etnHead.ListNode.Add(etn);
                SerializeTreeNode(tn, etn);
            }
        }

        /// <summary>
        /// Saves a EaiGridConfig into a file.
        /// </summary>
        /// <param name="gridConfig"></param>
        public static void SaveGridConfig(EaiGridConfig gridConfig)
        {
            try
            {
                // The file is named after gridConfig.Name, so Name must be set before the call.
                // SerializeGrid sets it to the serialization name that LoadGridConfig(string)
                // later reads.
                EaiSerializedConfig cfg = new EaiSerializedConfig();
                cfg.Grid = gridConfig;

                string cfgPath = Path.Combine(UserConfigDirectory, gridConfig.Name + ".xml");

                XmlSerializer serializer = new XmlSerializer(typeof(EaiSerializedConfig));
                using (StreamWriter wr = new StreamWriter(cfgPath))
                {
                    serializer.Serialize(wr, cfg);
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
        }

        /// <summary>
        /// Update the style of a grid config structure
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridConfig"></param>
        public static void UpdateGridStyle(GridEX grid, EaiGridConfig gridConfig)
        {
            // Mirror of LoadGridStyle: each field read here is written back there when the config
            // is applied.
            gridConfig.RowHeaders = _convert(grid.RowHeaders);
            gridConfig.FilterMode = grid.FilterMode;
            gridConfig.GroupByBoxVisible = grid.GroupByBoxVisible;
            gridConfig.AlternatingColors = grid.AlternatingColors;
            gridConfig.RecordNavigator = grid.RecordNavigator;
            gridConfig.View = grid.View;
            gridConfig.BorderStyle = grid.BorderStyle;
            gridConfig.HeaderFormatStyle = grid.HeaderFormatStyle.Appearance;
            gridConfig.ButtonApparent = grid.ControlStyle.ButtonAppearance;
            gridConfig.GridLines = grid.GridLines;
            gridConfig.GridLineStyle = grid.GridLineStyle;
            gridConfig.FontSize = grid.Font.Size;
            gridConfig.FontFamily = grid.Font.FontFamily.Name;
            // Font.Style.ToString() gives comma-separated flag names, for example "Bold,
            // Underline", which LoadGridStyle parses back by substring matching.
            gridConfig.FontStyle = grid.Font.Style.ToString();
            gridConfig.FilterRowFormatStyle_Appearance = grid.FilterRowFormatStyle.Appearance;
            gridConfig.RowFormatStyle_Appearance = grid.RowFormatStyle.Appearance;
        }

        /// <summary>
        /// Update a grid config structure
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridConfig"></param>
        /// <param name="bStyle"></param>
        public static void UpdateGridConfig(GridEX grid, EaiGridConfig gridConfig, bool bStyle)
        {
            // With bStyle false, only the table entries are refreshed and the style fields in
            // gridConfig keep their previous values.
            if (bStyle)
            {
                UpdateGridStyle(grid, gridConfig);
            }

            // configuration des tables.
            foreach (GridEXTable gt in grid.Tables)
            {
                // A fresh entry is built for each grid table. CurrentRow and FrozenColumns are
                // grid-wide values, copied into every table's entry.
                EaiTableConfig table = new EaiTableConfig();
                table.Key = gt.Key;
                table.CurrentRow = grid.Row;
                table.FrozenColumns = grid.FrozenColumns;
                foreach (GridEXGroup grp in gt.Groups)
                {
                    string sSortOrder = null;
                    if (grp.SortOrder == SortOrder.Ascending)
                    {
                        sSortOrder = "Ascending";
                    }
                    else if (grp.SortOrder == SortOrder.Descending)
                    {
                        sSortOrder = "Descending";
                    }
                    else
                    {
                        // Any order other than Ascending or Descending is written as "Unsorted",
                        // which LoadGridConfig maps back to None.
                        sSortOrder = "Unsorted";
                    }

                    KeyValue o = new KeyValue();
                    o.Value = sSortOrder;
                    o.Key = grp.Column.Key;
                    table.Groups.Add(o);
                }

                // Fills the visible keys and widths as parallel lists in display order, then the
                // unkeyed format conditions.
                _saveVisibleColumns(gt, table.VisibleColumns, table.ColumnsWidth);
                _saveConditons(gt, table.Conditions);

                foreach (GridEXSortKey sortKey in gt.SortKeys)
                {
                    string sSortOrder = null;
                    if (sortKey.SortOrder == SortOrder.Ascending)
                    {
                        sSortOrder = "Ascending";
                    }
                    else if (sortKey.SortOrder == SortOrder.Descending)
                    {
                        sSortOrder = "Descending";
                    }
                    else
                    {
                        sSortOrder = "Unsorted";
                    }

                    KeyValue o = new KeyValue();
                    o.Value = sSortOrder;
                    o.Key = sortKey.Column.Key;
                    table.SortKeys.Add(o);
                }

                // An entry with the same key is removed first, so there is one entry per key. The
                // new one is appended at the end, while entries for keys that are not in the grid
                // remain.
                for (int i = 0; i < gridConfig.Tables.Count; i++)
                {
                    if (gridConfig.Tables[i].Key == gt.Key)
                    {
                        gridConfig.Tables.RemoveAt(i);
                        break;
                    }
                }

                gridConfig.Tables.Add((table));
            }
        }


        /// <summary>
        /// Serializes a grid into a file.
        /// </summary>
        /// <param name="grid">Grid to serialize.</param>
        /// <param name="serializationName">File name without extension.</param>
        public static void SerializeGrid(GridEX grid, string serializationName)
        {
            try
            {
                // A new config is built on each save, so nothing from a previous file with this
                // name is merged in; the file is replaced as a whole.
                EaiGridConfig gridConfig = new EaiGridConfig();
                gridConfig.Name = serializationName;
                UpdateGridConfig(grid, gridConfig, true);
                SaveGridConfig(gridConfig);
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
        }

        /// <summary>
        /// Build DataRootTable if necessary
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridDestination"></param>
        public static void BuildDataRootTable(GridEX grid, GridEX gridDestination)
        {
            // Runs only when the destination has no root table; an existing root table is left
            // alone even if its columns differ. Only Key, Caption and DataMember are copied, for
            // the root table and for one level of child tables.
            if (gridDestination.RootTable == null)
            {
                gridDestination.RootTable = new GridEXTable();
                gridDestination.RootTable.Key = grid.RootTable.Key;
                gridDestination.RootTable.Caption = grid.RootTable.Caption;
                foreach (GridEXColumn col in grid.RootTable.Columns)
                {
                    GridEXColumn newCol = new GridEXColumn();
                    newCol.Caption = col.Caption;
                    newCol.DataMember = col.DataMember;
                    newCol.Key = col.Key;
                    gridDestination.RootTable.Columns.Add(newCol);
                }

                foreach (GridEXTable childTable in grid.RootTable.ChildTables)
                {
                    GridEXTable newChildTable = new GridEXTable();
                    newChildTable.Key = childTable.Key;
                    newChildTable.Caption = childTable.Caption;
                    foreach (GridEXColumn col in childTable.Columns)
                    {
                        GridEXColumn newCol = new GridEXColumn();
                        newCol.Caption = col.Caption;
                        newCol.DataMember = col.DataMember;
                        newCol.Key = col.Key;
                        newChildTable.Columns.Add(newCol);
                    }

                    gridDestination.RootTable.ChildTables.Add(newChildTable);
                }
            }
        }

        /// <summary>
        /// Copy gridStateProperties to another Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridDestination"></param>
        public static void CopyGridStateProperties(GridEX grid, GridEX gridDestination)
        {
            // Both grids must be non-null and the source must have a root table; otherwise nothing
            // is copied.
            if (grid == null || gridDestination == null || grid.RootTable == null)
            {
                return;
            }

            gridDestination.RowHeaders = grid.RowHeaders;
            gridDestination.FilterMode = grid.FilterMode;
            gridDestination.GroupByBoxVisible = grid.GroupByBoxVisible;
            gridDestination.AlternatingColors = grid.AlternatingColors;
            gridDestination.RecordNavigator = grid.RecordNavigator;
            gridDestination.View = grid.View;
            gridDestination.BorderStyle = grid.BorderStyle;
            gridDestination.HeaderFormatStyle.Appearance = grid.HeaderFormatStyle.Appearance;
            gridDestination.ControlStyle.ButtonAppearance = grid.ControlStyle.ButtonAppearance;
            gridDestination.GridLines = grid.GridLines;
            gridDestination.GridLineStyle = grid.GridLineStyle;
            gridDestination.FilterRowFormatStyle.Appearance = grid.FilterRowFormatStyle.Appearance;
            gridDestination.RowFormatStyle.Appearance = grid.RowFormatStyle.Appearance;

            // The same Font instance is assigned, so both grids refer to one object.
            gridDestination.Font = grid.Font;

            // The root table is built first so that an empty destination has tables whose keys the
            // loop below can match.
            BuildDataRootTable(grid, gridDestination);

            // configuration des tables.
            foreach (GridEXTable gt in grid.Tables)
            {
                // Only tables whose key also exists in the destination grid are copied.
                if (gridDestination.Tables[gt.Key] != null)
                {
                    GridEXTable destGridTable = gridDestination.Tables[gt.Key];

                    foreach (GridEXColumn col in gt.Columns)
                    {
                        // Every column key of a matched source table must exist in the destination
                        // table; a missing one gives null here and the assignment below throws.
                        // Widths are not copied by this method.
                        GridEXColumn destCol = destGridTable.Columns[col.Key];

                        destCol.Visible = col.Visible;
                        destCol.Position = col.Position;
                    }

                    // Groups and sort keys are replaced only when the source has some. An
                    // ungrouped or unsorted source leaves the destination's grouping and sorting
                    // as they are.
                    if (gt.Groups.Count > 0)
                    {
                        destGridTable.Groups.Clear();

                        foreach (GridEXGroup grp in gt.Groups)
                        {
                            GridEXGroup newGroup = new GridEXGroup();
                            newGroup.Column = destGridTable.Columns[grp.Column.Key];
                            newGroup.SortOrder = grp.SortOrder;
                            destGridTable.Groups.Add(newGroup);
                        }
                    }

                    if (gt.SortKeys.Count > 0)
                    {
                        destGridTable.SortKeys.Clear();

                        foreach (GridEXSortKey sortKey in gt.SortKeys)
                        {
                            GridEXSortKey newSortKey = new GridEXSortKey();
                            newSortKey.Column = destGridTable.Columns[sortKey.Column.Key];
                            newSortKey.SortOrder = sortKey.SortOrder;
                            destGridTable.SortKeys.Add(newSortKey);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Copy gridProperties to another Grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridDestination"></param>
        public static void CopyGridProperties(GridEX grid, GridEX gridDestination, bool withTable)
        {
            if (grid == null || gridDestination == null || grid.RootTable == null)
            {
                return;
            }
            // With withTable true, the destination structure is cleared first. BuildDataRootTable
            // then builds the tables, but only if the destination's RootTable is null.
            if (withTable == true)
            {
                gridDestination.ClearStructure();
            }
            gridDestination.RowHeaders = grid.RowHeaders;
            gridDestination.FilterMode = grid.FilterMode;
            gridDestination.GroupByBoxVisible = grid.GroupByBoxVisible;
            gridDestination.AlternatingColors = grid.AlternatingColors;
            gridDestination.RecordNavigator = grid.RecordNavigator;
            gridDestination.View = grid.View;
            gridDestination.BorderStyle = grid.BorderStyle;
            gridDestination.HeaderFormatStyle.Appearance = grid.HeaderFormatStyle.Appearance;
            gridDestination.ControlStyle.ButtonAppearance = grid.ControlStyle.ButtonAppearance;
            gridDestination.GridLines = grid.GridLines;
            gridDestination.GridLineStyle = grid.GridLineStyle;
            gridDestination.FilterRowFormatStyle.Appearance = grid.FilterRowFormatStyle.Appearance;
            gridDestination.RowFormatStyle.Appearance = grid.RowFormatStyle.Appearance;

            gridDestination.Font = grid.Font;

            if (withTable == true)
            {
                BuildDataRootTable(grid, gridDestination);
            }

            // configuration des tables.
            foreach (GridEXTable gt in grid.Tables)
            {
                // Unlike CopyGridStateProperties, there is no check for the key here, so every
                // source table and column must exist in the destination. Widths are copied too.
                GridEXTable destGridTable = gridDestination.Tables[gt.Key];

                foreach (GridEXColumn col in gt.Columns)
                {
                    GridEXColumn destCol = destGridTable.Columns[col.Key];

                    destCol.Visible = col.Visible;
                    destCol.Position = col.Position;
                    destCol.Width = col.Width;
                }

                // Groups and sort keys are always cleared, so an ungrouped source also removes the
                // destination's grouping.
                destGridTable.Groups.Clear();

                foreach (GridEXGroup grp in gt.Groups)
                {
                    GridEXGroup newGroup = new GridEXGroup();
                    newGroup.Column = destGridTable.Columns[grp.Column.Key];
                    newGroup.SortOrder = grp.SortOrder;
                    destGridTable.Groups.Add(newGroup);
                }

                destGridTable.SortKeys.Clear();

                foreach (GridEXSortKey sortKey in gt.SortKeys)
                {
                    GridEXSortKey newSortKey = new GridEXSortKey();
                    newSortKey.Column = destGridTable.Columns[sortKey.Column.Key];
                    newSortKey.SortOrder = sortKey.SortOrder;
                    destGridTable.SortKeys.Add(newSortKey);
                }
            }

        }

        /// <summary>
        /// Deletes serialized group bar.
        /// </summary>
        public static void DeleteSerializedGroupBar()
        {
            // Removes the group bar file and every file directly inside the image directory;
            // subfolders are not touched. Exceptions are not caught here.
            string sCfgPath = Path.Combine(UserConfigDirectory, GROUPBAR_FILENAME);

            // Delete configuration.
            if (File.Exists(sCfgPath))
            {
                File.Delete(sCfgPath);
            }

            // Reading ImageDirectory creates the folder if it is missing, so the existence check
            // that follows is then true.
            string sImagePath = ImageDirectory;

            // Check image directory.
            if (Directory.Exists(sImagePath))
            {
                DirectoryInfo di = new DirectoryInfo(sImagePath);
                foreach (FileInfo fi in di.GetFiles())
                {
                    if (File.Exists(fi.FullName))
                    {
                        File.Delete(fi.FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes serialized file.
        /// </summary>
        /// <param name="serializationName">File name without extension.</param>
        public static void DeleteSerializedObject(string serializationName)
        {
            // Looks only in the user config directory, so tree view files in the common folder are
            // not removed by this. A missing file does nothing.
            string sFile = Path.Combine(UserConfigDirectory, serializationName + ".xml");
            if (File.Exists(sFile))
            {
                File.Delete(sFile);
            }
        }

        /// <summary>
        /// Save the condition into an object.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="conditions"></param>
        private static void _saveConditons(GridEXTable table, EaiConditionCollection conditions)
        {
            // Clears the list, then stores only conditions whose Key is null or empty; keyed
            // conditions are left out. Only TriState.True counts as bold or italic, and only
            // Value1 is stored.
            conditions.Clear();

            for (int i = 0; i < table.FormatConditions.Count; i++)
            {
                GridEXFormatCondition fc = table.FormatConditions[i];
                if (String.IsNullOrEmpty(fc.Key))
                {
                    EaiConditionConfig ecc = new EaiConditionConfig();
                    ecc.SetBackColor(fc.FormatStyle.BackColor);
                    ecc.SetForeColor(fc.FormatStyle.ForeColor);
                    ecc.Italic = (fc.FormatStyle.FontItalic == TriState.True);
                    ecc.Bold = (fc.FormatStyle.FontBold == TriState.True);
                    ecc.ColumnKey = fc.Column.Key;
                    ecc.Operator = fc.ConditionOperator;
                    ecc.SetValue(fc.Value1);
                    conditions.Add(ecc);
                }
            }
        }

        /// <summary>
        /// Load the condition from an object.
        /// </summary>
        /// <param name="table"></param>
        /// <param name="conditions"></param>
        private static void _loadConditons(GridEXTable table, EaiConditionCollection conditions)
        {
            // On ne garde que les colums by sample
            for (int i = table.FormatConditions.Count; i > 0; i--)
            {
                // The loop walks backward so that RemoveAt does not shift entries not yet visited.
                // For example, with unkeyed conditions at 0 and 2 out of 3, it removes index 2,
                // keeps index 1, then removes index 0.
                if (string.IsNullOrEmpty(table.FormatConditions[i - 1].Key))
                {
                    table.FormatConditions.RemoveAt((i - 1));
                }
            }

            // The added conditions have no Key, so a later _saveConditons stores them again and a
            // later load removes them first; repeated round trips therefore do not pile up
            // duplicates.
            for (int i = 0; i < conditions.Count; i++)
            {
                EaiConditionConfig ecc = conditions[i];

                GridEXFormatCondition fc = new GridEXFormatCondition();
                fc.FormatStyle.BackColor = ecc.GetBackColor();
                fc.FormatStyle.ForeColor = ecc.GetForeColor();
                // False is set explicitly, so a saved non-bold or non-italic condition becomes
                // False rather than Empty.
                fc.FormatStyle.FontBold = ecc.Bold ? TriState.True : TriState.False;
                fc.FormatStyle.FontItalic = ecc.Italic ? TriState.True : TriState.False;
                fc.ConditionOperator = ecc.Operator;
                // The column is looked up by its saved key, so a renamed or removed column does
                // not resolve to its old column.
                fc.Column = table.Columns[ecc.ColumnKey];
                fc.Value1 = ecc.GetValue();
                table.FormatConditions.Add(fc);
            }
        }

        /// <summary>
        /// Orders visible keys by column Position: each position gets one slot, and hidden columns
        /// leave it null. For example, A at 2, B at 0 hidden and C at 1 give [null, C, A], so the
        /// visible keys are [C, A]. Each Position must lie between 0 and the column count minus
        /// one, and both lists are appended to without being cleared.
        /// </summary>
        private static void _saveVisibleColumns(
            GridEXTable table,
            System.Collections.ArrayList visibleColumns,
            System.Collections.ArrayList widthColumns)
        {
            int colCount = table.Columns.Count;
            string[] tblCols = new string[colCount];

            foreach (GridEXColumn col in table.Columns)
            {
                if (col.Visible)
                {
                    tblCols[col.Position] = col.Key;
                }
                else
                {
                    tblCols[col.Position] = null;
                }
            }

            for (int i = 0; i < colCount; i++)
            {
                if (tblCols[i] != null)
                {
                    visibleColumns.Add(tblCols[i]);
                }
            }

            for (int i = 0; i < visibleColumns.Count; i++)
            {
                // Widths are looked up by key in the same order, which keeps the two lists
                // parallel as LoadGridConfig expects.
                widthColumns.Add(table.Columns[(string)visibleColumns[i]].Width);
            }
        }

        /// <summary>
        /// Convert InheritableBoolean to bool
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool _convert(InheritableBoolean val)
        {
            // Only True maps to true; False and Default both map to false.
            return (val == InheritableBoolean.True);
        }

        /// <summary>
        /// Convert a bool to InheritableBoolean
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static InheritableBoolean _convert(bool val)
        {
            // Never returns Default, so a saved grid's row header setting is always explicit after
            // loading.
            return (val == false) ? InheritableBoolean.False : InheritableBoolean.True;
        }
    }
}
