/*
 * Builds the start window in code: three fixed-size buttons stacked 55 pixels apart, each wired to
 * a click handler that opens another window. The constructions and materials windows run modally
 * and block this one until closed, while the table of required values opens beside it and leaves
 * this window usable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SIP
{
	/// <summary>
	/// The start window: opens the constructions database, the materials database and the table
	/// of required values.
	/// </summary>
	public class Form1 : Form
	{
		private Button buttonConstructions;
		private Button buttonMaterials;
		private Button buttonStandard;

		public Form1()
		{
			buttonConstructions = new Button();
			buttonMaterials = new Button();
			buttonStandard = new Button();

			buttonConstructions.Location = new Point(20, 20);
			buttonConstructions.Size = new Size(220, 45);
			buttonConstructions.Text = "Baza de constructii";
			buttonConstructions.Click += new EventHandler(this.buttonConstructions_Click);

			buttonMaterials.Location = new Point(20, 75);
			buttonMaterials.Size = new Size(220, 45);
			buttonMaterials.Text = "Baza de materiale";
			buttonMaterials.Click += new EventHandler(this.buttonMaterials_Click);

			buttonStandard.Location = new Point(20, 130);
			buttonStandard.Size = new Size(220, 45);
			buttonStandard.Text = "Valori normate";
			buttonStandard.Click += new EventHandler(this.buttonStandard_Click);

			ClientSize = new Size(260, 195);
			Controls.Add(buttonConstructions);
			Controls.Add(buttonMaterials);
			Controls.Add(buttonStandard);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "SIP";
		}

		private void buttonConstructions_Click(object sender, EventArgs e)
		{
			// ShowDialog returns only when the form closes. A modal form is hidden rather than
			// disposed on close, so the using block disposes it.
			using (FormConstructionBase form = new FormConstructionBase())
			{
				form.ShowDialog(this);
			}
		}

		private void buttonMaterials_Click(object sender, EventArgs e)
		{
			using (FormMaterial form = new FormMaterial())
			{
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// The table is shown modeless, and only while none is open.
		/// </summary>
		private void buttonStandard_Click(object sender, EventArgs e)
		{
			if (FormStandard.FormCount == 0)
			{
				// Showing it with this window as owner keeps the table above the start window and
				// closes it along with it. A form shown modelessly is disposed when it closes, so
				// it is not disposed here.
				new FormStandard().Show(this);
			}
		}
	}
}
