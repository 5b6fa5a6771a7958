// Stand-in for the maker's client library: a language is a <language>.dct file in the program's
// folder, one "text=translation" a line. No file, as for an empty language, changes nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace UCClient
{
    public class Translation
    {
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public Translation(string application, string language)
        {
            string fn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, language + ".dct");
            if (!File.Exists(fn))
                return;
            foreach (string line in File.ReadAllLines(fn))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    texts[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        public void TranslateComponent(Control control)
        {
            string text;
            if (texts.TryGetValue(control.Text, out text))
                control.Text = text;
            foreach (Control child in control.Controls)
                TranslateComponent(child);
        }
    }
}
