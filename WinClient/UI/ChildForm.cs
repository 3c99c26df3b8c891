/*
 * An MDI child window that shows one table of a DataSet in a read-only, groupable Infragistics
 * grid and can export that table to a CSV file. The host sets DataSource and DataMember, and the
 * File menu's export item calls ExportData. ExportData asks for a file name, then runs a Director
 * over a BuilderCSV while the Director's progress event drives a ProgressDialog, and finally saves
 * the CSV. When closed, the form passes its FormGuid to DecrementChildFormCount on its MainForm
 * parent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using CYVALOR.OBROVIA.WinClient.Export;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	public class ChildForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileExportCSV;
		private System.Windows.Forms.MainMenu mainMenu;
		private Infragistics.Win.UltraWinGrid.UltraGrid dataGrid1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private BuilderCSV myBuilder;
		private Director myDirector;
		private ProgressDialog progressDialog;
		private string fileName;
		/// <summary>
		/// Nothing in this class generates this value; the host sets it through FormGuid, and it is
		/// handed back to the parent on close.
		/// </summary>
		private Guid m_FormGuid;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		public ChildForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChildForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileExportCSV = new System.Windows.Forms.MenuItem();
			this.dataGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuFile});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileExportCSV});
			this.mnuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.mnuFile.Text = "&Soubor";
			// 
			// mnuFileExportCSV
			// 
			this.mnuFileExportCSV.Index = 0;
			this.mnuFileExportCSV.MergeOrder = 1;
			this.mnuFileExportCSV.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.mnuFileExportCSV.Text = "Export dat do CSV";
			this.mnuFileExportCSV.Click += new System.EventHandler(this.mnuFileExportCSV_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.DisplayLayout.AddNewBox.Prompt = "Add ...";
			this.dataGrid1.DisplayLayout.AutoFitColumns = true;
			this.dataGrid1.DisplayLayout.GroupByBox.Prompt = "Přeneste a položte sloupec na toto místo, abyste seskupili záznamy";
			this.dataGrid1.DisplayLayout.MaxColScrollRegions = 1;
			this.dataGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dataGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.dataGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.dataGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.dataGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.dataGrid1.DisplayLayout.Override.NullText = "";
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.dataGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance4;
			this.dataGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(672, 193);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dataGrid1_InitializeLayout);
			this.dataGrid1.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.dataGrid1_InitializeGroupByRow);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			this.saveFileDialog1.Filter = "CSV soubory|*.csv|Všechny soubory|*.*";
			this.saveFileDialog1.OverwritePrompt = false;
			this.saveFileDialog1.Title = "Soubor, do kterého se má provést export";
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// ChildForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 193);
			this.Controls.Add(this.dataGrid1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.Name = "ChildForm";
			this.ShowInTaskbar = false;
			this.Text = "ChildForm";
			this.Load += new System.EventHandler(this.ChildForm_Load);
			this.Closed += new System.EventHandler(this.ChildForm_Closed);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ChildForm_Load(object sender, System.EventArgs e)
		{
			
		}
		
		public System.Data.DataSet DataSource
		{
			// The getter casts to DataSet, so if the grid is bound to any other source type,
			// reading this throws InvalidCastException.
			get
			{
				if (dataGrid1.DataSource == null)
					return null;
				else
					return (System.Data.DataSet)dataGrid1.DataSource;
			}
			set
			{
				// Null is rejected, so the grid cannot be unbound through this property.
				if (value == null) throw new System.ArgumentNullException();
				dataGrid1.DataSource = value;
			}
		}

		public System.Guid FormGuid
		{
			get
			{
				return m_FormGuid;
			}
			set
			{
				m_FormGuid = value;
			}
		}

		/// <summary>
		/// ExportData uses this as the Tables key and the group-by handler lowercases it, so it
		/// must name an existing table and must not be null.
		/// </summary>
		public string DataMember
		{
			get
			{
				return dataGrid1.DataMember;
			}
			set
			{
				dataGrid1.DataMember=value;
			}
		}
		
		public float GridCaptionFontSize
		{
			get
			{
				return dataGrid1.DisplayLayout.Override.HeaderAppearance.FontData.SizeInPoints;
			}
			set
			{
				dataGrid1.DisplayLayout.Override.HeaderAppearance.FontData.SizeInPoints=value;
			}
		}
		
		public void ExportData()
		{
			saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
			DialogResult myDialogResult = saveFileDialog1.ShowDialog();
			// Only Cancel aborts here, because the dialog offers just OK or Cancel.
			if (myDialogResult==DialogResult.Cancel)
				return;
			Application.DoEvents();
			fileName = saveFileDialog1.FileName;
			// saveFileDialog1 has OverwritePrompt switched off, so this check is the only
			// overwrite confirmation.
			if (File.Exists(fileName))
			{
				myDialogResult=System.Windows.Forms.MessageBox.Show (this, "Soubor, do kterého se má provést export, existuje a bude přepsán! Pokračovat v exportu?","Klient pro WWW služby OBROVIA",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (myDialogResult==DialogResult.No)
					return;
			}
			//export dat ... 
			myBuilder = new BuilderCSV();
			myDirector = new Director(myBuilder);
			// The handler is wired and progressDialog is created before ExportData runs, because
			// progress events arrive during that call.
			myDirector.ExportProgress += new ExportProgressHandler(Director_ExportProgress);
			progressDialog = new ProgressDialog();
			Cursor.Current=Cursors.WaitCursor;
			progressDialog.Show();
			progressDialog.FormCaption="Klient pro WWW služby OBROVIA";
			progressDialog.Message = "Exportuji data. Prosím čekejte...";
			// DataTableCollection's string indexer returns null when DataMember names no table in
			// the set.
			bool result = myDirector.ExportData(DataSource.Tables[DataMember]);
			// The dialog is closed and disposed before the result is checked, so it disappears
			// whether the export succeeded or not.
			progressDialog.Close();
			progressDialog.Dispose();
			Cursor.Current = Cursors.Default;
			if (!result)
				MessageBox.Show ( "Při exportu došlo k chybě, která znemožnila jeho dokončení!","Klient pro WWW služby OBROVIA",MessageBoxButtons.OK,MessageBoxIcon.Error);
			else
			{
				// Only the write to disk is guarded here; a save failure reports the message and
				// skips the completion notice.
				try
				{
					myBuilder.SaveCsvFile (fileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Při ukládání souboru došlo k následujíc chybě!\n" + ex.Message,"Klient pro WWW služby OBROVIA",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show ( "Export do souboru "+fileName+" byl dokončen!","Klient pro WWW služby OBROVIA",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// Runs on each progress event. For example, TotalRecords 500 and DoneRecords 120 show the
		/// bar at 120 within the range 1 to 500.
		/// </summary>
		private void Director_ExportProgress (object sender, ExportProgressEventArgs e)
		{
			progressDialog.MinValue = 1;
			progressDialog.MaxValue = e.TotalRecords;
			progressDialog.ActualProgressValue = e.DoneRecords;
			// Forces a repaint, because the UI thread is busy inside ExportData and would not
			// otherwise paint.
			progressDialog.Refresh();
		}

		private void ChildForm_Closed(object sender, System.EventArgs e)
		{
			// The cast assumes the MDI parent is a MainForm.
			MainForm myMainForm = (MainForm)this.MdiParent;
			myMainForm.DecrementChildFormCount(FormGuid);
		}

		private void mnuFileExportCSV_Click(object sender, System.EventArgs e)
		{
			ExportData();
		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void dataGrid1_InitializeGroupByRow(object sender, Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventArgs e)
		{

			// Applies only to these two table names, compared case-insensitively through ToLower.
			if ((this.DataMember.ToLower()=="dsvicenaklady")||(this.DataMember.ToLower()=="dsokocenyhod"))
			{
				// Column index 1 of the first band gets ascending order whenever it is not already
				// ascending. RefreshSort then re-applies the sort to the rows.
				if (this.dataGrid1.DisplayLayout.Bands[0].Columns[1].SortIndicator != Infragistics.Win.UltraWinGrid.SortIndicator.Ascending)
				{
					this.dataGrid1.DisplayLayout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
					this.dataGrid1.DisplayLayout.Bands[0].Columns[1].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
				}
				this.dataGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(false);
			}
		}

		private void dataGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
		
		}
	}
}
