/*
 * Shows the OKO index input dialog on the UI thread and starts the asynchronous call with its
 * dates and Columns. When the call ends, EndCall passes the service's DataSet to DataManagerBase.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.UI;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	public class DataManagerIndexyOko : DataManagerBase
	{
		public DataManagerIndexyOko(WSControl.WSController wsController)
			: base(wsController, "Indexy OKO", "dsOkoIndex")
		{
		}

		protected override IAsyncResult BeginCall(AsyncCallback callback)
		{
			using (InputIndexyOkoForm oForm = new InputIndexyOkoForm())
			{
				if (oForm.ShowDialog() != DialogResult.OK)
					return null;
				return m_WSController.BeginGetIndexyOko(oForm.StartDate, oForm.EndDate, oForm.Columns, callback, null);
			}
		}

		protected override DataSet EndCall(IAsyncResult ar)
		{
			return m_WSController.EndGetIndexyOko(ar);
		}
	}
}
