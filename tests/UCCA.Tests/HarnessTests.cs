/*
 * Checks the add-in picker. A first start in a fresh home lists the one add-in found, and the next
 * start in that home selects the saved choice. The filtering combo box narrows its items as text
 * is typed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UCCA.Tests
{
    public class HarnessTests
    {
        [Fact]
        public void StartListsTheAddinAndTheNextStartSelectsTheSavedOne()
        {
            // Both runs share this home, so what the first run's ui.Create leaves there is what
            // the second run reads back.
            string home = Ui.NewHome();
            Ui.Run(ui =>
            {
                Assert.Equal("select addin to use (1 found):", ui.Get<Label>("label10").Text);
                object entry = ui.Get<ComboBox>("comboBoxAddins").Items[0];
                Assert.Equal("Local CRM (CLEAM-)", entry.ToString());
                Assert.Equal(16, ((Image)entry.GetType().GetField("Icon").GetValue(entry)).Width);
                ui.Create();
            }, home);
            Ui.Run(ui =>
            {
                Assert.Equal("Local CRM (CLEAM-)", ui.Get<ComboBox>("comboBoxAddins").Text);
                Assert.Equal("Addins.LocalCrm.ContactsAddin", ui.Get<ComboBox>("comboBoxClass").Text);
            }, home);
        }

        [Fact]
        public void TypingInTheAddinBoxNarrowsTheList()
        {
            var box = new FilterableComboBox();
            box.AddRange(new object[] { "Local CRM", "Sugar", "salesforce.com" });
            Func<string, string[]> type = text =>
            {
                box.Text = text;
                Ui.Raise(box, "OnTextUpdate", EventArgs.Empty);
                return box.Items.Cast<string>().ToArray();
            };
            // Matching is a case-insensitive contains test: S keeps the two items with an s in
            // either case, and crm matches mid-text. Empty text restores all three, but after
            // Clear there is nothing left to restore.
            Assert.Equal(new[] { "Sugar", "salesforce.com" }, type("S"));
            Assert.Equal(new[] { "Local CRM" }, type("crm"));
            Assert.Empty(type("xyz"));
            Assert.Equal(3, type("").Length);
            box.Clear();
            Assert.Empty(type(""));
        }
    }
}
