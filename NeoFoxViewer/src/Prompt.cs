/*
 * Builds a fixed-size modal input box on the fly, with a label, a text box and OK and Cancel
 * buttons, and disposes it when the call returns.
 */
using System.Windows.Forms;

namespace NeoFoxViewer
{
    /// <summary>
    /// A small input box.
    /// </summary>
    public static class Prompt
    {
        /// <summary>
        /// Asks for one line of text; returns it, or "" when cancelled.
        /// </summary>
        public static string ShowDialog(string text, string caption)
        {
            // The using block disposes the form and its controls once ShowDialog returns, so
            // textBox.Text is read inside the block, before that happens.
            using (Form prompt = new Form())
            {
                prompt.Width = 400;
                prompt.Height = 150;
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.StartPosition = FormStartPosition.CenterParent;
                prompt.Text = caption;
                Label label = new Label() { Left = 20, Top = 15, Width = 340, Text = text };
                TextBox textBox = new TextBox() { Left = 20, Top = 40, Width = 340 };
                Button ok = new Button() { Text = "OK", Left = 200, Width = 75, Top = 75, DialogResult = DialogResult.OK };
                Button cancel = new Button() { Text = "Cancel", Left = 285, Width = 75, Top = 75, DialogResult = DialogResult.Cancel };
                prompt.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                // Enter picks OK and Escape picks Cancel; each button's DialogResult closes the
                // form.
                prompt.AcceptButton = ok;
                prompt.CancelButton = cancel;
                // Cancel, Escape and closing the window all give "", so a caller can't tell them
                // from OK with an empty box.
                return prompt.ShowDialog() == DialogResult.OK ? textBox.Text : "";
            }
        }
    }
}
