/*
 * Asks the user for the dates, the hours and the cost version, and starts the asynchronous
 * extra-cost call. DataManagerBase.FillData calls BeginCall, and CallCompleted takes the result
 * through EndCall.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.UI;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	public class DataManagerVicenaklady : DataManagerBase
	{
		public DataManagerVicenaklady(WSControl.WSController wsController)
			: base(wsController, "Vícenáklady", "dsVicenaklady")
		{
		}

		protected override IAsyncResult BeginCall(AsyncCallback callback)
		{
			using (InputVicenakladyForm oForm = new InputVicenakladyForm())
			{
				oForm.ClearStartHourCombobox();
				oForm.ClearEndHourCombobox();
				// Fills both hour lists with 1 to 24 so that the values 1 and 24 set next can be
				// selected.
				for (int hour = 1; hour <= 24; hour++)
				{
					oForm.AddStartHour(hour);
					oForm.AddEndHour(hour);
				}
				oForm.StartHour = 1;
				oForm.EndHour = 24;
				if (oForm.ShowDialog() != DialogResult.OK)
					return null;
				// The form's values are read as arguments before the using block disposes the
				// form.
				return m_WSController.BeginGetVicenaklady(oForm.StartDate, oForm.EndDate, oForm.StartHour, oForm.EndHour, oForm.Version, callback, null);
			}
		}

		protected override DataSet EndCall(IAsyncResult ar)
		{
			return m_WSController.EndGetVicenaklady(ar);
		}
	}
}
