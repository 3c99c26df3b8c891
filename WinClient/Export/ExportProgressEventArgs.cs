/*
 * Carries export progress as a total and a done count, checked so that done never exceeds total.
 * Director raises it through ExportProgressHandler.
 */
using System;

namespace CYVALOR.OBROVIA.WinClient.Export
{
	public delegate void ExportProgressHandler(object sender, ExportProgressEventArgs e);

	public class ExportProgressEventArgs : EventArgs
	{
		private int m_TotalRecords;
		private int m_DoneRecords;

		public ExportProgressEventArgs(int totalRecords, int doneRecords)
		{
			// For example, (10, 12) throws, while equal counts are allowed.
			if (totalRecords < doneRecords)
				throw new ArgumentException("Parameter totalRecords is greater then parameter doneRecords");
			m_TotalRecords = totalRecords;
			m_DoneRecords = doneRecords;
		}

		public int TotalRecords { get { return m_TotalRecords; } }
		public int DoneRecords { get { return m_DoneRecords; } }
	}
}
