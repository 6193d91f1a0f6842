using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Zaltabex.OutlookTodoPane.Util
{
    /// <summary>
    /// General helpers; the licence members are in Utility.License.cs.
    /// </summary>
    public static partial class Utility
    {
        public static string XmlSerialize<T>(T obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T XmlDeserialize<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Brightness as the eye sees it, 0 (black) to 255 (white); callers put white text on
        /// colours of 151 or less.
        /// </summary>
        public static int PerceivedBrightness(this Color color)
        {
            return (int)Math.Sqrt(color.R * color.R * 0.299 + color.G * color.G * 0.587 + color.B * color.B * 0.114);
        }

        /// <summary>
        /// Small modal input form; value is the text shown at start and the text entered after OK.
        /// </summary>
        public static DialogResult ShowInputBox(string title, string prompt, ref string value)
        {
            using (Form form = new Form())
            {
                Label label = new Label() { Text = prompt, AutoSize = true, Location = new Point(9, 12) };
                TextBox textBox = new TextBox() { Text = value, Bounds = new Rectangle(12, 34, 292, 20), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };
                Button buttonOk = new Button() { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(148, 68, 75, 23) };
                Button buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(229, 68, 75, 23) };

                form.Text = title;
                form.ClientSize = new Size(316, 103);
                form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                DialogResult result = form.ShowDialog();
                value = textBox.Text;
                return result;
            }
        }
    }
}
