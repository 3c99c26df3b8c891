/*
 * Drives a builder through a fixed sequence of calls to write a DataTable: document start, a
 * header row of column names, one body row per data row with each value's string form and column
 * type, then the closing calls. Progress is raised every ten rows, and once more at the end with
 * the full count.
 */
using System;
using System.Data;
using System.Diagnostics;

namespace CYVALOR.OBROVIA.WinClient.Export
{
	/// <summary>
	/// Class Director coordinate Bulder's job
	/// </summary>
	public class Director
	{
		private BuilderBase m_ConcreteBuilder;

		public Director(BuilderBase concreteBuilder)
		{
			if (concreteBuilder == null)
				throw new ArgumentNullException("concreteBuilder");
			m_ConcreteBuilder = concreteBuilder;
		}

		public event ExportProgressHandler ExportProgress;
		
		/// <summary>
		/// Method that coordinate builder's job
		/// </summary>
		/// <param name="sourceData">Souce data for export</param>
		/// <returns>Result of export</returns>
		public bool ExportData(DataTable sourceData)
		{
			if (sourceData == null)
				throw new ArgumentNullException("sourceData");
			// An empty table returns false before any builder call, so no document is started.
			if (sourceData.Rows.Count == 0)
				return false;
			
			m_ConcreteBuilder.StartDocument();

			m_ConcreteBuilder.StartHeader();
			m_ConcreteBuilder.StartRow();
			foreach(DataColumn dc in sourceData.Columns)
			{
				// Header cells get the same column data type as the body cells of that column.
				m_ConcreteBuilder.StartCell(dc.ColumnName, dc.DataType);
				m_ConcreteBuilder.EndCell();
			}
			m_ConcreteBuilder.EndRow();
			m_ConcreteBuilder.EndHeader();
			m_ConcreteBuilder.StartBody();
			int iRow = 0;
			int totalRecords = sourceData.Rows.Count;
			foreach(DataRow row in sourceData.Rows)
			{
				iRow++;
				m_ConcreteBuilder.StartRow();
				foreach(DataColumn dc in sourceData.Columns)
				{
					m_ConcreteBuilder.StartCell(row[dc].ToString(), dc.DataType);
					m_ConcreteBuilder.EndCell();
				}
				m_ConcreteBuilder.EndRow();
				// With 25 rows, events fire at 10 and 20. iRow is already at least 1 here, so the
				// iRow > 0 test never fails.
				if (iRow > 0 && iRow % 10 == 0)
					OnExportProgress(new ExportProgressEventArgs(totalRecords, iRow));
			}
			m_ConcreteBuilder.EndBody();
			m_ConcreteBuilder.EndDocument();
			Debug.Assert(totalRecords == iRow, "Nesouhlasí počty!");
			// The final event reports done equal to total, even when it repeats the last in-loop
			// report, for example 20 of 20.
			OnExportProgress(new ExportProgressEventArgs(totalRecords, iRow));
			return true;
		}

		#region Events

		protected virtual void OnExportProgress(ExportProgressEventArgs e)
		{
			if (ExportProgress != null)
				ExportProgress(this, e);
		}

		#endregion
	}
}
