using System;
using System.Data;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	/// <summary>
	/// Result of one WWW service call: the returned DataSet, or the exception when the call failed.
	/// </summary>
	public class DataReadyEventArgs : EventArgs
	{
		private string m_ServiceName;
		private DataSet m_Dataset;
		private string m_TableName;
		private Exception m_Exception;

		public DataReadyEventArgs(string serviceName, DataSet dataset, string tableName, Exception exception)
		{
			m_ServiceName = serviceName;
			m_Dataset = dataset;
			m_TableName = tableName;
			m_Exception = exception;
		}

		public string ServiceName { get { return m_ServiceName; } }
		public DataSet Dataset { get { return m_Dataset; } }
		public string TableName { get { return m_TableName; } }
		public Exception Exception { get { return m_Exception; } }

		/// <summary>
		/// Rows of the table TableName, 0 when the DataSet has no such table.
		/// </summary>
		public int RecordCount
		{
			get
			{
				if (m_Dataset == null || !m_Dataset.Tables.Contains(m_TableName))
					return 0;
				return m_Dataset.Tables[m_TableName].Rows.Count;
			}
		}
	}
}
