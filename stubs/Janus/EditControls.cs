// Stand-in for the Janus Windows Forms edit controls (buttons, combo box, check box, group box, colour button, calendar
// combo, masked and numeric edit boxes) over the standard Windows Forms controls; styling settings have no effect.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.EditControls
{
    public enum ComboStyle
    {
        Combo, DropDownList
    }

    public enum ButtonStyle
    {
        Button, DropDownButton
    }

    public enum ImageHorizontalAlignment
    {
        Default, Left, Center, Right
    }

    public class UIButton : Button
    {
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }
        public Janus.Windows.UI.Appearance Appearance { get; set; }
        public bool HighlightActiveButton { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public ButtonStyle ButtonStyle { get; set; }
        public ImageHorizontalAlignment ImageHorizontalAlignment { get; set; }
        public Color FlatBorderColor { get; set; }
    }

    public class UICheckBox : CheckBox
    {
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }
    }

    public class UIGroupBox : GroupBox
    {
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }
    }

    public class UIComboBoxItem
    {
        public UIComboBoxItem( string text, object value )
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The combo box's items, each with a text shown and a value.</summary>
    public class UIComboBoxItemCollection : Collection<UIComboBoxItem>
    {
        private readonly ComboBox owner;

        internal UIComboBoxItemCollection( ComboBox owner )
        {
            this.owner = owner;
        }

        public UIComboBoxItem Add( object value )
        {
            return Add( Convert.ToString( value, CultureInfo.CurrentCulture ), value );
        }

        public UIComboBoxItem Add( string text, object value )
        {
            UIComboBoxItem item = new UIComboBoxItem( text, value );
            base.Add( item );
            return item;
        }

        protected override void InsertItem( int index, UIComboBoxItem item )
        {
            base.InsertItem( index, item );
            owner.Items.Insert( index, item );
        }

        protected override void RemoveItem( int index )
        {
            base.RemoveItem( index );
            owner.Items.RemoveAt( index );
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Items.Clear();
        }
    }

    public class UIComboBox : ComboBox
    {
        public UIComboBox()
        {
            Items = new UIComboBoxItemCollection( this );
        }

        public new UIComboBoxItemCollection Items { get; }
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }

        public ComboStyle ComboStyle
        {
            get => DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo;
            set => DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public object SelectedValue
        {
            get => (SelectedItem as UIComboBoxItem)?.Value;
        }
    }

    /// <summary>The colour choice behind a colour button.</summary>
    public class UIColorPicker
    {
        private Color selected;

        public event EventHandler SelectedColorChanged;

        public List<Color> ColorEntries { get; } = new List<Color>();
        public string AutomaticButtonText { get; set; }
        public Color AutomaticColor { get; set; }
        public string MoreColorsButtonText { get; set; }
        public bool ShowMoreColorsButton { get; set; }
        public bool ShowToolTips { get; set; }
        public Janus.Windows.UI.BorderStyle BorderStyle { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public string Name { get; set; }
        public int TabIndex { get; set; }

        public Color SelectedColor
        {
            get => selected;
            set
            {
                if (selected != value)
                {
                    selected = value;
                    SelectedColorChanged?.Invoke( this, EventArgs.Empty );
                }
            }
        }
    }

    /// <summary>A button showing the picked colour; a click opens the colour dialog.</summary>
    public class UIColorButton : Button
    {
        public UIColorButton()
        {
            ColorPicker.SelectedColorChanged += ( s, e ) => Invalidate();
        }

        public UIColorPicker ColorPicker { get; } = new UIColorPicker();
        public bool HighlightActiveButton { get; set; }
        public bool UseColorName { get; set; }
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }

        protected override void OnClick( EventArgs e )
        {
            base.OnClick( e );
            using (ColorDialog dlg = new ColorDialog { Color = ColorPicker.SelectedColor })
            {
                if (dlg.ShowDialog( FindForm() ) == DialogResult.OK)
                {
                    ColorPicker.SelectedColor = dlg.Color;
                }
            }
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            Color c = ColorPicker.SelectedColor.IsEmpty ? ColorPicker.AutomaticColor : ColorPicker.SelectedColor;
            if (!c.IsEmpty)
            {
                using (SolidBrush b = new SolidBrush( c ))
                {
                    e.Graphics.FillRectangle( b, 5, 5, Width - 10, Height - 10 );
                }
            }
        }
    }
}

namespace Janus.Windows.CalendarCombo
{
    public enum DateFormat
    {
        Short, Long, Time, Custom
    }

    public class DropDownCalendarSettings
    {
        public string Name { get; set; }
    }

    /// <summary>A date (or time) picker.</summary>
    public class CalendarCombo : DateTimePicker
    {
        public DropDownCalendarSettings DropDownCalendar { get; } = new DropDownCalendarSettings();
        public bool Nullable { get; set; }
        public Janus.Windows.Common.VisualStyleManager VisualStyleManager { get; set; }

        public DateFormat DateFormat
        {
            get => Format == DateTimePickerFormat.Long ? DateFormat.Long : Format == DateTimePickerFormat.Time ? DateFormat.Time
                : Format == DateTimePickerFormat.Custom ? DateFormat.Custom : DateFormat.Short;
            set => Format = value == DateFormat.Long ? DateTimePickerFormat.Long : value == DateFormat.Time ? DateTimePickerFormat.Time
                : value == DateFormat.Custom ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
        }

        public bool ShowDropDown
        {
            get => !ShowUpDown;
            set => ShowUpDown = !value;
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public class MaskedEditBox : TextBox
    {
        public new Janus.Windows.GridEX.BorderStyle BorderStyle { get; set; }
    }

    /// <summary>A text box holding a number.</summary>
    public class NumericEditBox : TextBox
    {
        public event EventHandler ValueChanged;

        public int DecimalDigits { get; set; }
        public Janus.Windows.GridEX.NumericEditMode EditMode { get; set; }
        public new Janus.Windows.GridEX.BorderStyle BorderStyle { get; set; }

        public object Value
        {
            get => decimal.TryParse( Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d ) ? d : 0m;
            set => Text = Convert.ToString( value, CultureInfo.CurrentCulture );
        }

        protected override void OnTextChanged( EventArgs e )
        {
            base.OnTextChanged( e );
            ValueChanged?.Invoke( this, e );
        }
    }
}
