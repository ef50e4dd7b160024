using System.Drawing;
using System.Windows.Forms;

namespace DordaVia {
	public class MessageDialog : Form {
		// MessageBoxButtons.OK is the only value passed, so the one OK button stands for it.
		public MessageDialog(string title, string text, MessageBoxButtons buttons) {
			// A text box, so that a long message or stack trace can be scrolled and copied.
			TextBox textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.Size = new Size(499, 126);
			textBox.Text = text;
			LayOut(this, title, textBox);
		}

		// Makes a fixed dialog of the content with an OK button below it that closes the dialog.
		internal static void LayOut(Form dialog, string title, Control content) {
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Size = new Size(93, 23);
			content.Location = new Point(12, 12);
			okButton.Location = new Point(12 + (content.Width - okButton.Width) / 2, content.Bottom + 12);

			dialog.Text = title;
			dialog.ClientSize = new Size(content.Right + 12, okButton.Bottom + 12);
			dialog.Controls.Add(okButton);
			dialog.Controls.Add(content);
			dialog.AcceptButton = okButton;
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.MaximizeBox = false;
			dialog.MinimizeBox = false;
			dialog.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
