/*
 * Checks the main form and the standard table form: the table's 147 rows and its headers, that
 * each main button opens its screen, and that the standard button keeps one FormStandard open,
 * counted by the static FormCount.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SIP.Tests
{
	public class ProgramTests
	{
		[Fact]
		public void FormStandardListsTheWholeTableWithRomanianHeaders()
		{
			using (FormStandard form = new FormStandard())
			{
				DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");
				Assert.Equal(147, grid.Rows.Count);
				Assert.Equal(new[] { "Tip constructie", "Categorie", "Functia constructiei", "Rw [dB]", "Lnw [dB]" },
					grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
				Assert.Equal("perete", grid.Rows[0].Cells[0].Value);
				// Rows with no required Lnw show an empty string, while others hold a float such
				// as 62.
				Assert.Equal("", grid.Rows[0].Cells[4].Value);
				Assert.Equal("planseu", grid.Rows[10].Cells[0].Value);
				Assert.Equal(62f, grid.Rows[10].Cells[4].Value);
			}
		}

		[Fact]
		public void Form1OpensEachScreen()
		{
			using (Form1 form = new Form1())
			{
				form.Show();
				bool constructions = false, materials = false;
				// Each callback is registered before its click and closes the screen it receives.
				Ui.WhenShown<FormConstructionBase>(f => { constructions = true; f.Close(); });
				Ui.Click(form, "buttonConstructions_Click");
				Ui.WhenShown<FormMaterial>(f => { materials = true; f.Close(); });
				Ui.Click(form, "buttonMaterials_Click");
				Assert.True(constructions);
				Assert.True(materials);

				Ui.Click(form, "buttonStandard_Click");
				Assert.Equal(1, FormStandard.FormCount);
				Ui.Click(form, "buttonStandard_Click");
				FormStandard[] open = Application.OpenForms.OfType<FormStandard>().ToArray();
				Assert.Single(open);
				open[0].Close();
				Assert.Equal(0, FormStandard.FormCount);
			}
		}
	}
}
