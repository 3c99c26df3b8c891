using System;
using System.IO;
using System.Text;

namespace CYVALOR.OBROVIA.WinClient.Export
{
	/// <summary>
	/// Builds CSV text in memory: one line for the header and one for each row, fields separated
	/// by ';' (the decimal comma of cs-CZ stays inside its field), lines ended by CRLF. A field
	/// holding ';', '"' or a line break is put in double quotes with each '"' doubled.
	/// </summary>
	public class BuilderCSV : BuilderBase
	{
		private StringBuilder m_Csv = new StringBuilder();
		private bool m_FirstCell;

		public override void StartDocument()
		{
			m_Csv.Length = 0;
		}

		public override void StartRow()
		{
			m_FirstCell = true;
		}

		public override void EndRow()
		{
			m_Csv.Append("\r\n");
		}

		public override void StartCell(string value, Type dataType)
		{
			if (!m_FirstCell)
				m_Csv.Append(';');
			m_FirstCell = false;
			if (value.IndexOfAny(new char[] { ';', '"', '\r', '\n' }) >= 0)
				value = "\"" + value.Replace("\"", "\"\"") + "\"";
			m_Csv.Append(value);
		}

		/// <summary>
		/// Writes the built text to the file, replacing it, as UTF-8 with a BOM so that Czech
		/// letters survive.
		/// </summary>
		public void SaveCsvFile(string fileName)
		{
			File.WriteAllText(fileName, m_Csv.ToString(), new UTF8Encoding(true));
		}
	}
}
