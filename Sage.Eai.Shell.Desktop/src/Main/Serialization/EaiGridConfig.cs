using System;
using Janus.Windows.GridEX;

namespace Eai.Shell.Desktop.Main.Serialization
{
	/// <summary>
	/// Saved look of one grid page: the grid's style (read and written by EaiSerializationTools'
	/// UpdateGridStyle / LoadGridStyle) and one EaiTableConfig per grid table. Stored inside an
	/// EaiSerializedConfig as UserFolder\Configuration\&lt;Name&gt;.xml.
	/// </summary>
	[Serializable]
	public class EaiGridConfig
	{
		/// <summary>
		/// Starts with no table and the grid's default font, so a file lacking the style still
		/// loads.
		/// </summary>
		public EaiGridConfig()
		{
			_tables = new EaiTableCollection();
		}
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public EaiTableCollection Tables
		{
			get { return _tables; }
			set { _tables = value; }
		}
		public bool RowHeaders
		{
			get { return _rowHeaders; }
			set { _rowHeaders = value; }
		}
		public FilterMode FilterMode
		{
			get { return _filterMode; }
			set { _filterMode = value; }
		}
		public bool GroupByBoxVisible
		{
			get { return _groupByBoxVisible; }
			set { _groupByBoxVisible = value; }
		}
		public bool AlternatingColors
		{
			get { return _alternatingColors; }
			set { _alternatingColors = value; }
		}
		public bool RecordNavigator
		{
			get { return _recordNavigator; }
			set { _recordNavigator = value; }
		}
		public View View
		{
			get { return _view; }
			set { _view = value; }
		}
		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; }
		}
		public Appearance HeaderFormatStyle
		{
			get { return _headerFormatStyle; }
			set { _headerFormatStyle = value; }
		}
		public Appearance ButtonApparent
		{
			get { return _buttonApparent; }
			set { _buttonApparent = value; }
		}
		public GridLines GridLines
		{
			get { return _gridLines; }
			set { _gridLines = value; }
		}
		public GridLineStyle GridLineStyle
		{
			get { return _gridLineStyle; }
			set { _gridLineStyle = value; }
		}
		public string FontFamily
		{
			get { return _fontFamily; }
			set { _fontFamily = value; }
		}
		public float FontSize
		{
			get { return _fontSize; }
			set { _fontSize = value; }
		}
		/// <summary>
		/// FontStyle.ToString() text, e.g. "Bold, Italic".
		/// </summary>
		public string FontStyle
		{
			get { return _fontStyle; }
			set { _fontStyle = value; }
		}
		public Appearance FilterRowFormatStyle_Appearance
		{
			get { return _filterRowAppearance; }
			set { _filterRowAppearance = value; }
		}
		public Appearance RowFormatStyle_Appearance
		{
			get { return _rowAppearance; }
			set { _rowAppearance = value; }
		}

		#region Attributes
		private string _name;
		private EaiTableCollection _tables;
		private bool _rowHeaders;
		private FilterMode _filterMode;
		private bool _groupByBoxVisible;
		private bool _alternatingColors;
		private bool _recordNavigator;
		private View _view;
		private BorderStyle _borderStyle;
		private Appearance _headerFormatStyle;
		private Appearance _buttonApparent;
		private GridLines _gridLines;
		private GridLineStyle _gridLineStyle;
		private string _fontFamily = "Microsoft Sans Serif";
		private float _fontSize = 8.25F;
		private string _fontStyle = "Regular";
		private Appearance _filterRowAppearance;
		private Appearance _rowAppearance;
		#endregion
	}
}
