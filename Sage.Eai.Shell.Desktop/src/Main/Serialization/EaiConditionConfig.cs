/*
 * Holds one grid formatting condition in string form so it can be stored as text. Colours
 * round-trip as "rgb(r,g,b)" strings through ForeColor and BackColor. The value is kept as its
 * ToString text plus a type, and GetValue rebuilds an Int32, UbiTime or UbiTimestamp from the two.
 * Unreadable operator or colour text falls back to defaults instead of throwing.
 */
using System;
using System.Drawing;
using Janus.Windows.GridEX;
using Ubiquis.Kernel.DateTime;
using System.Text.RegularExpressions;

namespace Eai.Shell.Desktop.Main.Serialization
{
	public class EaiConditionConfig
	{
		public EaiConditionConfig()
		{
		}
		public Color GetForeColor()
		{
			return _fgColor;
		}
		public void SetForeColor(Color c)
		{
			_fgColor = c;
		}
		public Color GetBackColor()
		{
			return _bgColor;
		}
		public void SetBackColor(Color c)
		{
			_bgColor = c;
		}
		public void SetValue(object o)
		{
			// A null value clears the text and records string as its type, so GetValue then
			// returns null.
			this.Value = o == null ? null : o.ToString();
			_valueType = o == null ? typeof(string) : o.GetType();
		}
		public object GetValue()
		{
			object toRet = null;
			// Both the text and its type are needed; otherwise null is returned. Any type other
			// than the three handled yields the raw string.
			if (this.Value != null && _valueType !=  null)
			{
				if (_valueType == typeof(UbiTime))
					toRet = new UbiTime(DateTime.Parse(this.Value));
				else if (_valueType == typeof(UbiTimestamp))
					toRet = new UbiTimestamp(DateTime.Parse(this.Value));
				else if (_valueType == typeof(Int32))
					toRet = Convert.ToInt32(this.Value);
				else
					toRet = this.Value;
			}
			return toRet;
		}
		/// <summary>
		/// Unknown or null names make Enum.Parse throw, which is swallowed, so the enum's default
		/// value is returned.
		/// </summary>
		private static ConditionOperator _getOperator(string str)
		{
			ConditionOperator op = default(ConditionOperator);
			try
			{
				op = (ConditionOperator) Enum.Parse(typeof (ConditionOperator), str);
			}
			catch
			{}
			return op;
		}
		private static string _getStringColor(Color color)
		{
			// Alpha is dropped, so Color.Red gives "rgb(255,0,0)". An empty colour gives "", which
			// _getColor turns back into Color.Empty.
			if (!color.IsEmpty)
				return "rgb(" + color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString() + ")";
			return "";
		}
		private static Color _getColor(string str)
		{
			Color c = Color.Empty;
			if (!String.IsNullOrEmpty(str))
			{
				try
				{
					// Spaces are allowed between "rgb" and the bracket but not around the numbers,
					// so "RGB (10,20,30)" matches and "rgb(10, 20, 30)" does not. Components above
					// 255 make FromArgb throw, which is caught, leaving Color.Empty.
					Regex r = new Regex(@"rgb[ ]*[(](\d+),(\d+),(\d+)[)]", RegexOptions.IgnoreCase);
					Match m = r.Match(str);
					if (m.Success)
					{
						int R = Int32.Parse(m.Groups[1].Value);
						int G = Int32.Parse(m.Groups[2].Value);
						int B = Int32.Parse(m.Groups[3].Value);
						c = Color.FromArgb(R, G, B);
					}
				}
				catch
				{}
			}
			return c;
		}
		#region Properties
		public string ForeColor
		{
			get { return _getStringColor(this._fgColor); }
			set { this._fgColor = _getColor(value); }
		}
		public string BackColor
		{
			get { return _getStringColor(this._bgColor); }
			set { this._bgColor = _getColor(value); }
		}
		public bool Italic
		{
			get;
			set;
		}
		public bool Bold
		{
			get;
			set;
		}
		public string ColumnKey
		{
			get;
			set;
		}
		public ConditionOperator Operator
		{
			get;
			set;
		}
		public string Value
		{
			get;
			set;
		}
		/// <summary>
		/// Reading this before SetValue or the setter has run returns null, because the type field starts
		/// null. Unknown names fall back to string.
		/// </summary>
		public string ValueType
		{
			get { return _valueType == null ? null : _valueType.Name; }
			set
			{
				if (value == "Int32")
					_valueType = typeof (Int32);
				else if (value == "UbiTime")
					_valueType = typeof (UbiTime);
				else if (value == "UbiTimestamp")
					_valueType = typeof (UbiTimestamp);
				else
					_valueType = typeof (string);
			}
		}
	    #endregion
		#region attributes
		private Color _fgColor;
		private Color _bgColor;
		/// <summary>
		/// Stays null until SetValue or the ValueType setter runs.
		/// </summary>
		private Type _valueType;
		#endregion
	}
}
