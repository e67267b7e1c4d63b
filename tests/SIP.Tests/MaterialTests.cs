/*
 * Drives the material form and checks three things: the tree, the fields shown for each material
 * type, and how new, edited and deleted materials reach the database. Persistence is checked by
 * opening another FormMaterial or by ReadDataBase, which returns the stored material names. Two
 * forms open on the same data show what happens when one changes a row the other still holds. The
 * last tests reach the form's data set and adapter directly to plant and remove rows.
 */
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace SIP.Tests
{
	public unsafe class MaterialTests
	{
		/// <summary>
		/// Shows a form that is already built and pumps messages so its load has run; taking the
		/// form lets the picker test use its own constructor.
		/// </summary>
		private static FormMaterial Open(FormMaterial form)
		{
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static TreeView Tree(FormMaterial form)
		{
			return Ui.Get<TreeView>(form, "treeViewMaterial");
		}

		private static TextBox Box(FormMaterial form, string name)
		{
			return Ui.Get<TextBox>(form, name);
		}

		/// <summary>
		/// Searches root nodes and their direct children, so it can pick a type node or a material.
		/// When no node has the text it returns null and clears the selection.
		/// </summary>
		private static TreeNode Select(FormMaterial form, string text)
		{
			TreeNode node = Tree(form).Nodes.Cast<TreeNode>()
				.SelectMany(t => new[] { t }.Concat(t.Nodes.Cast<TreeNode>())).FirstOrDefault(n => n.Text == text);
			Tree(form).SelectedNode = node;
			return node;
		}

		/// <summary>
		/// Reads the stored names through a separate form that is never shown.
		/// </summary>
		private static string[] Stored()
		{
			using (FormMaterial form = new FormMaterial())
			{
				return form.ReadDataBase();
			}
		}

		[Fact]
		public void TheTreeShowsEachTypeAndTheSelectedMaterial()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				// The three root nodes are the material types in this order; the Nodes[1] and
				// Nodes[2] lookups below depend on it.
				Assert.Equal(new[] { "Materiale de constructii", "Materiale poroase absorbante", "Straturi elastice" },
					Tree(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Contains("Vata minerala de sticla", Tree(form).Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));

				Select(form, "Materiale poroase absorbante");
				Assert.Equal("rezistenta la flux de aer", Ui.Get<Label>(form, "labelYoungs").Text);
				Select(form, "Straturi elastice");
				Assert.Equal("10^5 Pa", Ui.Get<Label>(form, "label2").Text);
				// Elastic layers show no damping field.
				Assert.False(Box(form, "textBoxDamping").Visible);

				Select(form, "Beton armat");
				Assert.Equal("modulul lui Young", Ui.Get<Label>(form, "labelYoungs").Text);
				Assert.Equal("Beton armat", Box(form, "textBoxMaterialName").Text);
				Assert.Equal("2400", Box(form, "textBoxDensity").Text);
				Assert.Equal("3.5", Box(form, "textBoxVelocity").Text);
				Assert.False(Ui.Get<Button>(form, "buttonSave").Enabled);
			}
		}

		[Fact]
		public void ANewMaterialIsStoredUnderItsType()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				// The type node is selected first, and the new material lands under that type,
				// Nodes[2].
				Select(form, "Straturi elastice");
				Ui.Click(form, "buttonNewMaterial_Click");
				Box(form, "textBoxMaterialName").Text = "Cauciuc granulat";
				Box(form, "textBoxDensity").Text = "700";
				Box(form, "textBoxYoungs").Text = "12";
				Box(form, "textBoxVelocity").Text = "1.3";
				Ui.Click(form, "buttonSave_Click");
				Assert.Contains("Cauciuc granulat", Tree(form).Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
			using (FormMaterial form = Open(new FormMaterial()))
			{
				Assert.Contains("Cauciuc granulat", Tree(form).Nodes[2].Nodes.Cast<TreeNode>().Select(n => n.Text));
				Select(form, "Cauciuc granulat");
				Assert.Equal("12", Box(form, "textBoxYoungs").Text);
				// Damping was never typed and reads back as 0.
				Assert.Equal("0", Box(form, "textBoxDamping").Text);
			}
		}

		/// <summary>
		/// Types a new Young's modulus for the material, saves and confirms the edit.
		/// </summary>
		private static void Edit(FormMaterial form, string name, string youngs)
		{
			Select(form, name);
			Box(form, "textBoxYoungs").Text = youngs;
			// The confirmation answer is queued before the click that raises it.
			Ui.WhenShown<DialogFormMessage>(d => d.DialogResult = DialogResult.OK);
			Ui.Click(form, "buttonSave_Click");
		}

		[Fact]
		public void AnEditIsStoredOnceConfirmed()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				Edit(form, "Pluta", "25");
			}
			using (FormMaterial form = Open(new FormMaterial()))
			{
				Select(form, "Pluta");
				Assert.Equal("25", Box(form, "textBoxYoungs").Text);
				Assert.Equal("200", Box(form, "textBoxDensity").Text);
			}
		}

		[Fact]
		public void AnEditOfAMaterialChangedMeanwhileSaysItWasNotStored()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				using (FormMaterial other = Open(new FormMaterial()))
				{
					// other changes the row and is disposed first. form still holds the old row,
					// so its edit to 5 is refused and the stored value stays 4.
					Edit(other, "Pasla minerala", "4");
				}
				System.Func<string> message = Ui.DismissMessageBox();
				Edit(form, "Pasla minerala", "5");
				Assert.Equal("Modificarile nu au fost salvate!", message());
			}
			using (FormMaterial form = Open(new FormMaterial()))
			{
				Select(form, "Pasla minerala");
				Assert.Equal("4", Box(form, "textBoxYoungs").Text);
			}
		}

		[Fact]
		public void ADeleteNeedsConfirmation()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				Select(form, "Sticla");
				Ui.WhenShown<DialogFormMessage>(d => d.DialogResult = DialogResult.Cancel);
				Ui.Click(form, "buttonDelete_Click");
				Assert.Contains("Sticla", Stored());

				Ui.WhenShown<DialogFormMessage>(d => d.DialogResult = DialogResult.OK);
				Ui.Click(form, "buttonDelete_Click");
				Assert.Null(Select(form, "Sticla"));
			}
			Assert.DoesNotContain("Sticla", Stored());
		}

		[Fact]
		public void AValueThatIsNoNumberStoresNothing()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				Select(form, "Materiale de constructii");
				Ui.Click(form, "buttonNewMaterial_Click");
				Box(form, "textBoxMaterialName").Text = "Beton usor";
				// A density that is not a number makes the save fail with a message and store
				// nothing.
				Box(form, "textBoxDensity").Text = "usor";
				System.Func<string> message = Ui.DismissMessageBox();
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal("Campurile sunt completate incorect!", message());
			}
			Assert.DoesNotContain("Beton usor", Stored());
		}

		[Fact]
		public void PickerModeHandsTheMaterialToItsCaller()
		{
			// The form writes through this address; the fields are read only after the form is
			// disposed.
			structMaterial material;
			using (FormMaterial form = Open(new FormMaterial(&material)))
			{
				Select(form, "Beton armat");
				Ui.Click(form, "buttonSave_Click");
			}
			Assert.Equal(2400f, material.m_fDensity);
			Assert.Equal(30f, material.m_fYoungs);
			Assert.Equal(3.5f, material.m_fVelocity);
			Assert.Equal(0.6f, material.m_fDamping);
			Assert.Equal("Beton armat", new string(material.m_sName));
			Assert.Equal("Materiale de constructii", new string(material.m_sMaterialCategory));
		}

		/// <summary>
		/// Applies change to the form's material table and writes it back. The adapter is found by
		/// field name and its Update is called by reflection. The table is returned so the caller
		/// can compare against it.
		/// </summary>
		private static DataTable Update(FormMaterial form, System.Action<DataTable> change)
		{
			DataTable table = Ui.Get<materialDataSet>(form, "dataSetMaterial").Materijali;
			change(table);
			object adapter = Ui.Get<object>(form, "oleDbDataAdapterMaterial");
			adapter.GetType().GetMethod("Update").Invoke(adapter, new object[] { table });
			return table;
		}

		[Fact]
		public void AFailedReadClosesTheDatabase()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				// Plants a row with no name through form's own adapter.
				Update(form, t => t.Rows.Add(null, null, 1, 1.0, 1.0, 1.0, 1.0));
				using (FormMaterial other = Open(new FormMaterial()))
				{
					// A material with no name ends the read with an error.
					form.ReadDataBase();
					// other deletes the nameless row. form's next read must then succeed and list
					// every remaining name, so the failed read left the database usable.
					DataTable table = Update(other, t => t.Select("MaterialName IS NULL")[0].Delete());
					Assert.Equal(table.Rows.Cast<DataRow>().Select(r => (string)r["MaterialName"]), form.ReadDataBase());
				}
			}
		}

		[Fact]
		public void ReadDataBaseGivesEveryMaterialName()
		{
			using (FormMaterial form = Open(new FormMaterial()))
			{
				// The comparison is in table order, so ReadDataBase must return the names in the
				// order of the data set's rows.
				DataTable table = Ui.Get<materialDataSet>(form, "dataSetMaterial").Materijali;
				Assert.Equal(table.Rows.Cast<DataRow>().Select(r => (string)r["MaterialName"]), form.ReadDataBase());
			}
		}
	}
}
