// Stand-in for the Infragistics grid: an UltraGrid with the members ChildForm uses, built on a
// DataGridView. It shows the DataMember table of a DataSet, acts on the Override settings, sorts
// by header clicks and SortIndicator, and groups by a column dragged onto the group-by box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// AllowAddNew has only Default and No in this stub; the Infragistics enum has more values,
	/// such as Yes.
	/// </summary>
	public enum AllowAddNew { Default, No }
	public enum AllowColMoving { Default, NotAllowed }
	public enum HeaderClickAction { Default, SortMulti }
	public enum ViewStyleBand { Default, OutlookGroupBy }
	public enum SortIndicator { None, Ascending, Descending }

	/// <summary>
	/// These event arguments carry nothing in this stub; in Infragistics, InitializeLayoutEventArgs
	/// gives the Layout and InitializeGroupByRowEventArgs gives the group-by Row.
	/// </summary>
	public class InitializeLayoutEventArgs : EventArgs { }
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public class InitializeGroupByRowEventArgs : EventArgs { }
	public delegate void InitializeGroupByRowEventHandler(object sender, InitializeGroupByRowEventArgs e);

	public class PromptBox
	{
		public string Prompt;
	}

	public class UltraGridOverride
	{
		public AllowAddNew AllowAddNew;
		public AllowColMoving AllowColMoving;
		public DefaultableBoolean AllowDelete;
		public DefaultableBoolean AllowUpdate;
		public HeaderClickAction HeaderClickAction;
		public string NullText = "";
		public Appearance RowAlternateAppearance;
		public readonly Appearance HeaderAppearance = new Appearance();
	}

	public class UltraGridLayout
	{
		public readonly PromptBox AddNewBox = new PromptBox();
		public readonly PromptBox GroupByBox = new PromptBox();
		public bool AutoFitColumns;
		public int MaxColScrollRegions;
		public ViewStyleBand ViewStyleBand;
		public readonly UltraGridOverride Override = new UltraGridOverride();
		public readonly List<UltraGridBand> Bands = new List<UltraGridBand>();
	}

	public class UltraGridBand
	{
		public readonly List<UltraGridColumn> Columns = new List<UltraGridColumn>();
		public readonly SortedColumnsCollection SortedColumns;

		internal UltraGridBand(UltraGrid grid)
		{
			SortedColumns = new SortedColumnsCollection(grid);
		}
	}

	/// <summary>The columns the rows are sorted by, the first one first.</summary>
	public class SortedColumnsCollection : List<UltraGridColumn>
	{
		private UltraGrid m_Grid;

		internal SortedColumnsCollection(UltraGrid grid)
		{
			m_Grid = grid;
		}

		/// <summary>
		/// The regroup argument is ignored and the rows are only sorted again; in Infragistics,
		/// true also regroups the rows.
		/// </summary>
		public void RefreshSort(bool regroup)
		{
			m_Grid.ApplySort();
		}
	}

	public class UltraGridColumn
	{
		internal readonly string Key;
		private UltraGridBand m_Band;
		private SortIndicator m_SortIndicator;

		internal UltraGridColumn(UltraGridBand band, string key)
		{
			m_Band = band;
			Key = key;
		}

		/// <summary>
		/// Ascending or Descending sorts by the column, before the columns sorted already (inside
		/// the groups); None drops it.
		/// </summary>
		public SortIndicator SortIndicator
		{
			get { return m_SortIndicator; }
			set
			{
				m_SortIndicator = value;
				if (value == SortIndicator.None)
					m_Band.SortedColumns.Remove(this);
				else if (!m_Band.SortedColumns.Contains(this))
					m_Band.SortedColumns.Insert(0, this);
				m_Band.SortedColumns.RefreshSort(false);
			}
		}
	}

	public class UltraGrid : Control, ISupportInitialize
	{
		private DataGridView m_View = new DataGridView();
		private Label m_GroupByBox = new Label();
		private UltraGridLayout m_Layout = new UltraGridLayout();
		private object m_DataSource;
		private string m_DataMember;
		private DataView m_Rows;
		private UltraGridColumn m_GroupByColumn;
		private bool m_Initializing;
		private int m_DragColumn = -1;
		private Rectangle m_DragBox;

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeGroupByRowEventHandler InitializeGroupByRow;

		public UltraGrid()
		{
			m_View.Dock = DockStyle.Fill;
			m_View.ColumnAdded += delegate(object sender, DataGridViewColumnEventArgs e) { e.Column.SortMode = DataGridViewColumnSortMode.Programmatic; };
			m_View.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(View_ColumnHeaderMouseClick);
			m_View.MouseDown += new MouseEventHandler(View_MouseDown);
			m_View.MouseMove += new MouseEventHandler(View_MouseMove);
			m_GroupByBox.Dock = DockStyle.Top;
			m_GroupByBox.Height = 28;
			m_GroupByBox.TextAlign = ContentAlignment.MiddleLeft;
			m_GroupByBox.BackColor = SystemColors.ControlDark;
			m_GroupByBox.AllowDrop = true;
			m_GroupByBox.DragEnter += delegate(object sender, DragEventArgs e) { e.Effect = e.Data.GetDataPresent(typeof(string)) ? DragDropEffects.Move : DragDropEffects.None; };
			m_GroupByBox.DragDrop += delegate(object sender, DragEventArgs e) { GroupBy((string)e.Data.GetData(typeof(string))); };
			Controls.Add(m_View);
			Controls.Add(m_GroupByBox);
		}

		public object DataSource
		{
			get { return m_DataSource; }
			set { m_DataSource = value; Bind(); }
		}

		public string DataMember
		{
			get { return m_DataMember; }
			set { m_DataMember = value; Bind(); }
		}

		public UltraGridLayout DisplayLayout
		{
			get { return m_Layout; }
		}

		public void BeginInit()
		{
			m_Initializing = true;
		}

		public void EndInit()
		{
			m_Initializing = false;
			Bind();
		}

		/// <summary>
		/// Shows the DataMember table of the DataSource, once both are set, with the layout settings
		/// in force, then raises InitializeLayout.
		/// </summary>
		private void Bind()
		{
			// Only a DataSet is bound in this stub; any other DataSource, such as a DataTable,
			// which Infragistics binds, leaves the grid as it was.
			DataSet data = m_DataSource as DataSet;
			if (m_Initializing || data == null || m_DataMember == null || !data.Tables.Contains(m_DataMember))
				return;
			m_Rows = new DataView(data.Tables[m_DataMember]);
			m_GroupByColumn = null;
			UltraGridBand band = new UltraGridBand(this);
			foreach (DataColumn column in m_Rows.Table.Columns)
				band.Columns.Add(new UltraGridColumn(band, column.ColumnName));
			m_Layout.Bands.Clear();
			m_Layout.Bands.Add(band);

			UltraGridOverride settings = m_Layout.Override;
			m_View.ReadOnly = settings.AllowUpdate == DefaultableBoolean.False;
			m_View.AllowUserToAddRows = settings.AllowAddNew != AllowAddNew.No;
			m_View.AllowUserToDeleteRows = settings.AllowDelete != DefaultableBoolean.False;
			m_View.AllowUserToOrderColumns = settings.AllowColMoving != AllowColMoving.NotAllowed;
			m_View.DefaultCellStyle.NullValue = settings.NullText;
			if (settings.RowAlternateAppearance != null)
				m_View.AlternatingRowsDefaultCellStyle.BackColor = settings.RowAlternateAppearance.BackColor;
			if (settings.HeaderAppearance.FontData.SizeInPoints > 0)
				m_View.ColumnHeadersDefaultCellStyle.Font = new Font(Font.FontFamily, settings.HeaderAppearance.FontData.SizeInPoints);
			m_View.AutoSizeColumnsMode = m_Layout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			m_GroupByBox.Visible = m_Layout.ViewStyleBand == ViewStyleBand.OutlookGroupBy;
			m_GroupByBox.Text = m_Layout.GroupByBox.Prompt;
			m_View.DataSource = m_Rows;
			if (InitializeLayout != null)
				InitializeLayout(this, new InitializeLayoutEventArgs());
		}

		/// <summary>Orders the rows by the group-by column, then by the sorted columns.</summary>
		internal void ApplySort()
		{
			List<string> keys = new List<string>();
			if (m_GroupByColumn != null)
				keys.Add("[" + m_GroupByColumn.Key + "]");
			foreach (UltraGridColumn column in m_Layout.Bands[0].SortedColumns)
				if (column != m_GroupByColumn)
					keys.Add("[" + column.Key + "]" + (column.SortIndicator == SortIndicator.Descending ? " DESC" : ""));
			m_Rows.Sort = String.Join(", ", keys.ToArray());
		}

		/// <summary>
		/// Groups the rows by a column, as a drop of its header onto the group-by box does, and
		/// raises InitializeGroupByRow for each group.
		/// </summary>
		internal void GroupBy(string key)
		{
			m_GroupByColumn = Column(key);
			m_GroupByBox.Text = key;
			ApplySort();
			// No group-by rows are drawn in this stub: the rows are only sorted by the column, and
			// the event is raised once for each distinct value; Infragistics shows a row for each
			// group.
			int groups = m_Rows.ToTable(true, key).Rows.Count;
			for (int i = 0; i < groups && InitializeGroupByRow != null; i++)
				InitializeGroupByRow(this, new InitializeGroupByRowEventArgs());
		}

		private UltraGridColumn Column(string key)
		{
			return m_Layout.Bands[0].Columns.Find(delegate(UltraGridColumn column) { return column.Key == key; });
		}

		/// <summary>A click sorts by the column, a second one reverses it; with Ctrl the columns sorted already stay after it.</summary>
		private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (m_Layout.Override.HeaderClickAction != HeaderClickAction.SortMulti || e.Button != MouseButtons.Left)
				return;
			UltraGridColumn clicked = Column(m_View.Columns[e.ColumnIndex].DataPropertyName);
			SortIndicator next = clicked.SortIndicator == SortIndicator.Ascending ? SortIndicator.Descending : SortIndicator.Ascending;
			if ((ModifierKeys & Keys.Control) == 0)
				foreach (UltraGridColumn column in m_Layout.Bands[0].SortedColumns.ToArray())
					if (column != clicked)
						column.SortIndicator = SortIndicator.None;
			clicked.SortIndicator = next;
		}

		private void View_MouseDown(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = m_View.HitTest(e.X, e.Y);
			m_DragColumn = hit.Type == DataGridViewHitTestType.ColumnHeader ? hit.ColumnIndex : -1;
			m_DragBox = new Rectangle(e.X - SystemInformation.DragSize.Width / 2, e.Y - SystemInformation.DragSize.Height / 2,
				SystemInformation.DragSize.Width, SystemInformation.DragSize.Height);
		}

		private void View_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || m_DragColumn < 0 || m_DragBox.Contains(e.X, e.Y) || !m_GroupByBox.Visible)
				return;
			string key = m_View.Columns[m_DragColumn].DataPropertyName;
			m_DragColumn = -1;
			m_View.DoDragDrop(key, DragDropEffects.Move);
		}
	}
}
