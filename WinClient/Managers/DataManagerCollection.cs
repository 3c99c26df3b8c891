using System;
using System.Collections;

namespace CYVALOR.OBROVIA.WinClient.Managers
{
	/// <summary>
	/// Typed collection of data managers, indexed by DataManagersOrder.
	/// </summary>
	public class DataManagerCollection : CollectionBase
	{
		public int Add(DataManagerBase manager)
		{
			return List.Add(manager);
		}

		public DataManagerBase this[int index]
		{
			get { return (DataManagerBase)List[index]; }
		}
	}
}
