/*
 * Asks the user for a date range, an hour range and the InEUR choice for the OKO prices and
 * quantities, then starts the asynchronous service call. DataManagerBase.FillData calls BeginCall,
 * and CallCompleted later calls EndCall to get the DataSet.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.UI;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	public class DataManagerCenyOKO : DataManagerBase
	{
		public DataManagerCenyOKO(WSControl.WSController wsController)
			: base(wsController, "Ceny a množství OKO", "dsOkoCenyHod")
		{
		}

		protected override IAsyncResult BeginCall(AsyncCallback callback)
		{
			using (InputCenyOkoForm oForm = new InputCenyOkoForm())
			{
				oForm.ClearStartHourCombobox();
				oForm.ClearEndHourCombobox();
				// Hours 1 to 24 go into both lists before StartHour and EndHour are set, because
				// the setters can select only an item that is already in the list.
				for (int hour = 1; hour <= 24; hour++)
				{
					oForm.AddStartHour(hour);
					oForm.AddEndHour(hour);
				}
				oForm.StartHour = 1;
				oForm.EndHour = 24;
				// Cancel returns null, which FillData turns into CancelledByUser.
				if (oForm.ShowDialog() != DialogResult.OK)
					return null;
				return m_WSController.BeginGetCenyOko(oForm.StartDate, oForm.EndDate, oForm.StartHour, oForm.EndHour, oForm.InEUR, callback, null);
			}
		}

		protected override DataSet EndCall(IAsyncResult ar)
		{
			return m_WSController.EndGetCenyOko(ar);
		}
	}
}
