/*
 * Builds a fixed-size modal confirmation box in code: a caption, a text label sized for a few
 * wrapped lines, and two buttons whose DialogResult values end ShowDialog and become its return
 * value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SIP
{
	/// <summary>
	/// Asks the user to confirm: OK returns DialogResult.OK, Cancel returns DialogResult.Cancel.
	/// </summary>
	public class DialogFormMessage : Form
	{
		private Label labelText;
		private Button buttonOK;
		private Button buttonCancel;

		public DialogFormMessage(string caption, string text)
		{
			labelText = new Label();
			buttonOK = new Button();
			buttonCancel = new Button();

			labelText.Location = new Point(12, 12);
			labelText.Size = new Size(316, 70);
			labelText.Text = text;

			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.Location = new Point(172, 90);
			buttonOK.Text = "OK";

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(253, 90);
			buttonCancel.Text = "Cancel";

			// Enter presses OK and Escape presses Cancel, so the keyboard gives the same two
			// results as the mouse.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(340, 125);
			Controls.Add(labelText);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = caption;
		}
	}
}
