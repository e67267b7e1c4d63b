/*
 * Drives the construction form through its buttons, tree and value grid, and checks what it stores
 * and shows. Each test opens a form, acts on it and often opens a second form afterwards, so the
 * checks depend on constructions outliving the form that made them. Dialogs the form raises are
 * answered by callbacks registered before the click that raises them. Make builds a saved
 * construction that later tests find by type and name in the two-level tree.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SIP.Tests
{
	public unsafe class ConstructionTests
	{
		/// <summary>
		/// Sixteen airborne values, one per grid row; the rating tests reuse them and expect Rw 51
		/// with spectrum terms -2 and -6.
		/// </summary>
		internal static readonly float[] Airborne = { 30, 33, 36, 39, 42, 45, 48, 49, 50, 51, 52, 53, 53, 53, 53, 53 };
		/// <summary>
		/// Sixteen impact values; they rate to Ln,w 59 with term -2 and ΔLw 19.
		/// </summary>
		internal static readonly float[] Impact = { 60, 61, 62, 62, 63, 63, 62, 61, 60, 58, 57, 55, 53, 50, 48, 45 };

		/// <summary>
		/// Shows a form of the given type. Caller is the record a picker fills, and is null for
		/// plain use. DoEvents then handles the messages raised by Show before the test reads any
		/// control.
		/// </summary>
		private static FormConstructionBase Open(int formType = 0, structConstruction* caller = null)
		{
			FormConstructionBase form = new FormConstructionBase();
			form.FormType = formType;
			form.m_pConstruction = caller;
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static T Get<T>(FormConstructionBase form, string name)
		{
			return Ui.Get<T>(form, name);
		}

		private static TreeView Tree(FormConstructionBase form)
		{
			return Get<TreeView>(form, "treeView1");
		}

		private static DataGridView Grid(FormConstructionBase form)
		{
			return Get<DataGridView>(form, "dataGridViewTable");
		}

		/// <summary>
		/// Looks only at children of root nodes whose text equals the type. It returns null when
		/// either the type or the name is missing, and the removal tests rely on that.
		/// </summary>
		private static TreeNode Node(FormConstructionBase form, string type, string name)
		{
			return Tree(form).Nodes.Cast<TreeNode>().Where(t => t.Text == type)
				.SelectMany(t => t.Nodes.Cast<TreeNode>()).FirstOrDefault(n => n.Text == name);
		}

		/// <summary>
		/// Setting SelectedNode is how the tests make the form show a construction in its controls.
		/// </summary>
		private static void Select(FormConstructionBase form, string type, string name)
		{
			Tree(form).SelectedNode = Node(form, type, name);
		}

		/// <summary>
		/// Queues an answer for the next NewConstruction dialog: it fills name and type and closes
		/// with OK. It must be called before the click that opens the dialog.
		/// </summary>
		private static void AnswerNewConstruction(string name, string type)
		{
			Ui.WhenShown<NewConstruction>(d =>
			{
				Ui.Get<TextBox>(d, "textBoxName").Text = name;
				Ui.Get<TextBox>(d, "textBoxType").Text = type;
				d.DialogResult = DialogResult.OK;
			});
		}

		internal static void New(FormConstructionBase form, string name, string type)
		{
			AnswerNewConstruction(name, type);
			Ui.Click(form, "buttonNew_Click");
		}

		/// <summary>
		/// Writes exactly 16 values as text into column 1, so values needs at least 16 entries and
		/// the grid at least 16 rows.
		/// </summary>
		private static void Type(FormConstructionBase form, float[] values)
		{
			for (int i = 0; i < 16; i++)
			{
				Grid(form).Rows[i].Cells[1].Value = values[i].ToString();
			}
		}

		/// <summary>
		/// Reads column 1 of every row as a string. Stored values come back with one decimal, so 30
		/// reads as "30.0".
		/// </summary>
		private static string[] Values(FormConstructionBase form)
		{
			return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray();
		}

		private static string ResultText(FormConstructionBase form)
		{
			return Get<TextBox>(form, "textBoxResultText").Text;
		}

		/// <summary>
		/// Makes a construction with the airborne example values, saved.
		/// </summary>
		private static void Make(string name, string type)
		{
			// The form is disposed before the caller opens its own, so the caller sees the
			// construction only through what Save kept.
			using (FormConstructionBase form = Open())
			{
				New(form, name, type);
				Type(form, Airborne);
				Ui.Click(form, "buttonSave_Click");
			}
		}

		[Fact]
		public void ANewConstructionIsStoredSelectedAndEditable()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Perete nou", "Pereti noi");
				Assert.Equal("Perete nou", Tree(form).SelectedNode.Text);
				Assert.Equal("Pereti noi", Tree(form).SelectedNode.Parent.Text);
				// A new construction starts at 0.0 in every row, with its value column writable
				// and Save enabled.
				Assert.All(Values(form), v => Assert.Equal("0.0", v));
				Assert.False(Grid(form).Columns[1].ReadOnly);
				Assert.True(Get<Button>(form, "buttonSave").Enabled);
			}
			// A fresh form already lists the construction, so New stores it at once, before any
			// Save.
			using (FormConstructionBase form = Open())
			{
				Assert.NotNull(Node(form, "Pereti noi", "Perete nou"));
			}
		}

		[Fact]
		public void SaveStoresTheTypedValuesAndTheirRating()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Perete salvat", "Pereti");
				Type(form, Airborne);
				// The required value 50 lies below the rating 51, so the result stays black; the
				// red case below uses 52.
				Get<TextBox>(form, "textBoxResultValue").Text = "50";
				Get<MaskedTextBox>(form, "maskedTextBoxDiametar").Text = "0.250";
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal("Rw = 51 ( -2, -6 ) dB ", ResultText(form));
				Assert.Equal(Color.Black, Get<TextBox>(form, "textBoxResultText").ForeColor);
				Assert.Equal("Perete salvat", Tree(form).SelectedNode.Text);
			}
			// Reopened, the construction shows its saved values read-only, with Save disabled.
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete salvat");
				Assert.Equal(Airborne.Select(v => v.ToString("0.0")), Values(form));
				Assert.Equal("Rw = 51 ( -2, -6 ) dB ", ResultText(form));
				Assert.Equal("50", Get<TextBox>(form, "textBoxResultValue").Text);
				Assert.Equal("0.250", Get<MaskedTextBox>(form, "maskedTextBoxDiametar").Text);
				Assert.True(Grid(form).Columns[1].ReadOnly);
				Assert.False(Get<Button>(form, "buttonSave").Enabled);
			}
		}

		[Fact]
		public void ImpactValuesAreSavedAfterTheRadioButtons()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Planseu salvat", "Planseuri");
				// rb1 switches the grid to the impact set, so the values typed after it are saved
				// and rated as impact values.
				Get<RadioButton>(form, "rb1").Checked = true;
				Type(form, Impact);
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal("Ln,w = 59 (-2) dB; ΔLw= 19 dB", ResultText(form));

				// rb2 shows the airborne set, still at zero, and its empty rating. Switching back
				// restores the impact values, so each radio button keeps its own set.
				Get<RadioButton>(form, "rb2").Checked = true;
				Assert.All(Values(form), v => Assert.Equal("0.0", v));
				Assert.Equal("Rw = 0 ( 0, 0 ) dB ", ResultText(form));
				Get<RadioButton>(form, "rb1").Checked = true;
				Assert.Equal(Impact.Select(v => v.ToString("0.0")), Values(form));
			}
		}

		[Fact]
		public void SaveWithNoValuesShowsTheMessageAndRatesNothing()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Perete gol", "Pereti");
				// The box catcher is set up before the click and, when called, returns the text of
				// the box that click raised.
				System.Func<string> message = Ui.DismissMessageBox();
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal("Nu au fost introduse valori in tabel!", message());
			}
		}

		[Fact]
		public void SaveWithNoNodeSelectedStoresTheConstruction()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Perete neselectat", "Pereti");
				// Clearing the selection after New checks that Save does not need a selected node.
				Tree(form).SelectedNode = null;
				Type(form, Airborne);
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal("Rw = 51 ( -2, -6 ) dB ", ResultText(form));
			}
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete neselectat");
				Assert.Equal(Airborne.Select(v => v.ToString("0.0")), Values(form));
			}
		}

		[Fact]
		public void AValueThatIsNoNumberIsNotSavedAndSaysSo()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Perete gresit", "Pereti");
				Type(form, Airborne);
				// One non-numeric cell among valid ones is enough to make the save fail.
				Grid(form).Rows[3].Cells[1].Value = "abc";
				System.Func<string> message = Ui.DismissMessageBox();
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal("Constructia nu a fost salvata!", message());
			}
		}

		[Fact]
		public void ARatingBelowTheTypedValueTurnsTheResultRed()
		{
			using (FormConstructionBase form = Open())
			{
				New(form, "Perete slab", "Pereti");
				Type(form, Airborne);
				// 52 is above the rating 51 of these values, so the result turns red.
				Get<TextBox>(form, "textBoxResultValue").Text = "52";
				Ui.Click(form, "buttonSave_Click");
				Assert.Equal(Color.Red, Get<TextBox>(form, "textBoxResultText").ForeColor);
			}
		}

		[Fact]
		public void ATypeNodeClearsTheView()
		{
			Make("Perete vazut", "Pereti");
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete vazut");
				Assert.Equal("Perete vazut", Get<Label>(form, "label2").Text);
				// Selecting the parent, a type node, empties every cell and the name label and
				// disables Edit.
				Tree(form).SelectedNode = Node(form, "Pereti", "Perete vazut").Parent;
				Assert.All(Values(form), v => Assert.Equal("", v));
				Assert.Equal("", Get<Label>(form, "label2").Text);
				Assert.False(Get<Button>(form, "buttonEdit").Enabled);
			}
		}

		[Fact]
		public void EditSavesIntoThatConstructionAlone()
		{
			// Two constructions under one type show that Edit writes only to the selected one: its
			// first row changes from 30.0 to 20.0 and the neighbour keeps 30.0.
			Make("Perete de editat", "Pereti");
			Make("Perete vecin", "Pereti");
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete de editat");
				Ui.Click(form, "buttonEdit_Click");
				Assert.False(Grid(form).Columns[1].ReadOnly);
				Grid(form).Rows[0].Cells[1].Value = "20";
				Ui.Click(form, "buttonSave_Click");
			}
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete de editat");
				Assert.Equal("20.0", Values(form)[0]);
				Select(form, "Pereti", "Perete vecin");
				Assert.Equal("30.0", Values(form)[0]);
			}
		}

		[Fact]
		public void CopyStoresTheShownConstructionUnderANewName()
		{
			Make("Perete original", "Pereti");
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete original");
				// The copy goes under a different type, Copii, while the original stays under
				// Pereti.
				AnswerNewConstruction("Perete copiat", "Copii");
				Ui.Click(form, "buttonCopy_Click");
				Assert.Equal("Perete copiat", Tree(form).SelectedNode.Text);
				Assert.Equal("Perete copiat", Get<Label>(form, "label2").Text);
			}
			using (FormConstructionBase form = Open())
			{
				Select(form, "Copii", "Perete copiat");
				Assert.Equal(Airborne.Select(v => v.ToString("0.0")), Values(form));
				Assert.Equal("Rw = 51 ( -2, -6 ) dB ", ResultText(form));
				Assert.NotNull(Node(form, "Pereti", "Perete original"));
			}
		}

		[Fact]
		public void RemoveDeletesOnlyOnceConfirmed()
		{
			Make("Perete de sters", "Pereti");
			using (FormConstructionBase form = Open())
			{
				Select(form, "Pereti", "Perete de sters");
				// Cancel leaves the node in place; OK removes it, and a fresh form shows it is
				// gone from storage.
				Ui.WhenShown<DialogFormMessage>(d => d.DialogResult = DialogResult.Cancel);
				Ui.Click(form, "buttonRemove_Click");
				Assert.NotNull(Node(form, "Pereti", "Perete de sters"));

				Ui.WhenShown<DialogFormMessage>(d => d.DialogResult = DialogResult.OK);
				Ui.Click(form, "buttonRemove_Click");
				Assert.Null(Node(form, "Pereti", "Perete de sters"));
			}
			using (FormConstructionBase form = Open())
			{
				Assert.Null(Node(form, "Pereti", "Perete de sters"));
			}
		}

		[Fact]
		public void APickerGetsTheWholeSelectedRecord()
		{
			Make("Perete ales", "Pereti");
			// Passed by address to a form of type 1; Save there fills it with the selected record.
			// The struct is read only after the form is disposed.
			structConstruction picked = new structConstruction();
			using (FormConstructionBase form = Open(1, &picked))
			{
				Select(form, "Pereti", "Perete ales");
				Ui.Click(form, "buttonSave_Click");
			}
			Assert.Equal("Perete ales", new string(picked.sName));
			Assert.Equal("Pereti", new string(picked.sType));
			// fR[15] is the last airborne value, 53, and Rw 51 shows that the rating is copied as
			// well.
			Assert.Equal(53f, picked.fR[15]);
			Assert.Equal(51, picked.Rw);
			Assert.Equal(1, picked.bEditable);
		}

		[Fact]
		public void ANewConstructionNeedsAName()
		{
			using (FormConstructionBase form = Open())
			{
				int roots = Tree(form).Nodes.Count;
				Assert.False(Get<Button>(form, "buttonSave").Enabled);
				// okEnabled starts true, so the assertion passes only if the callback ran and read
				// a disabled OK.
				bool okEnabled = true;
				Ui.WhenShown<NewConstruction>(d =>
				{
					Ui.Get<TextBox>(d, "textBoxType").Text = "Fara nume";
					okEnabled = Ui.Get<Button>(d, "buttonOK").Enabled;
					d.DialogResult = DialogResult.Cancel;
				});
				Ui.Click(form, "buttonNew_Click");
				Assert.False(okEnabled);
				// The cancelled dialog adds no root node.
				Assert.Equal(roots, Tree(form).Nodes.Count);
			}
		}
	}
}
