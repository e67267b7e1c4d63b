/*
 * Shows the materials in an OLE DB (Jet) database as a tree of material types and their materials.
 * The form either edits that database or hands one chosen material back to a caller. With the
 * pointer constructor the form is a picker: the value boxes are read-only, and the save button,
 * captioned OK., copies the shown values into the caller's struct and closes the form. With the
 * parameterless constructor the form edits the Materijali table through one data adapter, whose
 * insert, update and delete commands are built in InitComponents. InitComponents runs from both
 * constructors and opens BeginInit and SuspendLayout; FormMaterial_Load closes both after adding
 * the controls and filling the two tables. The tree is built on Shown, and each selection runs
 * SelectNode, which sets the captions and fills the boxes that buttonSave_Click and
 * buttonDelete_Click later read.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System;
using System.Text;
using System.Drawing;

namespace SIP
{
	/// <summary>
	/// Summary description for FormMaterial.
	/// </summary>
	public class FormMaterial : Form
	{
		/// <summary>
		/// Struct that the picker writes on OK; null selects database-edit mode, and every handler
		/// branches on it. buttonSave_Click writes through this pointer, so the struct must stay
		/// valid at this address until the form closes.
		/// </summary>
		private unsafe structMaterial * m_pMaterial;
        /// <summary>
        /// Top level holds one node per MaterialType row, in row order, and level 1 holds material
        /// names. Only these two levels are ever added, and the handlers decide what to do from the
        /// selected node's Level and its parent's text.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewMaterial;
		private System.Windows.Forms.TextBox textBoxDensity;
		private System.Windows.Forms.TextBox textBoxYoungs;
		private System.Windows.Forms.TextBox textBoxVelocity;
		private System.Windows.Forms.TextBox textBoxDamping;
		private System.Windows.Forms.Label labelDensity;
		private System.Windows.Forms.Label labelYoungs;
		private System.Windows.Forms.Label labelVelocity;
		private System.Windows.Forms.Label labelDamping;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonNewMaterial;
		/// <summary>
		/// Read-only except after buttonNewMaterial_Click; SelectNode locks it again when it shows
		/// a material. Save and delete look rows up by its text, not by the selected node's text.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxMaterialName;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
		/// <summary>
		/// Shared by every command below. The adapters open and close it around Fill and Update,
		/// and ReadDataBase opens it directly.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbMaterialConnection;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		/// <summary>
		/// Carries all four commands for Materijali; Update sends each pending added, modified or
		/// deleted row of that table.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapterMaterial;
		/// <summary>
		/// Select only: the type table is read here and never written back.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapterMaterialType;
		/// <summary>
		/// Holds the Materijali and MaterialType tables filled in Load. Type rows are reached both
		/// by position (SelectNode, buttonDelete_Click) and by name (save and the duplicate-name
		/// lookup).
		/// </summary>
		private materialDataSet dataSetMaterial;
		/// <summary>
		/// Text of the parent type node of the last selected material node. It stays null until a
		/// material node is selected and is copied into the caller's struct on OK.
		/// </summary>
		private string mMaterialCategory;

        /// <summary>
        /// Indexed by MaterialType row position in CreateTreeNodes. A false entry leaves that type
        /// node without children. Callers can change it only before the form is shown, because the
        /// tree is built once, on Shown.
        /// </summary>
        public bool[] ShowMaterial = new bool[10] { true, true, true, true, true, true, true, true, true, true };

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Opens the form as a picker for the struct at pMaterial. InitComponents creates the
		/// controls, so the locks below must come after it. New and delete stay disabled for good,
		/// because SelectNode enables them only when the pointer is null.
		/// </summary>
		public unsafe FormMaterial(structMaterial * pMaterial)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_pMaterial = pMaterial;
			InitComponents();

			// In picker mode materials can only be chosen, not created or removed.
			buttonDelete.Enabled = false;
			buttonNewMaterial.Enabled = false;

			// The values shown come only from the selected row; the user cannot type over them.
			textBoxDamping.ReadOnly = true;
			textBoxDensity.ReadOnly = true;
			textBoxMaterialName.ReadOnly = true;
			textBoxVelocity.ReadOnly = true;
			textBoxYoungs.ReadOnly = true;

			// The caption and enabled state last for the form's life, because
			// TextMaterialNameIsChanged and TextBoxIsChanged act only when the pointer is null.
			buttonSave.Text = "OK.";
			buttonSave.Enabled = true;
        }

        public unsafe FormMaterial()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Null puts every handler in edit mode. Save and delete start disabled from
            // InitComponents; new starts enabled and unlocks the name box.
            m_pMaterial = null;
            InitComponents();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		void DisposeComponents()
		{
			// Called from Dispose(true) before the base Form disposal.
			if( components != null )
				components.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaterial));
			this.SuspendLayout();
			// 
			// FormMaterial
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 504);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMaterial";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Baza materijala";
			this.Load += new System.EventHandler(this.FormMaterial_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Finishes the setup that InitComponents started: it adds the controls, ends the data
		/// set's BeginInit and the SuspendLayout, and fills both tables. The size and title set
		/// here replace the ones from InitializeComponent. An exception from Fill is not caught in
		/// this method.
		/// </summary>
		private void FormMaterial_Load(object sender, System.EventArgs e)
		{
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 375);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxMaterialName);
			this.Controls.Add(this.buttonNewMaterial);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.labelDamping);
			this.Controls.Add(this.labelVelocity);
			this.Controls.Add(this.labelYoungs);
			this.Controls.Add(this.labelDensity);
			this.Controls.Add(this.textBoxDamping);
			this.Controls.Add(this.textBoxVelocity);
			this.Controls.Add(this.textBoxYoungs);
			this.Controls.Add(this.textBoxDensity);
			this.Controls.Add(this.treeViewMaterial);
			this.Name = "FormMaterial";
			this.Text = "Baza de materiale";

			// Attached here so that CreateTreeNodes, raised when the form is first displayed, runs
			// after the two Fill calls below have loaded the tables.
			Shown += new EventHandler(CreateTreeNodes);

			((System.ComponentModel.ISupportInitialize)(this.dataSetMaterial)).EndInit();
			// Ends the SuspendLayout opened in InitComponents; PerformLayout then lays out the
			// controls just added.
			this.ResumeLayout(false);
			this.PerformLayout();

			// Both tables must be loaded before any selection, because SelectNode reads
			// MaterialType rows 0 to 2 and searches Materijali by name.
			oleDbDataAdapterMaterial.Fill(dataSetMaterial.Materijali);
			oleDbDataAdapterMaterialType.Fill(dataSetMaterial.MaterialType);
        }

        /// <summary>
        /// Adds one top node per MaterialType row, in row order, then adds each material whose
        /// CategoryName equals that row's ID. For example, a type row with ID 3 collects the
        /// materials with CategoryName 3.
        /// Any exception ends the build, and the nodes added before it stay in the tree.
        /// </summary>
        private void CreateTreeNodes(object sender, EventArgs e)
		{
			try
			{
				// MaterialType column 0 is ID and column 1 the type name. In Materijali, column 1
				// is the name and column 2 is CategoryName, following the column order of the two
				// select commands.
				int i, j, k, MaterialTypeRows = dataSetMaterial.MaterialType.Rows.Count;

				for (i = 0; i < MaterialTypeRows; i++)
				{
					DataRow dataRow = dataSetMaterial.MaterialType.Rows[i];
					// The type name becomes the node text. SelectNode and buttonSave_Click later
					// find the type row again by matching this text.
					TreeNode typeTreeNode = new TreeNode(dataRow.ItemArray[1].ToString());
					treeViewMaterial.Nodes.Add(typeTreeNode);
					// With more than ten type rows, ShowMaterial[10] throws and the catch ends the
					// build after the eleventh type node has been added.
					if (ShowMaterial[i] == true)
					{
						int MaterialRows = dataSetMaterial.Materijali.Rows.Count;
					    // Every material is scanned once for each shown type, so the work is types
					    // times materials.
					    for (j = 0; j < MaterialRows; j++)
					    {
						    dataRow = dataSetMaterial.Materijali.Rows[j];
						    string materialName = dataRow.ItemArray[1].ToString();
						    // object.Equals matches only when both values are boxed Int32, as the
						    // CategoryName and ID columns hold them.
						    if (dataRow.ItemArray[2].Equals(dataSetMaterial.MaterialType.Rows[i].ItemArray[0]))
						    {
							    // A material whose CategoryName matches no type ID gets no node,
							    // so it never appears in the tree.
							    TreeNode materialNode = new TreeNode(materialName);
							    typeTreeNode.Nodes.Add(materialNode);
						    }
					    }
					}
				}
			}
			catch (Exception)
			{
				string str2 = "SIP::FormMaterial::CreateTreeNodes" + ": Error";
			}
		}

		/// <summary>
		/// Runs after each tree selection. It picks the caption layout from the node's type name
		/// (the node itself at level 0, its parent at level 1), compared with the names in
		/// MaterialType rows 0, 1 and 2. Then a material node fills the boxes from its row, and a
		/// type node clears them.
		/// </summary>
		private unsafe void SelectNode(object sender, TreeViewEventArgs e)
		{
			try
			{
                // If no earlier branch matched and MaterialType has fewer rows than an index
                // compared here, the row access throws and the catch ends the handler before any
                // box is filled. Two types with the same name always take the earlier branch.
                if ((e.Node.Level == 1 &&
					 e.Node.Parent.Text.Equals(dataSetMaterial.MaterialType.Rows[0].ItemArray[1].ToString())) ||
					 (e.Node.Level == 0 &&
					 e.Node.Text.Equals(dataSetMaterial.MaterialType.Rows[0].ItemArray[1].ToString())))
				{
					labelYoungs.Text = "modulul lui Young";
					labelVelocity.Text = "viteza undelor longitudinale";
					labelDamping.Text = "Factorul de amortizare interna";
					textBoxDamping.Visible = true;
					labelDamping.Visible = true;
					label2.Text = "GPa";
					label3.Text = "km/s";
                    label4.Visible = true;
                    label7.Visible = true;
                    label8.Visible = false;
					// Edit mode only: the first and third type layouts allow new and delete.
					if (m_pMaterial == null)
					{
						buttonNewMaterial.Enabled = true;
						buttonDelete.Enabled = true;
					}
				}
                else if ((e.Node.Level == 1 &&
                         e.Node.Parent.Text.Equals(dataSetMaterial.MaterialType.Rows[1].ItemArray[1].ToString())) ||
                         (e.Node.Level == 0 &&
                         e.Node.Text.Equals(dataSetMaterial.MaterialType.Rows[1].ItemArray[1].ToString())))
				{
					// The second type reuses the same three boxes for other quantities. The
					// columns written stay YoungsModulus, LongitudinalWavesVelocity and Damping.
					labelYoungs.Text = "rezistenta la flux de aer";
					labelVelocity.Text = "porozitate";
					labelDamping.Text = "Factor de structura";
					textBoxDamping.Visible = true;
					labelDamping.Visible = true;
					label2.Text = "kg/s x m";
					label3.Text = "%";
                    label4.Visible = true;
                    label7.Visible = false;
                    // label8 is the small "3" beside label2 that completes this layout's unit.
                    label8.Visible = true;
					// New and delete are disabled while a node of the second type is selected.
					if (m_pMaterial == null)
					{
						buttonNewMaterial.Enabled = false;
						buttonDelete.Enabled = false;
					}
				}

                else if ((e.Node.Level == 1 &&
                         e.Node.Parent.Text.Equals(dataSetMaterial.MaterialType.Rows[2].ItemArray[1].ToString())) ||
                         (e.Node.Level == 0 &&
                         e.Node.Text.Equals(dataSetMaterial.MaterialType.Rows[2].ItemArray[1].ToString())))
				{
					labelYoungs.Text = "modulul lui Young";
					labelVelocity.Text = "factorul de reducere a grosimii";
					// The third type has no damping value. Its box is hidden, and buttonSave_Click
					// writes "0" for a new row and leaves Damping unchanged on an edit.
					labelDamping.Text = "";
					textBoxDamping.Visible = false;
					labelDamping.Visible = false;
					label2.Text = "10^5 Pa";
					label3.Text = "(b0/b)";
                    label4.Visible = false;
                    label7.Visible = false;
                    label8.Visible = false;
					if (m_pMaterial == null)
					{
						buttonNewMaterial.Enabled = true;
						buttonDelete.Enabled = true;
					}
				}

				if (e.Node.Level == 1)
				{
					// Kept for the picker, which copies this type name into the struct on OK.
					mMaterialCategory = e.Node.Parent.Text;
					// Quotes are doubled for the DataTable.Select filter, so the name a'b becomes
					// MaterialName='a''b'.
					String selectStr = "MaterialName='" + e.Node.Text.Replace("'", "''") + "'";
					DataRow[] foundRows =
						dataSetMaterial.Materijali.Select(selectStr);
					int rows = foundRows.Length;

					if (rows > 0)
					{
						int i = 0;
						// The same name can exist under several types. The row shown is the first
						// whose CategoryName equals the ID of the type named by the parent node.
						// For example, with the name under types 1 and 3 and a parent of type 3,
						// the row with CategoryName 3 is shown. If no row matches, the first found
						// row is used; if the type name matches no row, foundTypeRows[0] throws
						// into the catch.
						if (rows > 1)
						{
							string rowsFound;
							int tmp = foundRows.Length;
							rowsFound = "Baza sadrži \"" + e.Node.Text + "\" zapis ukupno: " +
								tmp.ToString();

							string typeSelectStr;
							if (treeViewMaterial.SelectedNode.Level == 1)
							{
								typeSelectStr = "MaterialType='" + treeViewMaterial.SelectedNode.Parent.Text.Replace("'", "''") + "'";
							}
							else
							{
								typeSelectStr = "MaterialType='" + treeViewMaterial.SelectedNode.Text.Replace("'", "''") + "'";
							}
							DataRow[] foundTypeRows =
								dataSetMaterial.MaterialType.Select(typeSelectStr);

							for (int j = 0; j < foundRows.Length; j++)
							{
								// CategoryName and ID are compared as strings, so the two columns
								// need not share a boxed type here.
								if (foundRows[j].ItemArray[2].ToString().Equals(foundTypeRows[0].ItemArray[0].ToString()))
								{
									i = j;
									break;
								}
							}
						}
                        // Columns follow the select command: 1 name, 3 density, 4 modulus, 5
                        // velocity, 6 damping. Setting these texts raises
                        // TextMaterialNameIsChanged and TextBoxIsChanged, which may enable save.
                        textBoxMaterialName.Text = foundRows[i].ItemArray[1].ToString();
						// Relocks the name, ending any new-material entry that
						// buttonNewMaterial_Click started.
						textBoxMaterialName.ReadOnly = true;

                        textBoxDensity.Text = foundRows[i].ItemArray[3].ToString();
                        textBoxYoungs.Text = foundRows[i].ItemArray[4].ToString();
                        textBoxVelocity.Text = foundRows[i].ItemArray[5].ToString();
                        textBoxDamping.Text = foundRows[i].ItemArray[6].ToString();
					}
					// Save is disabled only after the boxes are filled, because the TextChanged
					// handlers raised by those assignments can enable it. After this, editing a
					// value enables it again as an update.
					if (m_pMaterial == null)
					{
						buttonSave.Enabled = false;
					}
				}
				else
				{
					// The name is cleared first, so TextBoxIsChanged, raised by the later clears,
					// sees an empty name and does not enable save. In picker mode the boxes stay
					// empty, and OK then fails to parse and shows the input message.
					textBoxMaterialName.Text = "";
					textBoxDamping.Text = "";
					textBoxDensity.Text = "";
					textBoxVelocity.Text = "";
					textBoxYoungs.Text = "";
					// Delete, enabled above for the first and third types, is turned off again for
					// type nodes, so it stays enabled only for their material nodes.
					buttonDelete.Enabled = false;
				}
			}
			catch (Exception)
			{
				string str = "SIP::FormMaterial::SelectNode" + ": Error";
			}
		}

		private void TreeView_Update(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Only unlocks the name box, because the value boxes are already editable in edit mode.
        /// Typing a non-empty name then enables save through TextMaterialNameIsChanged, and
        /// buttonSave_Click inserts a row when no material of that name exists under the selected
        /// type.
        /// </summary>
        private void buttonNewMaterial_Click(object sender, EventArgs e)
		{
            textBoxMaterialName.ReadOnly = false;
        }

		/// <summary>
		/// After the user confirms, deletes the material named in the name box from the table and
		/// the database, then removes the selected node. Only material nodes act, and a name that
		/// matches no row does nothing. With no selected node, reading Level throws, and the catch
		/// shows the not-deleted message.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (treeViewMaterial.SelectedNode.Level == 1)
				{
					// The lookup key is the name box text, which SelectNode filled from the
					// selected row.
					String selectStr = "MaterialName='" + textBoxMaterialName.Text.Replace("'", "''") + "'";
					DataRow[] foundRows =
						dataSetMaterial.Materijali.Select(selectStr);
					if (foundRows.Length > 0)
					{
						string a =
							"Ati selectat " + textBoxMaterialName.Text + "pentru stergere! \r\n\r\nEsti sigur?";
						DialogFormMessage form =
							new DialogFormMessage("Stergere", a);
						// Nothing is marked deleted unless the dialog returns OK.
						if (form.ShowDialog() == DialogResult.OK)
						{
							// With duplicate names, every row whose CategoryName equals the ID of the
							// parent node's type is removed. Type nodes stand in MaterialType row
							// order.
							if (foundRows.Length > 1)
							{
								// For example, a parent at index 1 takes the ID in MaterialType
								// row 1, say 4, and every found row with CategoryName 4 is marked
								// deleted.
								int j = treeViewMaterial.SelectedNode.Parent.Index;
								for (int i = 0; i < foundRows.Length; i++)
								{
									if (foundRows[i]["CategoryName"].ToString().Equals(dataSetMaterial.MaterialType.Rows[j][0].ToString()))
									{
										foundRows[i].Delete();
									}
								}
							}
							else
							{
								// A single match is deleted whatever its CategoryName.
								foundRows[0].Delete();
							}
							// Update runs DeleteCommand. It removes the database row only if every
							// original column value still matches, so the tree node is removed
							// only when Update does not throw. Otherwise the rows are restored.
							oleDbDataAdapterMaterial.Update(dataSetMaterial.Materijali);
							// Reached only when Update has not thrown, so the tree drops the node
							// only after the database change.
							treeViewMaterial.SelectedNode.Remove();
						}
					}
				}
			}
			catch (Exception)
			{
				// RejectChanges restores every row still pending in the table. When several rows
				// were deleted and a later one fails, the rows Update wrote before it have been
				// accepted and stay deleted.
				dataSetMaterial.Materijali.RejectChanges();
				MessageBox.Show("Materialul nu a fost sters!");
				string str2 = "SIP::FormMaterial::buttonDelete_Click" + ": Error";
			}
		}

		/// <summary>
		/// In picker mode, copies the boxes into the caller's struct and closes. In edit mode, the
		/// name box and the selected type decide the action: if no row of that name exists under
		/// that type, a new row and tree node are added; otherwise the matching row is updated
		/// after confirmation.
		/// </summary>
		private unsafe void buttonSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Level is never negative, so this message appears only through the catch, when no
				// node is selected and reading Level throws. Then nothing is saved.
				if (treeViewMaterial.SelectedNode.Level < 0)
				{
                    MessageBox.Show("Trebuie selectat tipul materialului!");
                }
			}
			catch (Exception)
			{
                // No node is selected, so nothing is saved and the form stays open.
                MessageBox.Show("Trebuie selectat tipul materialului!");
				return;
			}

			// Save for Material
			// ***********************************************************************************************************************
			try
			{
				// Values are parsed with the current culture's number format. On a parse error the
				// message is shown and the dialog stays open, but fields assigned before the
				// failing one are already written. For example, a valid density followed by a bad
				// modulus leaves the new density in the struct.
				if (m_pMaterial != null)
				{
					try
					{
						// Convert.ToSingle also throws on empty text, so pressing OK after a type
						// node has cleared the boxes shows the message.
						m_pMaterial->m_fDensity = Convert.ToSingle(textBoxDensity.Text);
						m_pMaterial->m_fYoungs = Convert.ToSingle(textBoxYoungs.Text);
						m_pMaterial->m_fVelocity = Convert.ToSingle(textBoxVelocity.Text);
                        m_pMaterial->m_fDamping = Convert.ToSingle(textBoxDamping.Text);

                        // Name and category are copied only after all four numbers have parsed.
                        // mMaterialCategory is the type of the last selected material node.
                        Module1.ConvertFromString(textBoxMaterialName.Text, m_pMaterial->m_sName);
                        Module1.ConvertFromString(mMaterialCategory, m_pMaterial->m_sMaterialCategory);
						// Close runs only when every assignment above has succeeded.
						Close();
					}
					catch (Exception)
					{
						// The form stays open so the user can pick another material.
						MessageBox.Show("Campurile sunt completate incorect!");
						string str3 = "SIP::FormMaterial::buttonSave_Click" + ": Error";
					}
				}
			// ***********************************************************************************************************************
				else if ((treeViewMaterial.SelectedNode.Level == 1) || (treeViewMaterial.SelectedNode.Level == 0))
				{
					// The name lookup covers every type; the type filter built below narrows the
					// result. The type comes from the selected type node or from the parent of the
					// selected material node.
					String selectStr = "MaterialName='" + textBoxMaterialName.Text.Replace("'", "''") + "'";
					DataRow[] foundRows =
						dataSetMaterial.Materijali.Select(selectStr);

					if (treeViewMaterial.SelectedNode.Level == 1)
					{
						selectStr = "MaterialType='" + treeViewMaterial.SelectedNode.Parent.Text.Replace("'", "''") + "'";
					}
					else
					{
						selectStr = "MaterialType='" + treeViewMaterial.SelectedNode.Text.Replace("'", "''") + "'";
					}
					DataRow[] foundTypeRows =
						dataSetMaterial.MaterialType.Select(selectStr);

					// No material anywhere has this name, so it is inserted under the selected
					// type.
					if (foundRows.Length == 0)
					{
						// Repeats the type lookup, so foundRows now holds the type row. If the
						// type name matches no row, nothing is saved and no message is shown.
						foundRows =
							dataSetMaterial.MaterialType.Select(selectStr);
						if (foundRows.Length > 0)
						{
							DataRow row;
							row = dataSetMaterial.Materijali.NewRow();
							row.BeginEdit();
							// CategoryName takes the type's ID. MaterialID is not set, and the
							// insert command does not send it. The value columns receive the box
							// text; if a column cannot take that text, the assignment throws and
							// the outer catch shows the input message.
							row[2] = foundRows[0].ItemArray[0];
							row[3] = textBoxDensity.Text;
							row[4] = textBoxYoungs.Text;
							row[5] = textBoxVelocity.Text;
							if (textBoxDamping.Visible == true)
							{
								row[6] = textBoxDamping.Text;
							}
							else
							{
								// The hidden damping box of the third type stores 0.
								row[6] = "0";
							}
                            row[1] = textBoxMaterialName.Text;
							row.EndEdit();
							dataSetMaterial.Materijali.Rows.Add(row);
							// The row is written before the node is added, so if Update throws,
							// the tree is unchanged and the outer catch runs; the row then stays
							// in the table as added.
							oleDbDataAdapterMaterial.Update(dataSetMaterial.Materijali);

							TreeNode materialNode = new TreeNode(textBoxMaterialName.Text);
							// A selected material node gets a sibling; a selected type node gets a
							// child.
							if (treeViewMaterial.SelectedNode.Level == 1)
							{
								treeViewMaterial.SelectedNode.Parent.Nodes.Add(materialNode);
							}
							else
							{
								treeViewMaterial.SelectedNode.Nodes.Add(materialNode);
							}
							// Relocking the name and disabling save end the new-material entry.
							// Editing a value enables save again through TextBoxIsChanged.
							textBoxMaterialName.ReadOnly = true;
							buttonSave.Enabled = false;
						}
					}
					else
					{
						// The name exists. isChange marks a row of that name under the selected
						// type, compared as strings. If the type name matches no row,
						// foundTypeRows[0] throws into the outer catch.
						bool isChange = false;
						int i = 0;
						for (int j = 0; j < foundRows.Length; j++)
						{
							if (foundRows[j].ItemArray[2].ToString().Equals(foundTypeRows[0].ItemArray[0].ToString()))
							{
								isChange = true;
								i = j;
								break;
							}
						}
						// The name exists only under other types, so a separate row is inserted
						// for this one. For example, a name held under type 1 gets a new row with
						// CategoryName 3 when a type-3 node is selected.
						if (!isChange)
						{

							if (foundTypeRows.Length > 0)
							{
								DataRow row;
								row = dataSetMaterial.Materijali.NewRow();
								row.BeginEdit();
								row[2] = foundTypeRows[0].ItemArray[0];
								row[3] = textBoxDensity.Text;
								row[4] = textBoxYoungs.Text;
								row[5] = textBoxVelocity.Text;

								if (textBoxDamping.Visible == true)
								{
									row[6] = textBoxDamping.Text;
								}
								else
								{
									row[6] = "0";
								}
                                row[1] = textBoxMaterialName.Text;
								row.EndEdit();
								dataSetMaterial.Materijali.Rows.Add(row);
								// The insert runs as in the branch above; this row's MaterialID is
								// likewise not sent.
								oleDbDataAdapterMaterial.Update(dataSetMaterial.Materijali);

								TreeNode materialNode = new TreeNode(textBoxMaterialName.Text);
								if (treeViewMaterial.SelectedNode.Level == 1)
								{
									treeViewMaterial.SelectedNode.Parent.Nodes.Add(materialNode);
								}
								else
								{
									treeViewMaterial.SelectedNode.Nodes.Add(materialNode);
								}
								textBoxMaterialName.ReadOnly = true;
								buttonSave.Enabled = false;
							}
						}
						else
						{
							// The confirmation names the material and the selected type.
							string a = "Editare material - " + " \"" +
								textBoxMaterialName.Text +
								"\"?\r\n" +
								foundTypeRows[0].ItemArray[1].ToString();
							DialogFormMessage form =
								new DialogFormMessage("Aplicare modificari", a);
							// Nothing is changed unless the dialog returns OK.
							if (form.ShowDialog() == DialogResult.OK)
							{
                                // Fields are written by column name, outside BeginEdit, so each
                                // assignment changes the row at once. If a conversion fails here,
                                // the outer catch runs before Update, and the fields already set
                                // stay pending on the row.
                                foundRows[i]["Density"] = textBoxDensity.Text;
								foundRows[i]["YoungsModulus"] = textBoxYoungs.Text;
								foundRows[i]["LongitudinalWavesVelocity"] = textBoxVelocity.Text;
								// With the box hidden (third type), Damping keeps its stored
								// value.
								if (textBoxDamping.Visible == true)
								{
									foundRows[i]["Damping"] = textBoxDamping.Text;
								}
                                foundRows[i]["MaterialName"] = textBoxMaterialName.Text;
								try
								{
									// UpdateCommand matches the row on MaterialID and all original
									// values. If another writer changed the row, no record is
									// affected and ADO.NET raises DBConcurrencyException. On that
									// exception or an InvalidOperationException the user is told,
									// and the row takes back its original values.
									oleDbDataAdapterMaterial.Update(dataSetMaterial.Materijali);
								}
								catch (InvalidOperationException)
								{
									// Only this row is restored; other pending rows in the table
									// are left as they are.
									foundRows[i].RejectChanges();
									MessageBox.Show("Modificarile nu au fost salvate!");
									string str4 = "SIP::FormMaterial::buttonSave_Click" + ": InvalidOperationException";
								}
								catch (DBConcurrencyException)
								{
									foundRows[i].RejectChanges();
									MessageBox.Show("Modificarile nu au fost salvate!");
									string str5 = "SIP::FormMaterial::buttonSave_Click" + ": DBConcurrencyException";
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			    MessageBox.Show("Campurile sunt completate incorect!");
				string str2 = "SIP::FormMaterial::buttonSave_Click" + ": Error";
			}
		}

		/// <summary>
		/// Acts in edit mode only. While the name box is editable, save is enabled only if the name
		/// is not empty. Every name change, including those SelectNode makes, resets the caption to
		/// the insert wording.
		/// </summary>
		private unsafe void TextMaterialNameIsChanged(object sender, EventArgs e)
		{
			if (m_pMaterial == null)
			{
				try
				{
					if (textBoxMaterialName.ReadOnly == false)
					{
						if (textBoxMaterialName.Text.Equals(""))
						{
							buttonSave.Enabled = false;
						}
						else
						{
							buttonSave.Enabled = true;
						}
					}
					buttonSave.Text = "Salvare in baza";
				}
				catch (Exception)
				{
					string str = "SIP::FormMaterial::TextMaterialNameIsChanged" + ": Error";
				}
			}
		}

		private unsafe void TextBoxIsChanged(object sender, EventArgs e)
		{
			try
			{
				// Shared by the four value boxes. In edit mode, the first change after save was
				// disabled switches the caption to the update wording and enables save if a name
				// is shown. While save is enabled, further changes do nothing.
				if ((buttonSave.Enabled == false) && (m_pMaterial == null))
				{
					buttonSave.Text = "Aplicare modificari";
					if (textBoxMaterialName.Text.Equals(""))
					{
						buttonSave.Enabled = false;
					}
					else
					{
						buttonSave.Enabled = true;
					}
				}
			}
			catch (Exception)
			{
				string str = "SIP::FormMaterial::TextBoxIsChanged" + ": Error";
			}
		}

		/// <summary>
		/// Creates every control, command and adapter; both constructors call it after
		/// InitializeComponent. It calls BeginInit and SuspendLayout without the matching EndInit
		/// and ResumeLayout, and it does not add the controls to the form; FormMaterial_Load does
		/// both.
		/// </summary>
		private void InitComponents()
        {
            this.treeViewMaterial = new System.Windows.Forms.TreeView();
            this.textBoxDensity = new System.Windows.Forms.TextBox();
            this.textBoxYoungs = new System.Windows.Forms.TextBox();
            this.textBoxVelocity = new System.Windows.Forms.TextBox();
            this.textBoxDamping = new System.Windows.Forms.TextBox();
            this.labelDensity = new System.Windows.Forms.Label();
            this.labelYoungs = new System.Windows.Forms.Label();
            this.labelVelocity = new System.Windows.Forms.Label();
            this.labelDamping = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNewMaterial = new System.Windows.Forms.Button();
            this.textBoxMaterialName = new System.Windows.Forms.TextBox();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMaterial));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.oleDbMaterialConnection = new System.Data.OleDb.OleDbConnection();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDataAdapterMaterial = new System.Data.OleDb.OleDbDataAdapter();
            this.oleDbDataAdapterMaterialType = new System.Data.OleDb.OleDbDataAdapter();
            // Its Materijali and MaterialType tables are filled in Load.
            this.dataSetMaterial = new materialDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMaterial)).BeginInit();
            this.SuspendLayout();
            // 
            // oleDbSelectCommand1
            // 
            this.oleDbSelectCommand1.CommandText = "SELECT     MaterialID, MaterialName, CategoryName, Density, YoungsModulus, LongitudinalWavesVelocity, Damping\r\nFROM         Materijali";
            // Every command uses this one connection.
            this.oleDbSelectCommand1.Connection = this.oleDbMaterialConnection;

            // Jet OLE DB provider over an .mdb file under the user's Personal folder. The path is
            // quoted inside the string so spaces in the folder path cannot split it.
            this.oleDbMaterialConnection.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="""
                                                            + System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal )
                                                            + @"\URSA" + @"\Database\Materials\" + "materialROM.mdb" + "\"";
            // 
            // oleDbUpdateCommand1
            // 
            this.oleDbUpdateCommand1.CommandText = "UPDATE `Materijali` SET `MaterialName` = ?, `CategoryName` = ?, `Density` = ?, `YoungsModulus` = ?" +
                                                   ", `LongitudinalWavesVelocity` = ?, `Damping` = ? WHERE ((`MaterialID` = ?) " +
                                                   "AND ((? = 1 AND `MaterialName` IS NULL) OR (`MaterialName` = ?)) AND ((? = 1 AND `CategoryName` IS NULL" +
                                                   ") OR (`CategoryName` = ?)) AND ((? = 1 AND `Density` IS NULL) OR (`Density` = ?)) AND ((? " +
                                                   "= 1 AND `YoungsModulus` IS NULL) OR (`YoungsModulus` = ?)) AND ((? = 1 AND `LongitudinalWa" +
                                                   "vesVelocity` IS NULL) OR (`LongitudinalWavesVelocity` = ?)) AND ((? = 1 AN" +
                                                   "D `Damping` IS NULL) OR (`Damping` = ?)))";
            this.oleDbUpdateCommand1.Connection = this.oleDbMaterialConnection;
            // Optimistic concurrency: the row is matched on its original MaterialID and on each
            // column's original value. OLE DB parameters are positional, so they are added in the
            // exact order of the question marks: six new values, the ID, then an IsNull/Original
            // pair for each column.
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("MaterialName", System.Data.OleDb.OleDbType.VarWChar, 0, "MaterialName"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CategoryName", System.Data.OleDb.OleDbType.Integer, 0, "CategoryName"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Density", System.Data.OleDb.OleDbType.Double, 0, "Density"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("YoungsModulus", System.Data.OleDb.OleDbType.Double, 0, "YoungsModulus"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LongitudinalWavesVelocity", System.Data.OleDb.OleDbType.Double, 0, "LongitudinalWavesVelocity"));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Damping", System.Data.OleDb.OleDbType.Double, 0, "Damping"));
            // From here on, parameters read the row's Original version, not the edited values.
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MaterialID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MaterialID", System.Data.DataRowVersion.Original, null));
            // sourceColumnNullMapping true makes this parameter 1 when the original value is null
            // and 0 otherwise. For example, a null original Damping turns its test into 1 = 1 AND
            // Damping IS NULL, which matches.
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_MaterialName", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "MaterialName", System.Data.DataRowVersion.Original, true, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MaterialName", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MaterialName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_CategoryName", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "CategoryName", System.Data.DataRowVersion.Original, true, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_CategoryName", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "CategoryName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_Density", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Density", System.Data.DataRowVersion.Original, true, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Density", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Density", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_YoungsModulus", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "YoungsModulus", System.Data.DataRowVersion.Original, true, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_YoungsModulus", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "YoungsModulus", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_LongitudinalWavesVelocity", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "LongitudinalWavesVelocity", System.Data.DataRowVersion.Original, true, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_LongitudinalWavesVelocity", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LongitudinalWavesVelocity", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_Damping", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Damping", System.Data.DataRowVersion.Original, true, null));
            this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Damping", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Damping", System.Data.DataRowVersion.Original, null));
            // 
            // oleDbDeleteCommand1
            // 
            this.oleDbDeleteCommand1.CommandText = "DELETE FROM `Materijali` WHERE ((`MaterialID` = ?) AND ((? = 1 AND `MaterialName`" +
                                                   " IS NULL) OR (`MaterialName` = ?)) AND ((? = 1 AND `CategoryName` IS NULL) OR (`CategoryName` = ?)) " +
                                                   "AND ((? = 1 AND `Density` IS NULL) OR (`Density` = ?)) AND ((? = 1 AND `YoungsModulus` IS" +
                                                   " NULL) OR (`YoungsModulus` = ?)) AND ((? = 1 AND `LongitudinalWavesVelocity` IS N" +
                                                   "ULL) OR (`LongitudinalWavesVelocity` = ?)) AND ((? = 1 AND `Damping` IS NULL) OR (`Damp" +
                                                   "ing` = ?)))";
            this.oleDbDeleteCommand1.Connection = this.oleDbMaterialConnection;
            // Same positional layout as the update's WHERE part. A row changed in the database
            // since Fill matches nothing, and Update then raises DBConcurrencyException.
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MaterialID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MaterialID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_MaterialName", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "MaterialName", System.Data.DataRowVersion.Original, true, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MaterialName", System.Data.OleDb.OleDbType.VarWChar, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MaterialName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_CategoryName", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "CategoryName", System.Data.DataRowVersion.Original, true, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_CategoryName", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "CategoryName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_Density", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Density", System.Data.DataRowVersion.Original, true, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Density", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Density", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_YoungsModulus", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "YoungsModulus", System.Data.DataRowVersion.Original, true, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_YoungsModulus", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "YoungsModulus", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_LongitudinalWavesVelocity", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "LongitudinalWavesVelocity", System.Data.DataRowVersion.Original, true, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_LongitudinalWavesVelocity", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "LongitudinalWavesVelocity", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsNull_Damping", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, ((byte)(0)), ((byte)(0)), "Damping", System.Data.DataRowVersion.Original, true, null));
            this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_Damping", System.Data.OleDb.OleDbType.Double, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Damping", System.Data.DataRowVersion.Original, null));
            // 
            // oleDbInsertCommand1
            // 
            this.oleDbInsertCommand1.CommandText = "INSERT INTO `Materijali` (`MaterialName`, `CategoryName`, `Densit" +
                                                   "y`, `YoungsModulus`, `LongitudinalWavesVelocity`, `Damping`) VALUES (?, ?, ?, ?, ?, ?)";
            this.oleDbInsertCommand1.Connection = this.oleDbMaterialConnection;
            // Six values in column order; MaterialID is left out.
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("MaterialName", System.Data.OleDb.OleDbType.VarWChar, 0, "MaterialName"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CategoryName", System.Data.OleDb.OleDbType.Integer, 0, "CategoryName"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Density", System.Data.OleDb.OleDbType.Double, 0, "Density"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("YoungsModulus", System.Data.OleDb.OleDbType.Double, 0, "YoungsModulus"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LongitudinalWavesVelocity", System.Data.OleDb.OleDbType.Double, 0, "LongitudinalWavesVelocity"));
            this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Damping", System.Data.OleDb.OleDbType.Double, 0, "Damping"));
            // 
            // oleDbSelectCommand2
            // 
            this.oleDbSelectCommand2.CommandText = "SELECT     ID, MaterialType\r\nFROM         MaterialType";
            this.oleDbSelectCommand2.Connection = this.oleDbMaterialConnection;
            // 
            // oleDbDataAdapterMaterial
            // 
            this.oleDbDataAdapterMaterial.DeleteCommand = this.oleDbDeleteCommand1;
            this.oleDbDataAdapterMaterial.InsertCommand = this.oleDbInsertCommand1;
            this.oleDbDataAdapterMaterial.SelectCommand = this.oleDbSelectCommand1;
            // Maps the result set named Table onto Materijali, with identical column names.
            this.oleDbDataAdapterMaterial.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Materijali", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("MaterialID", "MaterialID"),
                        new System.Data.Common.DataColumnMapping("MaterialName", "MaterialName"),
                        new System.Data.Common.DataColumnMapping("CategoryName", "CategoryName"),
                        new System.Data.Common.DataColumnMapping("Density", "Density"),
                        new System.Data.Common.DataColumnMapping("YoungsModulus", "YoungsModulus"),
                        new System.Data.Common.DataColumnMapping("LongitudinalWavesVelocity", "LongitudinalWavesVelocity"),
                        new System.Data.Common.DataColumnMapping("Damping", "Damping")})});
            this.oleDbDataAdapterMaterial.UpdateCommand = this.oleDbUpdateCommand1;
            // 
            // oleDbDataAdapterMaterialType
            // 
            this.oleDbDataAdapterMaterialType.SelectCommand = this.oleDbSelectCommand2;
            this.oleDbDataAdapterMaterialType.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "MaterialType", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("MaterialType", "MaterialType")})});
            // 
            // dataSetMaterial
            // 
            this.dataSetMaterial.DataSetName = "DataSetMaterial";
            this.dataSetMaterial.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            // With label5's small "3" beside it, this forms the density unit.
            this.label1.Location = new System.Drawing.Point(504, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "kg/m";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(504, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "GPa";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(504, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "km/s";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            // Shown beside the damping box; SelectNode hides it for the third type.
            this.label4.Location = new System.Drawing.Point(504, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "x 100";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Small superscript-sized "3" placed just right of label1.
            this.label5.Location = new System.Drawing.Point(532, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "3";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            // Drawn in the Symbol font, so the letter shows as that font's glyph, left of the
            // density box.
            this.label6.Font = new System.Drawing.Font("Symbol", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label6.Location = new System.Drawing.Point(420, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 19);
            this.label6.TabIndex = 18;
            this.label6.Text = "r";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            // Symbol-font glyph left of the damping box, shown only for the first type.
            this.label7.Font = new System.Drawing.Font("Symbol", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label7.Location = new System.Drawing.Point(420, 122);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 19);
            this.label7.TabIndex = 19;
            this.label7.Text = "h";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Small "3" beside label2, hidden until a second-type node is selected.
            this.label8.Location = new System.Drawing.Point(548, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 12);
            this.label8.TabIndex = 17;
            this.label8.Text = "3";
            this.label8.Visible = false;
            // 
            // treeViewMaterial
            // 
            this.treeViewMaterial.HideSelection = false;
            // HideSelection false, set above, keeps the selected node highlighted while focus is
            // in the text boxes.
            this.treeViewMaterial.Location = new System.Drawing.Point(15, 12);
            this.treeViewMaterial.Name = "treeViewMaterial";
            this.treeViewMaterial.Size = new System.Drawing.Size(244, 348);
            this.treeViewMaterial.TabIndex = 0;
            this.treeViewMaterial.VisibleChanged += new System.EventHandler(this.TreeView_Update);
            // Every selection runs SelectNode, which sets the captions and fills the boxes.
            this.treeViewMaterial.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SelectNode);
            // 
            // textBoxDensity
            // 
            this.textBoxDensity.Location = new System.Drawing.Point(440, 159);
            this.textBoxDensity.Name = "textBoxDensity";
            this.textBoxDensity.Size = new System.Drawing.Size(58, 20);
            this.textBoxDensity.TabIndex = 1;
            this.textBoxDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // The four value boxes share TextBoxIsChanged.
            this.textBoxDensity.TextChanged += new System.EventHandler(this.TextBoxIsChanged);
            // 
            // textBoxYoungs
            // 
            this.textBoxYoungs.Location = new System.Drawing.Point(440, 51);
            this.textBoxYoungs.Name = "textBoxYoungs";
            this.textBoxYoungs.Size = new System.Drawing.Size(58, 20);
            this.textBoxYoungs.TabIndex = 2;
            this.textBoxYoungs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxYoungs.TextChanged += new System.EventHandler(this.TextBoxIsChanged);
            // 
            // textBoxVelocity
            // 
            this.textBoxVelocity.Location = new System.Drawing.Point(440, 87);
            this.textBoxVelocity.Name = "textBoxVelocity";
            this.textBoxVelocity.Size = new System.Drawing.Size(58, 20);
            this.textBoxVelocity.TabIndex = 3;
            this.textBoxVelocity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxVelocity.TextChanged += new System.EventHandler(this.TextBoxIsChanged);
            // 
            // textBoxDamping
            // 
            this.textBoxDamping.Location = new System.Drawing.Point(440, 123);
            this.textBoxDamping.Name = "textBoxDamping";
            this.textBoxDamping.Size = new System.Drawing.Size(58, 20);
            this.textBoxDamping.TabIndex = 4;
            this.textBoxDamping.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxDamping.TextChanged += new System.EventHandler(this.TextBoxIsChanged);
            // 
            // labelDensity
            // 
            this.labelDensity.AutoSize = true;
            this.labelDensity.Location = new System.Drawing.Point(275, 162);
            this.labelDensity.Name = "labelDensity";
            this.labelDensity.Size = new System.Drawing.Size(43, 13);
            this.labelDensity.TabIndex = 5;
            this.labelDensity.Text = "Densitate";
            // 
            // labelYoungs
            // 
            this.labelYoungs.AutoSize = true;
            this.labelYoungs.Location = new System.Drawing.Point(275, 54);
            this.labelYoungs.Name = "labelYoungs";
            this.labelYoungs.Size = new System.Drawing.Size(77, 13);
            this.labelYoungs.TabIndex = 6;
            this.labelYoungs.Text = "modulul lui Young";
            // 
            // labelVelocity
            // 
            this.labelVelocity.AutoSize = true;
            this.labelVelocity.Location = new System.Drawing.Point(275, 90);
            this.labelVelocity.Name = "labelVelocity";
            this.labelVelocity.Size = new System.Drawing.Size(137, 13);
            this.labelVelocity.TabIndex = 7;
            this.labelVelocity.Text = "viteza undelor longitudinale";
            // 
            // labelDamping
            // 
            this.labelDamping.AutoSize = true;
            this.labelDamping.Location = new System.Drawing.Point(275, 126);
            this.labelDamping.Name = "labelDamping";
            this.labelDamping.Size = new System.Drawing.Size(88, 13);
            this.labelDamping.TabIndex = 8;
            this.labelDamping.Text = "Factorul de amortizare interna";
            // 
            // buttonSave
            // 
            this.buttonSave.Enabled = false;
            // Starts disabled. The picker constructor enables it, and in edit mode the TextChanged
            // handlers do.
            this.buttonSave.Location = new System.Drawing.Point(430, 315);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(110, 45);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "Salvare in baza";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Enabled = false;
            this.buttonDelete.Location = new System.Drawing.Point(430, 260);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(110, 45);
            this.buttonDelete.TabIndex = 10;
            this.buttonDelete.Text = "Stergere material";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonNewMaterial
            // 
            this.buttonNewMaterial.Location = new System.Drawing.Point(430, 205);
            this.buttonNewMaterial.Name = "buttonNewMaterial";
            this.buttonNewMaterial.Size = new System.Drawing.Size(110, 45);
            this.buttonNewMaterial.TabIndex = 11;
            this.buttonNewMaterial.Text = "Material nou";
            this.buttonNewMaterial.UseVisualStyleBackColor = true;
            this.buttonNewMaterial.Click += new System.EventHandler(this.buttonNewMaterial_Click);
            // 
            // textBoxMaterialName
            // 
            this.textBoxMaterialName.Location = new System.Drawing.Point(280, 12);
            this.textBoxMaterialName.Name = "textBoxMaterialName";
            this.textBoxMaterialName.ReadOnly = true;
            this.textBoxMaterialName.Size = new System.Drawing.Size(250, 20);
            this.textBoxMaterialName.TabIndex = 12;
            // MaxLength limits typing only; names set from the database are shown in full.
            this.textBoxMaterialName.MaxLength = 50;
            this.textBoxMaterialName.TextChanged += new System.EventHandler(this.TextMaterialNameIsChanged);
        }

        /// <summary>
		/// Reads all material names from the database
		/// </summary>
		public string [] ReadDataBase()
		{
			// Uses its own reader on the shared connection, separate from the data set. If the
			// connection is already open, Open throws and null is returned.
			int i;
			OleDbDataReader dbReader = null;
			OleDbCommand myOleDbCommand;

			// Starts with 256 names and doubles whenever it is full.
			string[] names = new string [256];

			try
			{

				oleDbMaterialConnection.Open();
				myOleDbCommand = new OleDbCommand(
					"SELECT  *\r\nFROM   Materijali",
					oleDbMaterialConnection);

				myOleDbCommand.CommandType = CommandType.Text;
				// SELECT * returns the table's own column order, and column 1 is read as the name.
				dbReader = myOleDbCommand.ExecuteReader();

				for(i = 0; dbReader.Read(); i++)
				{
                    // For example, 300 rows fill the 256 slots, the 257th read doubles the array
                    // to 512, and the final resize trims it to 300. An empty table yields an empty
                    // array.
                    if (i == names.Length)
                    {
                        Array.Resize(ref names, i * 2);
                    }
                    // GetString throws on a null name, which makes the whole result null.
                    names[i] = dbReader.GetString(1);
				}
				dbReader.Close();
                Array.Resize(ref names, i);

				oleDbMaterialConnection.Close();
			}
			catch (Exception)
			{
				string str3 = "SIP::FormMaterial::ReadDataBase" + ": Error";
				names = null;
			}
			finally
			{
				// After an error the reader and the connection are still open.
				if (dbReader != null)
				{
					dbReader.Close();
				}
				// Closing an already closed connection has no effect, so this also runs after the
				// normal path.
				oleDbMaterialConnection.Close();
			}
			// On any exception null is returned.
			return names;
		}

		/// <summary>
		/// With disposing true, the components container is freed first, then the base Form
		/// disposal, which disposes the child controls added in Load.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
 			{
				DisposeComponents();
			}
			base.Dispose( disposing );
		}
    }
}
