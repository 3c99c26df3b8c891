using System;
using System.Data;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	/// <summary>
	/// The list of RÚT needs no input, so the call starts at once.
	/// </summary>
	public class DataManagerRUTList : DataManagerBase
	{
		public DataManagerRUTList(WSControl.WSController wsController)
			: base(wsController, "Seznam RÚT", "dsRUTList")
		{
		}

		protected override IAsyncResult BeginCall(AsyncCallback callback)
		{
			return m_WSController.BeginGetRUTList(callback, null);
		}

		protected override DataSet EndCall(IAsyncResult ar)
		{
			return m_WSController.EndGetRUTList(ar);
		}
	}
}
