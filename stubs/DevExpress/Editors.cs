// Stand-in for DevExpress WinForms, written for this project on Windows Forms: forms, buttons and editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, MiddleRight }

    public static class WindowsFormsSettings
    {
        public static DefaultBoolean AllowAutoFilterConditionChange { get; set; }
    }

    /// <summary>A form that takes the active skin when it loads.</summary>
    public class XtraForm : Form
    {
        protected override void OnLoad(EventArgs e)
        {
            UserLookAndFeel.ApplySkin(this);
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// A plain UserControl that does not take the skin, unlike XtraForm here and DevExpress's
    /// XtraUserControl, which paints with the active skin.
    /// </summary>
    public class XtraUserControl : UserControl { }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButtonImageOptions : ImageOptions
    {
        public ImageLocation Location { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            ImageOptions = new SimpleButtonImageOptions();
            LookAndFeel = new UserLookAndFeel();
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; }
        public SimpleButtonImageOptions ImageOptions { get; }

        protected override void OnCreateControl()
        {
            if (!LookAndFeel.UseDefaultLookAndFeel && LookAndFeel.Style == LookAndFeelStyle.UltraFlat)
                FlatStyle = FlatStyle.Flat;
            if (ImageOptions.Image != null)
            {
                Image = ImageOptions.Image;
                ImageAlign = ImageOptions.Location == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                TextImageRelation = ImageOptions.Location == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            }
            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Windows Forms under Mono leaves out the text of a button lower than its font and borders.
            if (ClientSize.Height < Font.Height + 10)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit();
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(this);
        }

        public RepositoryItemTextEdit Properties { get; }
    }

    /// <summary>A multi-line text box; read-only text takes AppearanceReadOnly.</summary>
    public class MemoEdit : TextBox
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            Properties = new RepositoryItemMemoEdit();
            Properties.Changed += (s, e) =>
            {
                ReadOnly = Properties.ReadOnly;
                if (ReadOnly) Properties.AppearanceReadOnly.ApplyTo(this);
            };
        }

        public RepositoryItemMemoEdit Properties { get; }

        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
    }

    /// <summary>
    /// A drop-down of the rows of Properties.DataSource showing DisplayMember; EditValue is the
    /// ValueMember of the chosen row and EditValueChanged is raised whenever it changes.
    /// </summary>
    public class LookUpEdit : Control
    {
        private readonly ComboBox _combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        private readonly List<object> _values = new List<object>();
        private object _editValue;
        private bool _filling;

        public event EventHandler EditValueChanged;

        public LookUpEdit()
        {
            Properties = new RepositoryItemLookUpEdit();
            Properties.Changed += (s, e) => Fill();
            Properties.Appearance.Changed += (s, e) => Properties.Appearance.ApplyTo(_combo);
            // Every key press is swallowed, so a value can only be picked from the list, while
            // DevExpress's LookUpEdit lets the user type to find a row.
            _combo.KeyPress += (s, e) => e.Handled = true;
            _combo.SelectedIndexChanged += (s, e) =>
            {
                if (!_filling && _combo.SelectedIndex >= 0) EditValue = _values[_combo.SelectedIndex];
            };
            Controls.Add(_combo);
            Fill();
        }

        public RepositoryItemLookUpEdit Properties { get; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) return;
                _editValue = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override string Text { get { return _combo.Text; } set { } }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ShowValue();
        }

        private void Fill()
        {
            _filling = true;
            _combo.Items.Clear();
            _values.Clear();
            IEnumerable rows = Properties.DataSource as IEnumerable;
            if (rows != null && !string.IsNullOrEmpty(Properties.DisplayMember))
            {
                foreach (object row in rows)
                {
                    DataRowView view = row as DataRowView;
                    // Only DataRowView rows are listed and other rows are skipped, while
                    // DevExpress's LookUpEdit also reads fields of plain objects in a list.
                    if (view == null) continue;
                    _combo.Items.Add(Convert.ToString(view[Properties.DisplayMember]));
                    _values.Add(string.IsNullOrEmpty(Properties.ValueMember) ? view : view[Properties.ValueMember]);
                }
            }
            _filling = false;
            ShowValue();
        }

        private void ShowValue()
        {
            _filling = true;
            int index = _values.FindIndex(v => Equals(Convert.ToString(v), Convert.ToString(_editValue)));
            _combo.SelectedIndex = _editValue == null ? -1 : index;
            if (_combo.SelectedIndex < 0) _combo.Text = Properties.NullText;
            _filling = false;
        }
    }

    /// <summary>A modal message box with the given buttons and icon.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows a plain Windows Forms MessageBox, not the skinned dialog that DevExpress's
        /// XtraMessageBox draws.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Ellipsis, Combo }

    public enum TextEditStyles { Standard, HideTextEditor }

    public enum BorderStyles { Default, NoBorder }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }

        /// <summary>What a button of this kind shows: its caption, or a sign for its kind.</summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Close: return "✕";
                    case ButtonPredefines.Ellipsis: return "…";
                    case ButtonPredefines.Combo: return "▾";
                    default: return string.Empty;
                }
            }
        }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; }
        public string Caption { get; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo> { }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;
        public event EventHandler Changed;

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public ImageOptions ContextImageOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit() { AppearanceReadOnly.Changed += (s, e) => OnChanged(); }
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
    }

    /// <summary>Buttons shown in a grid cell; a click raises ButtonClick with that row focused.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public string NullText { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;

        internal string DisplayText
        {
            get { return !string.IsNullOrEmpty(NullText) ? NullText : Buttons.Count > 0 ? Buttons[0].DisplayText : string.Empty; }
        }

        internal void RaiseButtonClick()
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Buttons.Count > 0 ? Buttons[0] : null));
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _valueMember, _displayMember;

        /// <summary>
        /// Columns is only stored. The drop-down lists DisplayMember alone, where DevExpress shows
        /// these columns in its popup.
        /// </summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value; OnChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value; OnChanged(); } }
    }

    public class RepositoryItemCollection : List<RepositoryItem> { }
}
