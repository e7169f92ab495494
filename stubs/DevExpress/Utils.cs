// Stand-in for DevExpress.Utils: DefaultBoolean, appearance objects and a small collection helper, written over System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        readonly Action<AppearanceObject> changed;
        Color backColor;
        Font font;
        public AppearanceObject(Action<AppearanceObject> changed = null) { this.changed = changed; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        /// <summary>
        /// Setting BackColor or Font here leaves Options.UseBackColor and UseFont false, whereas
        /// DevExpress switches them on automatically.
        /// </summary>
        public Color BackColor { get => backColor; set { backColor = value; changed?.Invoke(this); } }
        public Font Font { get => font; set { font = value; changed?.Invoke(this); } }
    }

    // The collection behind Items, Pages, Groups, Columns and similar properties; calls back once per change.
    public class DxCollection<T> : Collection<T>
    {
        readonly Action changed;
        public DxCollection(Action changed = null) { this.changed = changed; }
        public void AddRange(T[] items)
        {
            foreach (T item in items) Items.Add(item);
            Notify();
        }
        protected void Notify() => changed?.Invoke();
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); changed?.Invoke(); }
    }
}
