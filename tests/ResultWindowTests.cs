using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.UI;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace WinClient.Tests
{
	/// <summary>ChildForm, the result window, showing a service's table in its grid.</summary>
	public class ResultWindowTests
	{
		/// <summary>Three days of four hours, out of order, the price falling as the hour rises.</summary>
		private static DataSet HourlyPrices()
		{
			DataTable table = new DataTable("dsOkoCenyHod");
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("Hour", typeof(int));
			table.Columns.Add("Cena", typeof(decimal));
			table.Columns.Add("Mnozstvi", typeof(decimal));
			foreach (int day in new[] { 3, 1, 2 })
				foreach (int hour in new[] { 2, 4, 1, 3 })
					table.Rows.Add(new DateTime(2026, 12, day), hour, 100m - hour, 10m * day);
			table.Rows[5]["Mnozstvi"] = DBNull.Value;
			DataSet data = new DataSet();
			data.Tables.Add(table);
			return data;
		}

		private static ChildForm Show(DataSet data)
		{
			ChildForm form = new ChildForm();
			form.DataSource = data;
			form.DataMember = "dsOkoCenyHod";
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static UltraGrid Grid(ChildForm form)
		{
			return form.Controls.OfType<UltraGrid>().Single();
		}

		private static DataGridView View(ChildForm form)
		{
			return Grid(form).Controls.OfType<DataGridView>().Single();
		}

		[Fact]
		public void TheGridShowsTheRowsOfTheBoundTableReadOnly()
		{
			DataSet data = HourlyPrices();
			ChildForm form = Show(data);

			DataGridView view = View(form);
			Assert.Equal(12, view.Rows.Count);
			Assert.True(view.ReadOnly);
			for (int i = 0; i < 12; i++)
				Assert.Equal(data.Tables[0].Rows[i].ItemArray, view.Rows[i].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
			Assert.Equal("", view.Rows[5].Cells[3].FormattedValue);
			form.Hide();
		}

		[Fact]
		public void GroupingAnHourlyTableByDateKeepsTheHoursAscendingInsideEachDay()
		{
			ChildForm form = Show(HourlyPrices());
			UltraGrid grid = Grid(form);
			// The user sorted by price first, which puts the hours of each day in reverse.
			grid.DisplayLayout.Bands[0].Columns[2].SortIndicator = SortIndicator.Ascending;

			// What dropping the date header onto the group-by box does.
			grid.GroupBy("Date");

			string[] shown = View(form).Rows.Cast<DataGridViewRow>()
				.Select(row => ((DateTime)row.Cells[0].Value).Day + "/" + row.Cells[1].Value).ToArray();
			Assert.Equal(new[] { "1/1", "1/2", "1/3", "1/4", "2/1", "2/2", "2/3", "2/4", "3/1", "3/2", "3/3", "3/4" }, shown);
			form.Hide();
		}
	}
}
