/*
 * Builds a small modal dialog in code that collects two strings for a construction record, a name
 * and a type. Each change in either box runs TextIsChanged, which checks both boxes again. The
 * caller reads NewName and NewType after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SIP
{
	/// <summary>
	/// Asks the name of a construction and its type (the tree root it goes under). OK is on only
	/// while both are filled.
	/// </summary>
	public class NewConstruction : Form
	{
		private Label labelName;
		private Label labelType;
		private TextBox textBoxName;
		private TextBox textBoxType;
		private Button buttonOK;
		private Button buttonCancel;

		public NewConstruction()
		{
			labelName = new Label();
			labelType = new Label();
			textBoxName = new TextBox();
			textBoxType = new TextBox();
			buttonOK = new Button();
			buttonCancel = new Button();

			labelName.Location = new Point(12, 15);
			labelName.AutoSize = true;
			labelName.Text = "Denumire";
			textBoxName.Location = new Point(120, 12);
			textBoxName.Size = new Size(208, 20);
			// 319 chars plus the ending 0 char that Module1.ConvertFromString writes exactly fill
			// the 320-char sName of structConstruction.
			textBoxName.MaxLength = 319;
			textBoxName.TextChanged += new EventHandler(this.TextIsChanged);

			labelType.Location = new Point(12, 45);
			labelType.AutoSize = true;
			labelType.Text = "Tip constructie";
			textBoxType.Location = new Point(120, 42);
			textBoxType.Size = new Size(208, 20);
			// Likewise 85 chars plus the ending 0 char fill the 86-char sType.
			textBoxType.MaxLength = 85;
			textBoxType.TextChanged += new EventHandler(this.TextIsChanged);

			buttonOK.DialogResult = DialogResult.OK;
			// Both boxes start empty, so OK starts disabled, and Enter does not accept the dialog
			// until it is enabled.
			buttonOK.Enabled = false;
			buttonOK.Location = new Point(172, 75);
			buttonOK.Text = "OK";

			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(253, 75);
			buttonCancel.Text = "Cancel";

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(340, 110);
			Controls.Add(labelName);
			Controls.Add(textBoxName);
			Controls.Add(labelType);
			Controls.Add(textBoxType);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Constructie noua";
		}

		public string NewName
		{
			get { return textBoxName.Text; }
		}

		public string NewType
		{
			get { return textBoxType.Text; }
		}

		private void TextIsChanged(object sender, EventArgs e)
		{
			// Only the empty string is refused, so a name or type of spaces alone still counts as
			// filled.
			buttonOK.Enabled = !textBoxName.Text.Equals("") && !textBoxType.Text.Equals("");
		}
	}
}
