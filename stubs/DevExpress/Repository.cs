// Stand-in for DevExpress XtraEditors.Controls and XtraEditors.Repository (editor settings and editor events), written over System.Windows.Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Close }
    public enum TextEditStyles { Standard, DisableTextEditor }
    public enum BorderStyles { Default, NoBorder }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Only the new value is kept here, whereas the DevExpress ChangingEventArgs also exposes
        /// OldValue.
        /// </summary>
        public ChangingEventArgs(object newValue) { NewValue = newValue; }
        public object NewValue { get; set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// This class carries no Button, unlike the DevExpress ButtonPressedEventArgs, whose Button
    /// property tells which editor button was pressed.
    /// </summary>
    public class ButtonPressedEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
        // Raised when a setting that a shown editor displays changes (items, caption, text style, ...).
        internal event EventHandler Changed;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public DxCollection<EditorButton> Buttons { get; } = new DxCollection<EditorButton>();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender) => ButtonClick?.Invoke(sender, new ButtonPressedEventArgs());
    }

    public class ComboBoxItemCollection : DxCollection<object>
    {
        public ComboBoxItemCollection(Action changed) : base(changed) { }
        public void AddRange(ICollection items)
        {
            foreach (object item in items) Items.Add(item);
            Notify();
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(OnChanged); }
        public ComboBoxItemCollection Items { get; }
        // Raised by a shown editor before a user's value is committed; Cancel keeps the old value.
        public event ChangingEventHandler EditValueChanging;
        internal bool RaiseEditValueChanging(object sender, object newValue)
        {
            var e = new ChangingEventArgs(newValue);
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup() { Items = new DxCollection<RadioGroupItem>(OnChanged); }
        public int Columns { get => columns; set { columns = value; OnChanged(); } }
        public DxCollection<RadioGroupItem> Items { get; }
    }

    public class RepositoryItemColorPickEdit : RepositoryItemButtonEdit
    {
        public Color AutomaticColor { get; set; }
    }
}
