// Stand-in for the outside MAPI mail library (BELMEVELMapi33EmailLib.MAPIWrapper). Names are resolved against
// an address-book file next to the program, AddressBook.xml:
//   <AddressBook><Entry Name="Display Name" Address="mail@address"/>...</AddressBook>
// No mail leaves the machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BELMEVELMapi33EmailLib
{
    public class MAPIWrapper
    {
        public enum BELMEVELReturnType { UnManagedStringBuilder }
        public BELMEVELReturnType _BELMEVELReturnType;

        public static string AddressBookFile { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddressBook.xml"); } }

        /// <summary>
        /// Each name of "a; b" (';' or ',' separated) replaced by the address of the book entry whose name or address
        /// it matches (in any case); a name not in the book stays as typed. Returned as "x; y;".
        /// </summary>
        public string AddressesToResolve(string a, IntPtr h)
        {
            List<KeyValuePair<string, string>> book = ReadBook();
            string resolved = "";
            foreach (string part in (a ?? "").Split(';', ','))
            {
                string name = part.Trim();
                if (name.Length == 0) continue;
                KeyValuePair<string, string> entry = book.Find(x => string.Equals(x.Key, name, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Value, name, StringComparison.OrdinalIgnoreCase));
                resolved += (entry.Value ?? name) + "; ";
            }
            return resolved.TrimEnd(' ');
        }

        /// <summary>The address book as a dialog; the addresses ticked ("x; y;"), or cur when cancelled.</summary>
        public string GetMapiRecipients(string c, IntPtr h, string cur)
        {
            List<KeyValuePair<string, string>> book = ReadBook();
            string current = ";" + AddressesToResolve(cur, h).Replace(" ", "").ToLowerInvariant();
            using (Form dialog = new Form { Text = c, Width = 420, Height = 380, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (KeyValuePair<string, string> entry in book)
                    list.Items.Add(entry.Key + " <" + entry.Value + ">", current.Contains(";" + entry.Value.ToLowerInvariant() + ";"));
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK }, cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                dialog.Controls.Add(list);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok; dialog.CancelButton = cancel;
                if (dialog.ShowDialog(Control.FromHandle(h)) != DialogResult.OK) return cur;
                string chosen = "";
                foreach (int i in list.CheckedIndices) chosen += book[i].Value + "; ";
                return chosen.TrimEnd(' ');
            }
        }

        private static List<KeyValuePair<string, string>> ReadBook()
        {
            List<KeyValuePair<string, string>> book = new List<KeyValuePair<string, string>>();
            if (!File.Exists(AddressBookFile)) return book;
            XmlDocument doc = new XmlDocument();
            doc.Load(AddressBookFile);
            foreach (XmlElement e in doc.SelectNodes("/AddressBook/Entry"))
                book.Add(new KeyValuePair<string, string>(e.GetAttribute("Name"), e.GetAttribute("Address")));
            return book;
        }
    }
}
