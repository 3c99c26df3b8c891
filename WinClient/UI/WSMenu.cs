using System;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.Managers;

namespace CYVALOR.OBROVIA.WinClient.UI
{
	/// <summary>
	/// Menu item of one WWW service; DataManagerOrder tells which data manager it calls.
	/// </summary>
	public class WSMenu : MenuItem
	{
		private DataManagersOrder m_DataManagerOrder;

		public WSMenu(DataManagersOrder dataManagerOrder)
		{
			m_DataManagerOrder = dataManagerOrder;
		}

		public DataManagersOrder DataManagerOrder
		{
			get { return m_DataManagerOrder; }
		}

		/// <summary>
		/// The copy that an MDI child's merged menu shows is a WSMenu too, so that MnuWS_Click gets
		/// its DataManagerOrder.
		/// </summary>
		public override MenuItem CloneMenu()
		{
			WSMenu oClone = new WSMenu(m_DataManagerOrder);
			oClone.CloneMenu(this);
			return oClone;
		}
	}
}
