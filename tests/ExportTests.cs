/*
 * Checks how Director drives a BuilderCSV: the UTF-8 file it saves, how fields are quoted, how
 * nulls are written and which progress events it raises. A table with no rows is refused, and no
 * progress event is raised for it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using CYVALOR.OBROVIA.WinClient.Export;
using Xunit;

namespace WinClient.Tests
{
	public class ExportTests
	{
		[Fact]
		public void DirectorWithBuilderCSVWritesEveryRowAndReportsProgress()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Hour", typeof(int));
			table.Columns.Add("Note", typeof(string));
			for (int i = 1; i <= 25; i++)
				table.Rows.Add(i, "row " + i);
			table.Rows[0]["Note"] = "a;b \"c\"";
			// DBNull is written as an empty field, so row 2 ends right after its separator.
			table.Rows[1]["Note"] = DBNull.Value;
			BuilderCSV builder = new BuilderCSV();
			Director director = new Director(builder);
			List<string> progress = new List<string>();
			director.ExportProgress += delegate(object sender, ExportProgressEventArgs e) { progress.Add(e.DoneRecords + "/" + e.TotalRecords); };
			string fileName = Path.GetTempFileName();

			Assert.True(director.ExportData(table));
			builder.SaveCsvFile(fileName);

			byte[] bytes = File.ReadAllBytes(fileName);
			File.Delete(fileName);
			// The file starts with the UTF-8 byte order mark, so the text is decoded from byte 3.
			Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, new[] { bytes[0], bytes[1], bytes[2] });
			string[] lines = Encoding.UTF8.GetString(bytes, 3, bytes.Length - 3).Split(new[] { "\r\n" }, StringSplitOptions.None);
			// There are 27 pieces: the header, 25 rows and the empty string after the final CRLF.
			Assert.Equal(27, lines.Length);
			Assert.Equal("Hour;Note", lines[0]);
			Assert.Equal("1;\"a;b \"\"c\"\"\"", lines[1]);
			Assert.Equal("2;", lines[2]);
			Assert.Equal("25;row 25", lines[25]);
			Assert.Equal("", lines[26]);
			// Progress is reported after every tenth record and once at the end: 10, 20, then 25
			// of 25.
			Assert.Equal(new[] { "10/25", "20/25", "25/25" }, progress);
		}

		[Fact]
		public void AnEmptyTableIsNotExported()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Hour", typeof(int));
			Director director = new Director(new BuilderCSV());
			int events = 0;
			director.ExportProgress += delegate { events++; };

			Assert.False(director.ExportData(table));
			Assert.Equal(0, events);
		}
	}
}
