/*
 * Dialog for creating and saving construction records that each hold two 16-value float arrays (fR
 * and fLn), a rating (IIR or IIm) and a diameter d, stored through BinDbFile at ConstructionsPath.
 * A tree groups records under their type, column 1 of the grid holds the 16 values, and the radio
 * buttons choose which array and rating the grid feeds. buttonNew_Click zeroes a native record in
 * m_pConstruction, writes it and reloads the tree. buttonSave_Click copies the grid into
 * m_pConstruction, or into mConstruction if that is null, optionally recomputes reference values,
 * writes the record and reads it back. Native blocks are freed by ReleaseResources when the form
 * is disposed.
 */
using System;
using BPA_Lib;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace SIP
{
	public partial class FormConstructionBase : System.Windows.Forms.Form
	{
		private TreeView treeView1;
		private PictureBox pictureBoxChart;
		private DataGridView dataGridViewTable;
		private Label label4;
		private Label label1;
		private TextBox textBoxResultText;
		private TextBox textBoxResultValue;
		private Button buttonSave;
		private Button buttonQuit;
		private Button buttonNew;
		/// <summary>
		/// Set only when this form allocated m_pConstruction itself. ReleaseResources frees
		/// m_pConstruction only while it is set, so a pointer assigned from outside is not freed
		/// here.
		/// </summary>
		private bool createConstruction;

		/// <summary>
		/// With 0, Save writes the record. With 1, Save only reads into m_pConstruction, and
		/// OnLabelTextChanged never enables Edit, Copy or Remove.
		/// </summary>
		public int FormType;
		public unsafe structConstruction* m_pConstruction;
		/// <summary>
		/// Save uses this when m_pConstruction is null, and after each write it reads the stored
		/// record back into it.
		/// </summary>
		private unsafe structConstruction* mConstruction;
		private Button buttonRemove;
		private RadioButton rb2;
		private GroupBox gBox1;
		private RadioButton rb1;
		protected Bitmap mBitmap;
		private DataGridViewTextBoxColumn f;
		private DataGridViewTextBoxColumn R;
		private Label label2;
		/// <summary>
		/// CellDirty sets this and a successful save clears it.
		/// </summary>
		private bool currentTableIsDirty;
		private Button buttonEdit;
		private Button buttonCopy;
		private Label label3;
		private Label label5;
		
		private System.ComponentModel.Container components = null;
		private MaskedTextBox maskedTextBoxDiametar;

		public unsafe FormConstructionBase()
		{
			// If setup throws, the finally block disposes the base form and the exception still
			// propagates.
			bool initialized = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				m_pConstruction = null;
				mConstruction = null;
				createConstruction = false;
				FormType = 0;
				label1.Text = "";
				label2.Text = "";
				currentTableIsDirty = false;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// m_pConstruction is freed only if this form allocated it, while mConstruction is freed
		/// whenever it is non-null.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (createConstruction)
			{
				if (this.m_pConstruction != null)
				{
					Module1.delete(this.m_pConstruction);
				}
			}
			if (this.mConstruction != null)
			{
				Module1.delete(this.mConstruction);
			}
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		/// <summary>
		/// The grid fits 16 rows exactly: 35 header + 16 × 26 = 451 of its 452 pixels, with no
		/// scroll bars. Only rb1 has a CheckedChanged handler, but the two radios share gBox1, so
		/// checking rb2 unchecks rb1 and raises it too. The mask "0.0###" turns the text "0100"
		/// into 0.100.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormConstructionBase));
			this.treeView1 = new TreeView();
			this.pictureBoxChart = new PictureBox();
			this.dataGridViewTable = new DataGridView();
			this.f = new DataGridViewTextBoxColumn();
			this.R = new DataGridViewTextBoxColumn();
			this.label4 = new Label();
			this.label1 = new Label();
			this.textBoxResultText = new TextBox();
			this.textBoxResultValue = new TextBox();
			this.buttonSave = new Button();
			this.buttonQuit = new Button();
			this.buttonNew = new Button();
			this.buttonRemove = new Button();
			this.rb2 = new RadioButton();
			this.gBox1 = new GroupBox();
			this.rb1 = new RadioButton();
			this.label2 = new Label();
			this.buttonEdit = new Button();
			this.buttonCopy = new Button();
			this.label3 = new Label();
			this.label5 = new Label();
			this.maskedTextBoxDiametar = new MaskedTextBox();
			((ISupportInitialize)this.pictureBoxChart).BeginInit();
			((ISupportInitialize)this.dataGridViewTable).BeginInit();
			this.gBox1.SuspendLayout();
			base.SuspendLayout();

			this.treeView1.Location = new Point(7, 13);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new Size(214, 355);
			this.treeView1.TabIndex = 0;

			this.pictureBoxChart.BackColor = SystemColors.Menu;
			this.pictureBoxChart.Location = new Point(233, 40);
			this.pictureBoxChart.Name = "pictureBoxChart";
			this.pictureBoxChart.Size = new Size(335, 452);
			this.pictureBoxChart.TabIndex = 17;
			this.pictureBoxChart.TabStop = false;

			this.dataGridViewTable.AllowUserToAddRows = false;
			this.dataGridViewTable.AllowUserToDeleteRows = false;
			this.dataGridViewTable.AllowUserToResizeColumns = false;
			this.dataGridViewTable.AllowUserToResizeRows = false;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.dataGridViewTable.BackgroundColor = SystemColors.Control;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = SystemColors.Control;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
			this.dataGridViewTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewTable.ColumnHeadersHeight = 35;
			this.dataGridViewTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewTable.Columns.AddRange(new DataGridViewColumn[]
			{
				this.f,
				this.R
			});
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.BackColor = SystemColors.Window;
			dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
			this.dataGridViewTable.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewTable.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewTable.Location = new Point(572, 40);
			this.dataGridViewTable.MultiSelect = false;
			this.dataGridViewTable.Name = "dataGridViewTable";
			dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = SystemColors.Control;
			dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
			this.dataGridViewTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridViewTable.RowHeadersVisible = false;
			this.dataGridViewTable.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewTable.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.dataGridViewTable.RowTemplate.Height = 26;
			this.dataGridViewTable.ScrollBars = ScrollBars.None;
			this.dataGridViewTable.Size = new Size(101, 452);
			this.dataGridViewTable.TabIndex = 18;
			this.dataGridViewTable.CellPainting += new DataGridViewCellPaintingEventHandler(this.OnCellPaint);
			this.dataGridViewTable.CurrentCellDirtyStateChanged += this.CellDirty;

			this.f.FillWeight = 150f;
			this.f.Frozen = true;
			this.f.HeaderText = "f[Hz]";
			this.f.Name = "f";
			this.f.ReadOnly = true;
			this.f.Resizable = DataGridViewTriState.False;
			this.f.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.f.Width = 50;

			this.R.FillWeight = 150f;
			this.R.Frozen = true;
			this.R.HeaderText = "R[dB]";
			this.R.Name = "R";
			this.R.ReadOnly = true;
			this.R.Resizable = DataGridViewTriState.False;
			this.R.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.R.Width = 50;

			this.label4.AutoSize = true;
			this.label4.Location = new Point(281, 21);
			this.label4.Name = "label4";
			this.label4.Size = new Size(20, 13);
			this.label4.TabIndex = 22;
			this.label4.Text = "dB";

			this.label1.AutoSize = true;
			this.label1.Location = new Point(551, 17);
			this.label1.Name = "label1";
			this.label1.Size = new Size(35, 13);
			this.label1.TabIndex = 21;
			this.label1.Text = "label1";
			this.label1.Visible = false;

			this.textBoxResultText.Location = new Point(333, 13);
			this.textBoxResultText.Name = "textBoxResultText";
			this.textBoxResultText.ReadOnly = true;
			this.textBoxResultText.Size = new Size(212, 20);
			this.textBoxResultText.TabIndex = 20;
			this.textBoxResultText.TextAlign = HorizontalAlignment.Right;

			this.textBoxResultValue.Location = new Point(233, 14);
			this.textBoxResultValue.Name = "textBoxResultValue";
			this.textBoxResultValue.ReadOnly = true;
			this.textBoxResultValue.Size = new Size(42, 20);
			this.textBoxResultValue.TabIndex = 19;
			this.textBoxResultValue.TextAlign = HorizontalAlignment.Right;

			this.buttonSave.BackColor = SystemColors.GradientInactiveCaption;
			this.buttonSave.ForeColor = Color.Black;
			this.buttonSave.Location = new Point(679, 447);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(110, 45);
			this.buttonSave.TabIndex = 23;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new EventHandler(this.buttonSave_Click);

			this.buttonQuit.BackColor = SystemColors.GradientInactiveCaption;
			this.buttonQuit.ForeColor = Color.Black;
			this.buttonQuit.Location = new Point(679, 396);
			this.buttonQuit.Name = "buttonQuit";
			this.buttonQuit.Size = new Size(110, 45);
			this.buttonQuit.TabIndex = 24;
			this.buttonQuit.Text = "Quit";
			this.buttonQuit.UseVisualStyleBackColor = false;
			this.buttonQuit.Click += new EventHandler(this.buttonQuit_Click);

			this.buttonNew.BackColor = SystemColors.GradientInactiveCaption;
			this.buttonNew.ForeColor = Color.Black;
			this.buttonNew.Location = new Point(679, 40);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new Size(110, 45);
			this.buttonNew.TabIndex = 25;
			this.buttonNew.Text = "New...";
			this.buttonNew.UseVisualStyleBackColor = false;
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);

			this.buttonRemove.BackColor = SystemColors.GradientInactiveCaption;
			this.buttonRemove.Enabled = false;
			this.buttonRemove.ForeColor = Color.Black;
			this.buttonRemove.Location = new Point(679, 294);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new Size(110, 45);
			this.buttonRemove.TabIndex = 26;
			this.buttonRemove.Text = "Remove...";
			this.buttonRemove.UseVisualStyleBackColor = false;
			this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);

			this.rb2.AutoSize = true;
			this.rb2.Location = new Point(4, 35);
			this.rb2.Name = "rb2";
			this.rb2.Size = new Size(40, 17);
			this.rb2.TabIndex = 18;
			this.rb2.TabStop = true;
			this.rb2.Text = "rb2";
			this.rb2.UseVisualStyleBackColor = true;
			this.gBox1.Controls.Add(this.rb2);
			this.gBox1.Controls.Add(this.rb1);
			this.gBox1.Location = new Point(7, 431);
			this.gBox1.Name = "gBox1";
			this.gBox1.Size = new Size(214, 61);
			this.gBox1.TabIndex = 27;
			this.gBox1.TabStop = false;

			this.rb1.AutoSize = true;
			this.rb1.Location = new Point(4, 11);
			this.rb1.Name = "rb1";
			this.rb1.Size = new Size(40, 17);
			this.rb1.TabIndex = 17;
			this.rb1.TabStop = true;
			this.rb1.Text = "rb1";
			this.rb1.UseVisualStyleBackColor = true;
			this.rb1.CheckedChanged += new EventHandler(this.rb_CheckedChange);

			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.label2.ForeColor = Color.Maroon;
			this.label2.Location = new Point(10, 376);
			this.label2.MaximumSize = new Size(200, 55);
			this.label2.Name = "label2";
			this.label2.Size = new Size(41, 13);
			this.label2.TabIndex = 28;
			this.label2.Text = "label2";
			this.label2.TextChanged += new EventHandler(this.OnLabelTextChanged);

			this.buttonEdit.BackColor = SystemColors.GradientInactiveCaption;
			this.buttonEdit.Enabled = false;
			this.buttonEdit.ForeColor = Color.Black;
			this.buttonEdit.Location = new Point(679, 141);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new Size(110, 45);
			this.buttonEdit.TabIndex = 29;
			this.buttonEdit.Text = "Edit...";
			this.buttonEdit.UseVisualStyleBackColor = false;
			this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);

			this.buttonCopy.BackColor = SystemColors.GradientInactiveCaption;
			this.buttonCopy.Enabled = false;
			this.buttonCopy.ForeColor = Color.Black;
			this.buttonCopy.Location = new Point(679, 192);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new Size(110, 45);
			this.buttonCopy.TabIndex = 30;
			this.buttonCopy.Text = "Copy...";
			this.buttonCopy.UseVisualStyleBackColor = false;
			this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);

			this.label3.AutoSize = true;
			this.label3.Location = new Point(676, 17);
			this.label3.Name = "label3";
			this.label3.Size = new Size(15, 13);
			this.label3.TabIndex = 32;
			this.label3.Text = "m";

			this.label5.AutoSize = true;
			this.label5.Location = new Point(603, 17);
			this.label5.Name = "label5";
			this.label5.Size = new Size(22, 13);
			this.label5.TabIndex = 33;
			this.label5.Text = "d =";

			this.maskedTextBoxDiametar.Location = new Point(631, 14);
			this.maskedTextBoxDiametar.Mask = "0.0###";
			this.maskedTextBoxDiametar.Name = "maskedTextBoxDiametar";
			this.maskedTextBoxDiametar.PromptChar = ' ';
			this.maskedTextBoxDiametar.Size = new Size(42, 20);
			this.maskedTextBoxDiametar.TabIndex = 34;
			this.maskedTextBoxDiametar.Text = "0100";
			this.maskedTextBoxDiametar.TextAlign = HorizontalAlignment.Right;

			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(790, 504);
			base.Controls.Add(this.maskedTextBoxDiametar);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.buttonCopy);
			base.Controls.Add(this.buttonEdit);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.gBox1);
			base.Controls.Add(this.buttonRemove);
			base.Controls.Add(this.buttonNew);
			base.Controls.Add(this.buttonQuit);
			base.Controls.Add(this.buttonSave);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.textBoxResultText);
			base.Controls.Add(this.textBoxResultValue);
			base.Controls.Add(this.dataGridViewTable);
			base.Controls.Add(this.pictureBoxChart);
			base.Controls.Add(this.treeView1);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "FormConstructionBase";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "FormConstructionBase";
			base.Load += new EventHandler(this.OnLoadForm);
			((ISupportInitialize)this.pictureBoxChart).EndInit();
			((ISupportInitialize)this.dataGridViewTable).EndInit();
			this.gBox1.ResumeLayout(false);
			this.gBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// The child is added under the first top-level node whose text equals type, with the name
		/// as both key and text. A duplicate name is added again. Only a newly created type node is
		/// expanded and has its new child selected.
		/// </summary>
		private void AddNode(string name, string type)
		{
			bool found=false;
			foreach (TreeNode treeNode in treeView1.Nodes)
			{
				if(type.Equals(treeNode.Text) == true)
				{
					treeNode.Nodes.Add(name, name);
					found=true;
					break;
				}
			}
			if(found==false)
			{
				TreeNode typeNode = new TreeNode(type);
				treeView1.Nodes.Add(typeNode);
				typeNode.Nodes.Add(name, name);
				typeNode.Toggle();
				typeNode.TreeView.SelectedNode = typeNode.LastNode;
			}
		}

		/// <summary>
		/// Both radios stay disabled until SetRadioBtnState enables them.
		/// </summary>
		private void Setup_Group()
		{
			gBox1.Text = "";
			rb1.Enabled = false;
			rb2.Enabled = false;
			rb1.Text = "Zgomot de impact";
			rb2.Text = "Zgomot aerian";
		}

		/// <summary>
		/// Returns false only when rb2 is both enabled and checked. With the radios disabled, as
		/// after ClearTable, it returns true even if rb2 is checked. The catch also returns true.
		/// </summary>
		private bool IsTypeLnw()
		{
			try
			{
				if(rb2.Enabled == true && rb2.Checked == true)
					return false;
				else
					return true;
				
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::IsTypeLnw" + ": Error";
				return true;
			}
		}

		/// <summary>
		/// Clearing label2 disables Edit, Copy and Remove through OnLabelTextChanged. The grid
		/// needs at least 16 rows; if it has fewer, the caught exception skips redrawing the label
		/// and chart.
		/// </summary>
		private unsafe void ClearTable()
		{
			try
			{
				label2.Text = "";
				rb1.Enabled = false;
				rb2.Enabled = false;
				
				textBoxResultValue.ReadOnly = true;
				textBoxResultValue.Text = " ";
				textBoxResultText.Text = " ";
				int i;
				for (i = 0; i < 16; i++)
				{
					dataGridViewTable.Rows[i].Cells[1].Value = "";
				}
				bool lnw = IsTypeLnw();
				Module1.FillResultLabel(textBoxResultText, textBoxResultValue, label1, true, lnw, null);
				Module1.FillChartAndGrid(dataGridViewTable, pictureBoxChart, ref mBitmap, lnw, null);
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::ClearTable" + ": Error";
			}
		}

		/// <summary>
		/// "Perete de compartimentare" enables and checks only rb2. "Planseu" enables both and
		/// keeps the current check. Any other text, empty included, checks rb2 and enables both. A
		/// null str throws and is caught, so nothing changes. rb_CheckedChange is called with null
		/// arguments.
		/// </summary>
		private void SetRadioBtnState(string str)
		{
			try
			{
				if(str.Equals("Perete de compartimentare") == true)
				{
					rb1.Enabled = false;
					rb2.Enabled = true;
					rb2.Checked = true;
				}
				else if(str.Equals("Planseu") == true)
				{
					rb1.Enabled = true;
					rb2.Enabled = true;
				}
				else
				{
					rb2.Checked = true;
					rb1.Enabled = true;
					rb2.Enabled = true;
				}
				rb_CheckedChange(null, null);
			}
			catch
			{}
		}

		private unsafe void buttonSave_Click(object sender, EventArgs e)
		{
			// If both pointers are null, nothing is written, but selection is still restored.
			structConstruction* construction = null;
			string nodeText=null, parentText=null;
			try
			{
				// With no node selected the record is saved all the same, and ReloadTree selects
				// it.
				if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 1)
				{
					nodeText = treeView1.SelectedNode.Text;
					parentText = treeView1.SelectedNode.Parent.Text;
				}
				using (BinDbFile binDbFile = new BinDbFile(ConstructionsPath))
				{
					structConstruction* current = this.m_pConstruction;
					if (current != null)
					{
						construction = current;
					}
					else
					{
						structConstruction* other = this.mConstruction;
						if (other != null)
						{
							construction = other;
						}
					}
					if (construction != null && FormType == 0)
					{
						try
						{
							// With rb2 checked, the 16 floats go to fR and the rating to IIR.
							// Otherwise they go to fLn and the rating to IIm.
							if (rb2.Checked)
							{
								int j;
								for (j = 0; j < 16; j++)
								{
									// An empty cell makes Convert.ToSingle throw. The inner catch
									// then shows the message and nothing is written, but the array
									// keeps the values already copied.
									construction->fR[j] = Convert.ToSingle(dataGridViewTable.Rows[j].Cells[1].Value);
								}
								if (textBoxResultValue.Enabled && !textBoxResultValue.Text.Equals(""))
								{
									// The cast keeps the low 16 bits, so 40000 is stored as
									// -25536. Non-numeric text throws into the inner catch.
									construction->IIR = (short)Convert.ToInt32(textBoxResultValue.Text);
								}
							}
							else
							{
								int k;
								for (k = 0; k < 16; k++)
								{
									construction->fLn[k] = Convert.ToSingle(dataGridViewTable.Rows[k].Cells[1].Value);
								}
								if (textBoxResultValue.Enabled && !textBoxResultValue.Text.Equals(""))
								{
									construction->IIm = (short)Convert.ToInt32(textBoxResultValue.Text);
								}
							}
							// bEditable is set to 1 by buttonNew_Click. Reference values are
							// recomputed only while it is 1.
							if (construction->bEditable == 1)
							{
								string message = null;
								if (Module1.RefValuesCalculation(construction, ref message))
								{
									bool lnw = IsTypeLnw();
									Module1.FillResultLabel(this.textBoxResultText, this.textBoxResultValue, this.label1, false, lnw, construction);
									Module1.FillChartAndGrid(this.dataGridViewTable, this.pictureBoxChart, ref this.mBitmap, lnw, construction);
								}
								else
								{
									MessageBox.Show(message);
								}
							}
							try
							{
								// If the diameter cannot be parsed, the previous d is kept.
								construction->d = Convert.ToSingle(maskedTextBoxDiametar.Text);
							}
							catch
							{
							}
							// Write, read back, reload and clear the dirty flag, in that order. An
							// exception at any step skips the steps after it.
							binDbFile.WriteField(construction);
							binDbFile.ReadField(mConstruction);
							ReloadTree();
							currentTableIsDirty = false;
						}
						catch
						{
							MessageBox.Show("Constructia nu a fost salvata!");
							string ret = "SIP::FormConstructionBase::buttonSave_Click" + ": Error";
						}
						// A record with bEditable at 0 makes the grid and rating read-only and
						// disables Save.
						if (construction->bEditable == 0)
						{
							dataGridViewTable.EditMode = DataGridViewEditMode.EditProgrammatically;
							dataGridViewTable.Columns[1].ReadOnly = true;
							dataGridViewTable.Columns[0].ReadOnly = true;
							buttonSave.Enabled = false;
							textBoxResultValue.ReadOnly = true;
						}
					}
					else if (current != null && FormType == 1)
					{
						binDbFile.ReadField(current);
					}
					// Find matches by key, which AddNode sets to the name, across all levels. The
					// first match under a parent with the remembered text becomes selected again.
					if(nodeText != null && parentText != null)
					{
						TreeNode[] treeNodeArray = treeView1.Nodes.Find(nodeText, true);
						for(int i=0; i<treeNodeArray.Length; i++)
						{
							TreeNode treeNode = treeNodeArray[i];
							if(treeNode.Parent.Text.Equals(parentText) == true)
							{
								treeView1.SelectedNode = treeNode;
								break;
							}
						}
					}
				}
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::buttonSave_Click" + ": Error";
			}
		}

		private void buttonQuit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private unsafe void buttonNew_Click(object sender, EventArgs e)
		{
			try
			{
				NewConstruction newConstruction = new NewConstruction();
				DialogResult dialogResult = newConstruction.ShowDialog(this);
				if(dialogResult==DialogResult.OK)
				{
					AddNode(newConstruction.NewName, newConstruction.NewType);
					// The block is allocated only once per form and reused by later New
					// clicks. Setting createConstruction makes ReleaseResources free it.
					if (!createConstruction && this.m_pConstruction == null)
					{
						createConstruction = true;
						// Allocated with the byte size of structConstruction, and freed by
						// ReleaseResources because createConstruction is now true.
						this.m_pConstruction = (structConstruction*)Module1.@new((uint)sizeof(structConstruction));
					}
					int num;
					// Every byte of the record is cleared first, so fields not set below start at
					// zero.
					for (num = 0; num < sizeof(structConstruction); num++)
					{
						*((sbyte*)this.m_pConstruction + num) = 0;
					}
					int k;
					for (k = 0; k < 16; k++)
					{
						this.m_pConstruction->fR[k] = 0f;
						this.m_pConstruction->fLn[k] = 0f;
					}
					int j;
					// Indexes three consecutive values starting at Rw and three starting at lnw.
					for (j = 0; j < 3; j++)
					{
						(&this.m_pConstruction->Rw)[j] = 0;
						(&this.m_pConstruction->lnw)[j] = 0;
					}
					this.m_pConstruction->BoolHarmless = 0;
					this.m_pConstruction->BoolHarmlessLnw = 0;
					this.m_pConstruction->IIR = 0;
					this.m_pConstruction->IIm = 0;
					int i;
					for (i = 0; i < 16; i++)
					{
						float value = this.m_pConstruction->fR[i];
						// All 16 cells show "0.0" because the array was just zeroed.
						this.dataGridViewTable.Rows[i].Cells[1].Value = value.ToString("0.0");
					}
					// The name is stored in sName, the type in sType and an empty string in
					// sKind. The string read back from sKind is therefore empty, so SetRadioBtnState
					// takes its last branch and checks rb2.
					Module1.ConvertFromString(newConstruction.NewName, this.m_pConstruction->sName);
					Module1.ConvertFromString(newConstruction.NewType, this.m_pConstruction->sType);
					Module1.ConvertFromString("", this.m_pConstruction->sKind);
					this.m_pConstruction->bEditable = 1;
					// Only column 1 becomes editable. Column 0 stays read-only.
					this.dataGridViewTable.EditMode = DataGridViewEditMode.EditOnEnter;
					this.dataGridViewTable.Columns[1].ReadOnly = false;
					this.dataGridViewTable.Columns[0].ReadOnly = true;
					this.buttonSave.Enabled = true;
					IntPtr ptr = (IntPtr)this.m_pConstruction->sKind;
					this.SetRadioBtnState(Marshal.PtrToStringUni(ptr));
					this.textBoxResultValue.ReadOnly = false;
					this.label2.Text = newConstruction.NewName;
					// The zeroed record is written at once, so it is in the file before any values
					// are entered.
					using (BinDbFile binDbFile = new BinDbFile(ConstructionsPath))
					{
						binDbFile.WriteField(this.m_pConstruction);
						ReloadTree();
					}
				}
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::buttonNew_Click" + ": Error";
			}
		}

		/// <summary>
		/// Setup_Group runs after InitComponents, so its captions and disabled radios win for those
		/// properties.
		/// </summary>
		private void OnLoadForm(object sender, EventArgs e)
		{
			InitComponents();
			Setup_Group();
		}

		/// <summary>
		/// Column 1 text loses every character that is not a digit, '.' or ','. For example, "-12.5
		/// dB" becomes "12.5", so negative values cannot be kept. A null value throws and is
		/// caught.
		/// </summary>
		private void OnCellPaint(object sender, DataGridViewCellPaintingEventArgs e)
		{
			int columnIndex = e.ColumnIndex;
			int rowIndex = e.RowIndex;
			if (columnIndex == 1 && rowIndex >= 0)
			{
				try
				{
					string str = ((DataGridView)sender).Rows[rowIndex].Cells[1].Value.ToString();
					System.Text.StringBuilder s = new System.Text.StringBuilder(str);
					int i=0;
					while(i < s.Length)
					{
						if (!(Char.IsNumber(s[i])))
						{
                            if (s[i].CompareTo('.') != 0 &&
                                   s[i].CompareTo(',') != 0)
							{
								s.Remove(i, 1);
								continue;
							}
						}
						i++;
					}
					((DataGridView)sender).Rows[rowIndex].Cells[columnIndex].Value = s.ToString();
				}
				catch
				{
					string ret = "SIP::FormConstructionBase::OnCellPaint" + ": Error";
				}
			}
		}

		private void CellDirty(object sender, EventArgs e)
		{
			currentTableIsDirty = true;
		}

		/// <summary>
		/// Empty label2 disables all three buttons. Non-empty text enables them only when FormType
		/// is not 1, and otherwise leaves them as they were.
		/// </summary>
		private void OnLabelTextChanged(object sender, EventArgs e)
		{
			if (label2.Text.Equals(""))
			{
				buttonEdit.Enabled = false;
				buttonCopy.Enabled = false;
				buttonRemove.Enabled = false;
			}
			else if (FormType != 1)
			{
				buttonEdit.Enabled = true;
				buttonCopy.Enabled = true;
				buttonRemove.Enabled = true;
			}
		}

		private void maskedTextBoxDiametar_TextChanged(object sender, EventArgs e)
		{
			try
			{
			}
			catch
			{
			}
		}

		/// <summary>
		/// ReleaseResources frees native memory and components only on an explicit Dispose. The
		/// finalizer path does not touch them.
		/// </summary>
		protected override void Dispose(bool b)
		{
			if (b)
			{
				try
				{
					this.ReleaseResources();
				}
				finally
				{
					// Runs in finally so the base form is disposed even if freeing native memory
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}		
		}
	}
}
