using System;
using System.Data;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	/// <summary>
	/// Calls one WWW service. FillData runs on the UI thread: it asks for the call's input and
	/// starts the asynchronous call. DataReady is raised on a worker thread when the call ends.
	/// </summary>
	public abstract class DataManagerBase
	{
		public delegate void DataReadyHandler(object sender, DataReadyEventArgs e);

		public event DataReadyHandler DataReady;
		public event EventHandler CancelledByUser;

		protected WSControl.WSController m_WSController;
		private string m_ServiceName;
		private string m_TableName;

		protected DataManagerBase(WSControl.WSController wsController, string serviceName, string tableName)
		{
			m_WSController = wsController;
			m_ServiceName = serviceName;
			m_TableName = tableName;
		}

		public string ServiceName
		{
			get { return m_ServiceName; }
		}

		/// <summary>
		/// Asks for the call's input and starts the service's Begin... call with the callback.
		/// Returns null when the user cancels the input.
		/// </summary>
		protected abstract IAsyncResult BeginCall(AsyncCallback callback);

		protected abstract DataSet EndCall(IAsyncResult ar);

		public void FillData()
		{
			if (BeginCall(new AsyncCallback(CallCompleted)) != null)
				return;
			if (CancelledByUser != null)
				CancelledByUser(this, EventArgs.Empty);
		}

		private void CallCompleted(IAsyncResult ar)
		{
			DataSet data = null;
			Exception error = null;
			try
			{
				data = EndCall(ar);
			}
			catch (Exception e)
			{
				error = e;
			}
			if (DataReady != null)
				DataReady(this, new DataReadyEventArgs(m_ServiceName, data, m_TableName, error));
		}
	}
}
