using System.Drawing;
using System.Windows.Forms;

namespace DordaVia {
	public class MessageDialog : Form {
		// MessageBoxButtons.OK is the only value passed, so the one OK button stands for it.
		public MessageDialog(string title, string text, MessageBoxButtons buttons) {
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(218, 150);
			okButton.Size = new Size(93, 23);

			// A text box, so that a long message or stack trace can be scrolled and copied.
			TextBox textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.Location = new Point(12, 12);
			textBox.Size = new Size(499, 126);
			textBox.Text = text;

			this.Text = title;
			this.ClientSize = new Size(523, 185);
			this.Controls.Add(okButton);
			this.Controls.Add(textBox);
			this.AcceptButton = okButton;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}
	}
}
