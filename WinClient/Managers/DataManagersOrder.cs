using System;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	/// <summary>
	/// Positions of the data managers in MainForm's DataManagerCollection; FillManagerCollection
	/// adds them in this order.
	/// </summary>
	public enum DataManagersOrder
	{
		DataManagerIndexyOko = 0,
		DataManagerCenyOko = 1,
		DataManagerVicenaklady = 2,
		DataManagerRUTList = 3
	}
}
