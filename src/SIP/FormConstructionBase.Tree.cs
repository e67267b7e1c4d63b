using System;
using BPA_Lib;
using System.Windows.Forms;

namespace SIP
{
	public partial class FormConstructionBase
	{
		/// <summary>
		/// Set while ReloadTree rebuilds the tree, so that the selections it makes load nothing.
		/// </summary>
		private bool reloadingTree;

		private static string ConstructionsPath
		{
			get { return Module1.GetUserDataFolder() + "\\Database\\Constructions\\" + "ConstructionsROM.bin"; }
		}

		/// <summary>
		/// The record in view: the one being edited while Save is on, else the one selected.
		/// </summary>
		private unsafe structConstruction* ShownConstruction()
		{
			if (FormType == 0 && buttonSave.Enabled && m_pConstruction != null)
			{
				return m_pConstruction;
			}
			return mConstruction;
		}

		/// <summary>
		/// Runs on Load: the 16 rows of the table, the record shown, and the tree.
		/// </summary>
		private unsafe void InitComponents()
		{
			try
			{
				for (int i = 0; i < 16; i++)
				{
					dataGridViewTable.Rows.Add(Module1.afXValues.v[i].ToString(), "");
				}
				mConstruction = (structConstruction*)Module1.@new((uint)sizeof(structConstruction));
				*mConstruction = new structConstruction();
				treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);
				buttonSave.Enabled = FormType == 1;
				ReloadTree();
				ClearTable();
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::InitComponents" + ": Error";
			}
		}

		/// <summary>
		/// Rebuilds the tree from the file, then selects the record in view again, if it is
		/// stored.
		/// </summary>
		private unsafe void ReloadTree()
		{
			structConstruction* shown = ShownConstruction();
			string name = new string(shown->sName), type = new string(shown->sType);
			structConstruction* record = stackalloc structConstruction[1];
			reloadingTree = true;
			try
			{
				treeView1.Nodes.Clear();
				using (BinDbFile binDbFile = new BinDbFile(ConstructionsPath))
				{
					for (int i = 0; i < binDbFile.Count; i++)
					{
						binDbFile.Read(i, record);
						AddNode(new string(record->sName), new string(record->sType));
					}
				}
				treeView1.SelectedNode = null;
				foreach (TreeNode treeNode in treeView1.Nodes)
				{
					if (treeNode.Text.Equals(type) && treeNode.Nodes.ContainsKey(name))
					{
						treeView1.SelectedNode = treeNode.Nodes[name];
					}
				}
			}
			finally
			{
				reloadingTree = false;
			}
		}

		/// <summary>
		/// A type node clears the view. A construction is read from the file into mConstruction
		/// and shown read-only; with FormType 1 the caller's record takes its name and type, so
		/// that Save fills it.
		/// </summary>
		private unsafe void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (reloadingTree)
			{
				return;
			}
			try
			{
				dataGridViewTable.EditMode = DataGridViewEditMode.EditProgrammatically;
				dataGridViewTable.Columns[1].ReadOnly = true;
				textBoxResultValue.ReadOnly = true;
				buttonSave.Enabled = FormType == 1;
				if (e.Node.Level == 0)
				{
					ClearTable();
					return;
				}
				Module1.ConvertFromString(e.Node.Text, mConstruction->sName);
				Module1.ConvertFromString(e.Node.Parent.Text, mConstruction->sType);
				using (BinDbFile binDbFile = new BinDbFile(ConstructionsPath))
				{
					binDbFile.ReadField(mConstruction);
				}
				if (FormType == 1 && m_pConstruction != null)
				{
					Module1.ConvertFromString(e.Node.Text, m_pConstruction->sName);
					Module1.ConvertFromString(e.Node.Parent.Text, m_pConstruction->sType);
				}
				label2.Text = e.Node.Text;
				maskedTextBoxDiametar.Text = mConstruction->d.ToString("0.000");
				SetRadioBtnState(new string(mConstruction->sKind));
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::treeView1_AfterSelect" + ": Error";
			}
		}

		/// <summary>
		/// Shows the airborne or the impact values of the record in view, after the radio buttons.
		/// </summary>
		private unsafe void rb_CheckedChange(object sender, EventArgs e)
		{
			structConstruction* construction = ShownConstruction();
			bool lnw = IsTypeLnw();
			Module1.FillResultLabel(textBoxResultText, textBoxResultValue, label1, false, lnw, construction);
			Module1.FillChartAndGrid(dataGridViewTable, pictureBoxChart, ref mBitmap, lnw, construction);
		}

		/// <summary>
		/// Copies the source into the record being edited, allocated once as buttonNew_Click
		/// does, and makes the table and the result box editable.
		/// </summary>
		private unsafe void EditConstruction(structConstruction* source)
		{
			if (!createConstruction && this.m_pConstruction == null)
			{
				createConstruction = true;
				this.m_pConstruction = (structConstruction*)Module1.@new((uint)sizeof(structConstruction));
			}
			*this.m_pConstruction = *source;
			this.dataGridViewTable.EditMode = DataGridViewEditMode.EditOnEnter;
			this.dataGridViewTable.Columns[1].ReadOnly = false;
			this.dataGridViewTable.Columns[0].ReadOnly = true;
			this.buttonSave.Enabled = true;
			this.textBoxResultValue.ReadOnly = false;
			this.SetRadioBtnState(new string(this.m_pConstruction->sKind));
		}

		/// <summary>
		/// Only a construction made in this program is edited.
		/// </summary>
		private unsafe void buttonEdit_Click(object sender, EventArgs e)
		{
			structConstruction* construction = ShownConstruction();
			if (construction->bEditable == 1)
			{
				EditConstruction(construction);
			}
		}

		/// <summary>
		/// Stores a copy of the construction in view under a new name and type, and edits it.
		/// </summary>
		private unsafe void buttonCopy_Click(object sender, EventArgs e)
		{
			try
			{
				NewConstruction newConstruction = new NewConstruction();
				if (newConstruction.ShowDialog(this) == DialogResult.OK)
				{
					EditConstruction(ShownConstruction());
					Module1.ConvertFromString(newConstruction.NewName, this.m_pConstruction->sName);
					Module1.ConvertFromString(newConstruction.NewType, this.m_pConstruction->sType);
					this.m_pConstruction->bEditable = 1;
					this.label2.Text = newConstruction.NewName;
					using (BinDbFile binDbFile = new BinDbFile(ConstructionsPath))
					{
						binDbFile.WriteField(this.m_pConstruction);
					}
					ReloadTree();
				}
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::buttonCopy_Click" + ": Error";
			}
		}

		/// <summary>
		/// Deletes the construction in view from the file and the tree, once confirmed.
		/// </summary>
		private unsafe void buttonRemove_Click(object sender, EventArgs e)
		{
			try
			{
				DialogFormMessage form = new DialogFormMessage("Stergere", "Ati selectat " + label2.Text + " pentru stergere! \r\n\r\nEsti sigur?");
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					using (BinDbFile binDbFile = new BinDbFile(ConstructionsPath))
					{
						binDbFile.Delete(ShownConstruction());
					}
					buttonSave.Enabled = FormType == 1;
					*mConstruction = new structConstruction();
					ReloadTree();
					ClearTable();
				}
			}
			catch
			{
				string ret = "SIP::FormConstructionBase::buttonRemove_Click" + ": Error";
			}
		}
	}
}
