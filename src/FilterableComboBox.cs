using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace UCCA
{
    /// <summary>
    /// Keeps the full list, and shows only the items whose text contains what is typed in the box,
    /// ignoring case. Empty text shows them all.
    /// </summary>
    public class FilterableComboBox : ComboBox
    {
        private List<object> allItems = new List<object>();

        public void Clear()
        {
            allItems.Clear();
            Items.Clear();
        }

        public void AddRange(object[] items)
        {
            allItems.AddRange(items);
            Items.AddRange(items);
        }

        protected override void OnTextUpdate(EventArgs e)
        {
            base.OnTextUpdate(e);

            // Replacing the items clears the box, so the typed text and the caret are put back.
            string text = Text;
            Items.Clear();
            Items.AddRange(allItems.Where(item => CultureInfo.InvariantCulture.CompareInfo.IndexOf(item.ToString(), text, CompareOptions.IgnoreCase) >= 0).ToArray());
            Text = text;
            SelectionStart = text.Length;
        }
    }
}
