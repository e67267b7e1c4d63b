/*
 * Shows a fixed reference table in a fixed-size window that stays out of the taskbar: each row
 * holds a type label, a category text, a purpose text, an Rw value and, for some rows, an Lnw
 * value, with both values headed in dB. The constructor first lets InitializeComponent build the
 * grid and its five columns, then raises the shared FormCount, then calls InitComponents, which
 * relabels the window and the columns and fills the rows from an in-memory array. Nothing is
 * loaded from outside: all data lives in that array, and rows appear in array order. Dispose
 * lowers FormCount again through ReleaseResources, but only when the form is disposed explicitly.
 */
namespace SIP
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    /// <summary>
    /// Keeps no per-row state of its own. Once the constructor returns, everything shown lives in
    /// dataGridView1, and the only state shared between instances is the static FormCount.
    /// </summary>
    public class FormStandard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Docked to fill the 792 x 566 client area, read-only, with no row headers and no rows
		/// added or deleted by the user. Cells wrap and rows grow to fit their text, so long
		/// purpose strings show in full instead of being cut off.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Grid column index 0, 95 px wide. InitComponents fills it with one of two labels picked
		/// from each entry's horizontal flag and relabels its header by index, so the AddRange
		/// order in InitializeComponent fixes which data lands here.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Type;
		/// <summary>
		/// Column index 1, 155 px wide, holding each entry's category text.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Category;
		/// <summary>
		/// Column index 2 and the widest at 410 px, since the purpose texts are the longest
		/// strings. The five widths add up to 95+155+410+55+55 = 770 px, which fits inside the 792
		/// px client width.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Purpose;
		/// <summary>
		/// Column index 3, 55 px wide, centred through its own cell style. Every row gets a number
		/// here.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Rw;
		/// <summary>
		/// Column index 4, 55 px wide and centred like Rw. The cell is empty for every entry whose
		/// trashold_Lnw is 0.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn Lnw;

		/// <summary>
		/// Number of live instances, shared by every form of this type. It goes up once per
		/// successful construction and comes down in ReleaseResources when the form is explicitly
		/// disposed. Callers can read it to tell whether a window is already open.
		/// </summary>
		public static int FormCount=0;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.Container components;

		/// <summary>
		/// The order of calls matters: InitializeComponent must create the grid and columns before
		/// InitComponents indexes them, and FormCount is raised only after InitializeComponent
		/// returns, so a throw there leaves the count untouched.
		/// </summary>
		public FormStandard()
		{
			//
			// Required for Windows Form Designer support
			//
			bool initialized=false;
			// The try/finally only cleans up and catches nothing, so an exception from
			// InitializeComponent still reaches the code that called new FormStandard.
			try 
			{
				InitializeComponent();
				// Static and shared by every instance: with two forms constructed and neither
				// disposed it reads 2, and each explicit dispose brings it down by one.
				FormCount=FormCount+1;
				// InitComponents catches exceptions inside its own body, so a failure while
				// filling rows does not reach the finally block. The form is kept, holding
				// whatever rows were added before the failure.
				this.InitComponents();
				// Set last, so it is true only when both calls before it have returned; the
				// finally block decides on cleanup from this flag.
				initialized=true;
			}
			finally 
			{
				// On failure the base Form.Dispose is called directly rather than the override, so
				// ReleaseResources does not run here. Any increment already made to FormCount stays
				// in place.
				if(initialized==false)
				{
					// Releases what Form and any controls InitializeComponent already created
					// hold, before the exception leaves the constructor.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Called only from Dispose(true). The guard keeps the count from going below zero: with
		/// FormCount at 0, a further call leaves it at 0 rather than -1.
		/// </summary>
		private void ReleaseResources()
		{
			if(FormCount>0)
				FormCount=FormCount-1;

			// The container is disposed only when one exists. The controls themselves, including
			// the grid, are released by base.Dispose, not here.
			if(components!=null)
			{
				components.Dispose();
			}
		}

		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStandard));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Purpose = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Rw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lnw = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Type,
            this.Category,
            this.Purpose,
            this.Rw,
            this.Lnw});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.Size = new System.Drawing.Size(792, 566);
			this.dataGridView1.TabIndex = 0;
			// 
			// Type
			// 
			this.Type.HeaderText = "Type";
			this.Type.Name = "Type";
			this.Type.ReadOnly = true;
			this.Type.Width = 95;
			// 
			// Category
			// 
			this.Category.HeaderText = "Category";
			this.Category.Name = "Category";
			this.Category.ReadOnly = true;
			this.Category.Width = 155;
			// 
			// Purpose
			// 
			this.Purpose.HeaderText = "Purpose";
			this.Purpose.Name = "Purpose";
			this.Purpose.ReadOnly = true;
			this.Purpose.Width = 410;
			// 
			// Rw
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Rw.DefaultCellStyle = dataGridViewCellStyle3;
			this.Rw.HeaderText = "Rw";
			this.Rw.Name = "Rw";
			this.Rw.ReadOnly = true;
			this.Rw.Width = 55;
			// 
			// Lnw
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.Lnw.DefaultCellStyle = dataGridViewCellStyle2;
			this.Lnw.HeaderText = "Lnw";
			this.Lnw.Name = "Lnw";
			this.Lnw.ReadOnly = true;
			this.Lnw.Width = 55;
			// 
			// FormStandard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.dataGridView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FormStandard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Standard";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Relabels the window and the five columns, then turns each array entry into one grid row.
		/// Any exception inside is caught at the end, so a failure part-way leaves the rows added
		/// so far in place and the constructor carries on.
		/// </summary>
		private void InitComponents()
		{
			// The array, the header changes and the row loop all sit in one try, so a failure at
			// any step skips every step after it.
			try
			{
				// Each entry is built from a category string, a purpose string, two integers and a
				// flag. Many pairs of entries share the same two strings and differ only in the
				// flag and the second integer; they become separate rows, since nothing here
				// merges duplicates.
				myObjectArrayElement[] element =
				{
					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - celelalte încăperi din apartament",
					35,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - încăperi din apartamentele adiacente",
					51,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - coridoare, holuri comune, casa scării, spaţii similare",
					51,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - spălătorii, spaţii depozitare",
					56,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - staţii de hidrofor, centrale şi puncte termice situate sub apartament ",
					61,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - spaţii comerciale situate sub apartamente, cu nivel de zgomot max Lech ≤ 75 dB",
					51,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - spaţii comerciale situate sub apartamente, cu nivel de zgomot max Lech ≤ 80 dB",
					56,0,false),
  
					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - spaţii comerciale situate sub apartamente, cu nivel de zgomot max Lech ≤ 85 dB",
					61,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - garaje",
					61,0,false),
  
					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - săli de cinematograf, teatru şi altele similare",
					61,0,false),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - încăperi din apartamentele adiacente",
					51,62,true),  

					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - coridoare, holuri comune, casa scării, spaţii similare",
					51,58,true),
  
					new myObjectArrayElement("Clădiri de locuit",
					"încăpere de locuit dintr-un apartament - spălătorii, spaţii depozitare",
					56,62,true),  

					new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi",
					"camere de locuit - încăperi similare",
					51,0,false),  

					new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi",
					"camere de locuit - coridoare, holuri, casa scării şi spaţii similare ",
					51,0,false),  

					new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi",
					"camere de locuit - încăperi similare",
					51,62,true),  

					new myObjectArrayElement("Hoteluri, cămine, case de oaspeţi",
					"camere de locuit - coridoare, holuri, casa scării şi spaţii similare ",
					51,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu 1-2 paturi - saloane adiacente",
					56,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu 1-2 paturi - birouri de administraţie",
					51,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu 1-2 paturi - coridoare",
					56,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - saloane adiacente",
					51,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de consultaţii",
					51,0,false),

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de stomatologie",
					56,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - săli de operaţie şi anexe ale acestora",
					56,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - birouri de administraţie",
					46,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - coridoare",
					51,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - amfiteatre, săli de conferinţe",
					61,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - saloane adiacente",
					51,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de consultaţii",
					51,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de stomatologie",
					56,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - birouri de administraţie",
					46,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - coridoare",
					51,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - amfiteatre, săli de conferinţe",
					61,0,false),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu 1-2 paturi - saloane adiacente",
					56,65,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu 1-2 paturi - birouri de administraţie",
					51,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - saloane adiacente",
					51,65,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de consultaţii",
					51,62,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - cabinete de stomatologie",
					56,62,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - săli de operaţie şi anexe ale acestora",
					56,62,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - birouri de administraţie",
					46,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - coridoare",
					51,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"saloane cu peste 3 paturi şi saloane de terapie intensivă - amfiteatre, săli de conferinţe",
					61,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - saloane adiacente",
					51,62,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de consultaţii",
					51,62,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - cabinete de stomatologie",
					56,62,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - birouri de administraţie",
					46,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - coridoare",
					51,58,true),  

					new myObjectArrayElement("Spitale, policlinici, dispensare",
					"săli de operaţie şi anexe ale acestora; cabinete de consultaţii - amfiteatre, săli de conferinţe",
					61,58,true),  

					new myObjectArrayElement("Şcoli",
					"săli de clasă, cancelarii - săli de clasă adiacente",
					56,0,false),  

					new myObjectArrayElement("Şcoli",
					"săli de clasă, cancelarii - săli de festivităţi",
					61,0,false),  

					new myObjectArrayElement("Şcoli",
					"săli de muzică - săli de muzică",
					61,0,false),  

					new myObjectArrayElement("Şcoli",
					"biblioteci - săli de clasă adiacente",
					56,0,false),  

					new myObjectArrayElement("Şcoli",
					"biblioteci - săli de muzică",
					61,0,false),  

					new myObjectArrayElement("Şcoli",
					"biblioteci - spaţii de circulaţie",
					56,0,false),  

					new myObjectArrayElement("Şcoli",
					"săli de clasă, cancelarii - săli de clasă adiacente",
					56,65,true),  

					new myObjectArrayElement("Şcoli",
					"săli de clasă, cancelarii - săli de festivităţi",
					61,58,true),  

					new myObjectArrayElement("Şcoli",
					"săli de muzică - săli de muzică",
					61,58,true),  

					new myObjectArrayElement("Şcoli",
					"biblioteci - săli de clasă adiacente",
					56,58,true),  

					new myObjectArrayElement("Şcoli",
					"biblioteci - săli de muzică",
					61,58,true),  

					new myObjectArrayElement("Şcoli",
					"biblioteci - spaţii de circulaţie",
					56,58,true),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - dormitoare adiacente",
					56,0,false),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - săli de clasă",
					61,0,false),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - birouri de administraţie",
					51,0,false),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - cabinete medicale",
					56,0,false),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"săli de clasă - săli de clasă",
					56,0,false),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"birouri de administraţie - săli de clasă",
					51,0,false),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - dormitoare adiacente",
					56,65,true),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - săli de clasă",
					61,58,true),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - birouri de administraţie",
					51,62,true),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"dormitoare - cabinete medicale",
					56,62,true),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"săli de clasă - săli de clasă",
					56,62,true),  

					new myObjectArrayElement("Grădiniţe de copii, creşe",
					"birouri de administraţie - săli de clasă",
					51,62,true),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri cu activitate intelectuală - încăperi similare",
					46,0,false),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri cu activitate intelectuală - birouri de lucru cu publicul",
					51,0,false),
  
					new myObjectArrayElement("Clădiri de birouri",
					"birouri cu activitate intelectuală - coridoare, casa scării, holuri comune şi altele similare",
					51,0,false),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri de lucru cu publicul - încăperi similare",
					41,0,false),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri de lucru cu publicul - coridoare, casa scării, holuri comune şi altele similare",
					41,0,false),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri cu activitate intelectuală - încăperi similare",
					46,65,true),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri cu activitate intelectuală - birouri de lucru cu publicul",
					51,65,true),
  
					new myObjectArrayElement("Clădiri de birouri",
					"birouri cu activitate intelectuală - coridoare, casa scării, holuri comune şi altele similare",
					51,62,true),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri de lucru cu publicul - încăperi similare",
					41,68,true),  

					new myObjectArrayElement("Clădiri de birouri",
					"birouri de lucru cu publicul - coridoare, casa scării, holuri comune şi altele similare",
					41,65,true),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - săli de lectură similare",
					35,0,false),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii",
					46,0,false),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - birouri",
					51,0,false),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - foyere",
					51,0,false),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - similare",
					36,0,false),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii",
					46,0,false),
  
					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - birouri",
					56,0,false),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - foyere",
					56,0,false),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - încăperi similare",
					35,0,false),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - săli de lectură comune",
					35,0,false),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - sala de conferinţe",
					51,0,false),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - birouri",
					41,0,false),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - foyere",
					41,0,false),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - depozite",
					61,0,false),  

					new myObjectArrayElement("Biblioteci",
					"sala de conferinţe - birouri",
					56,0,false),  

					new myObjectArrayElement("Biblioteci",
					"sala de conferinţe - foyere",
					56,0,false),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - săli de lectură similare",
					35,68,true),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii",
					46,68,true),  
  
					new myObjectArrayElement("Biblioteci",
					"săli de lectură - birouri",
					51,62,true),  

					new myObjectArrayElement("Biblioteci",
					"săli de lectură - foyere",
					51,62,true),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - similare",
					36,68,true),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii",
					46,65,true),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - birouri",
					56,62,true),  

					new myObjectArrayElement("Biblioteci",
					"cabinete individuale de lucru - foyere",
					56,62,true),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - încăperi similare",
					35,68,true),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - săli de lectură comune",
					35,68,true),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - sala de conferinţe",
					51,65,true),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - birouri",
					41,68,true),  

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - foyere",
					41,68,true),

					new myObjectArrayElement("Biblioteci",
					"încăperi pentru eliberarea cărţilor, sala cataloagelor, expoziţii - depozite",
					61,68,true),  

					new myObjectArrayElement("Biblioteci",
					"sala de conferinţe - birouri",
					56,62,true),  

					new myObjectArrayElement("Biblioteci",
					"sala de conferinţe - foyere",
					56,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de spectacole - sală de şah",
					51,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de spectacole - birouri şi alte spaţii tehnico-admin.",
					56,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de spectacole - foyere, holuri",
					56,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - sală de şah",
					36,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - birouri şi alte spaţii tehnico-admin.",
					41,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - foyere, holuri",
					41,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - depozite, ateliere",
					61,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de repetiţii - sală de şah",
					51,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de repetiţii - birouri şi alte spaţii tehnico-admin.",
					56,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de repetiţii - foyere, holuri",
					56,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de şah - birouri şi alte spaţii tehnico-admin.",
					56,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de şah - foyere, holuri",
					56,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de spectacole",
					61,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de gimnastică",
					61,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de repetiţii",
					61,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de şah",
					36,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - foyere, holuri",
					41,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - depozite, ateliere",
					61,0,false),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de spectacole - birouri şi alte spaţii tehnico-admin.",
					56,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - sală de şah",
					36,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - birouri şi alte spaţii tehnico-admin.",
					41,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - foyere, holuri",
					41,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de gimnastică - depozite, ateliere",
					61,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de repetiţii - sală de şah",
					51,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de repetiţii - birouri şi alte spaţii tehnico-admin.",
					56,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de repetiţii - foyere, holuri",
					56,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de şah - birouri şi alte spaţii tehnico-admin.",
					56,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"sală de şah - foyere, holuri",
					56,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de spectacole",
					61,68,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de gimnastică",
					61,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de repetiţii",
					61,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - sală de şah",
					36,62,true),  

					new myObjectArrayElement("Clădiri pentru activităţi culturale şi de divertisment",
					"birouri şi alte spaţii tehnico-administrative - foyere, holuri",
					41,68,true)
				};

				// Replaces the "Standard" caption set in InitializeComponent. Because this runs
				// later, it is the caption the user sees.
				this.Text="ISO";

				// Headers are addressed by index, so these lines rely on the column order Type,
				// Category, Purpose, Rw, Lnw set by AddRange in InitializeComponent. Reordering
				// that AddRange would put these labels over the wrong data.
				dataGridView1.Columns[0].HeaderText="Tip constructie";
				dataGridView1.Columns[1].HeaderText="Categorie";
				dataGridView1.Columns[2].HeaderText="Functia constructiei";
				// The unit appears only in the header text; the cell values themselves are plain
				// integers.
				dataGridView1.Columns[3].HeaderText="Rw [dB]";
				dataGridView1.Columns[4].HeaderText="Lnw [dB]"; 

                
				// Rows are added one per entry in array order, so the grid lists entries exactly
				// as the array is written, including its grouping and repeats.
				for(int i=0;i<element.Length;i++)
				{
					// Declared without a value; the if/else below assigns it on every path before
					// it is used.
					string type;
					// Picks the text for the first column: true gives one label, and anything else
					// gives the other.
					if(element[i].horizontal==true)
					{
						type="planseu";
					}
					else
					{
						type="perete";
					}
					
					// Zero stands for "no value" here, so such rows show an empty Lnw cell instead
					// of 0. For example, a trashold_Lnw of 62 displays as 62, while 0 displays as
					// a blank cell.
					if(element[i].trashold_Lnw!=0)
					{
						// Values are listed in column order. The integers are boxed to object so
						// they can share one array with the strings, and Rows.Add takes the array
						// as one value per cell.
						object[] addElement={type,element[i].category,element[i].purpose,(object)element[i].trashold_Rw,(object)element[i].trashold_Lnw};
						dataGridView1.Rows.Add(addElement);
					}
					else
					{
						// Same layout, with an empty string in the Lnw slot. That cell then holds
						// a string rather than a number, which matters to any code that reads the
						// cell's Value back.
						object[] addElement={type,element[i].category,element[i].purpose,(object)element[i].trashold_Rw,""};
						dataGridView1.Rows.Add(addElement);
					}
				}
			}
			catch(Exception)
			{
				string.Concat("SIP::FormStandard::InitComponents", ": Error");
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true for an explicit Dispose, or a Close of a form shown modelessly,
			// and false on the finalizer path. Only the true case releases the count and the
			// container.
			if( disposing )
			{
				// The finally block ensures the base Form cleanup runs even if ReleaseResources
				// throws.
				try
				{
					// The only place FormCount is lowered; the constructor's failure path bypasses
					// it.
					this.ReleaseResources();
				}
				finally
				{
					// Runs whatever ReleaseResources does. Passing true lets Form dispose its
					// child controls, including dataGridView1 and its columns.
					base.Dispose( disposing );
				}
			}
			else
			{
				// The finalizer path skips ReleaseResources, so a form that is never explicitly
				// disposed keeps its share of FormCount. A form shown with ShowDialog is not
				// disposed on close, so it keeps its share until Dispose is called.
				base.Dispose( disposing );
			}
		}
	}
}
