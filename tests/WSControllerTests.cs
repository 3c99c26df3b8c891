/*
 * Calls WSController's synchronous and Begin/End methods against the service that ServiceFixture
 * starts, and compares the returned tables with values from its data files. Each call's dates and
 * hours become inclusive filters on the service side, and the rows come back sorted by date and
 * hour. A request the service rejects comes back as a SOAP fault.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.Services.Protocols;
using CYVALOR.OBROVIA.WinClient.WSControl;
using WSControl.cz.obrovia_cr.www;
using Xunit;

namespace WinClient.Tests
{
	/// <summary>WSController's calls against the service stand-in, checked against its data files.</summary>
	public class WSControllerTests : IClassFixture<ServiceFixture>
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh controller while
		/// the class's tests share one fixture service.
		/// </summary>
		private WSController m_Controller;

		public WSControllerTests(ServiceFixture service)
		{
			m_Controller = service.Controller();
		}

		[Fact]
		public void IndexyOkoReturnsTheChosenColumnsForEachDay()
		{
			// The '&'-joined column names are split by the service and returned in the order
			// given. The dates are inclusive, so 2 to 4 December gives three rows.
			DataTable table = m_Controller.GetIndexyOko(new DateTime(2026, 12, 2), new DateTime(2026, 12, 4), "Date&ISP&Eur").Tables["dsOkoIndex"];

			Assert.Equal(new[] { "Date", "ISP", "Eur" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(3, table.Rows.Count);
			Assert.Equal(new DateTime(2026, 12, 2), table.Rows[0]["Date"]);
			Assert.Equal(2921.24m, table.Rows[0]["ISP"]);
			Assert.Equal(24.334m, table.Rows[2]["Eur"]);
		}

		[Fact]
		public void CenyOkoReturnsTheHoursAskedForInCzkOrConvertedToEur()
		{
			// Hours 3 to 5 inclusive give three rows. With inEUR true, the service divides each
			// Cena by that day's Eur rate and rounds to 2 places, for example 2911.80 / 24.217 =
			// 120.24, while Mnozstvi is left unchanged.
			DataTable czk = m_Controller.GetCenyOko(new DateTime(2026, 12, 2), new DateTime(2026, 12, 2), 3, 5, false).Tables["dsOkoCenyHod"];
			DataTable eur = m_Controller.EndGetCenyOko(m_Controller.BeginGetCenyOko(new DateTime(2026, 12, 2), new DateTime(2026, 12, 2), 3, 5, true, null, null)).Tables["dsOkoCenyHod"];

			Assert.Equal(new object[] { new DateTime(2026, 12, 2), 3, 2911.80m, 1034.3m }, czk.Rows[0].ItemArray);
			Assert.Equal(5, czk.Rows[2]["Hour"]);
			Assert.Equal(3, eur.Rows.Count);
			Assert.Equal(Math.Round(2911.80m / 24.217m, 2), eur.Rows[0]["Cena"]);
			Assert.Equal(1034.3m, eur.Rows[0]["Mnozstvi"]);
		}

		[Fact]
		public void VicenakladyReturnsTheIntervalAndTheCostsOfTheVersionAskedFor()
		{
			// Two days of hours 23 and 24 give four rows. The service inserts Interval as column
			// 0, filled with both dates written as dd.MM.yyyy and joined by " - ".
			DataTable table = m_Controller.GetVicenaklady(new DateTime(2026, 12, 2), new DateTime(2026, 12, 3), 23, 24, ViceNakladyVersion.MVersion).Tables["dsVicenaklady"];

			Assert.Equal(new[] { "Interval", "Date", "Hour", "MVersion" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(new object[] { "02.12.2026 - 03.12.2026", new DateTime(2026, 12, 2), 23, 7108.92m }, table.Rows[0].ItemArray);
			Assert.Equal(4, table.Rows.Count);
		}

		[Fact]
		public void RUTListReturnsTheParticipantsOfTheDataFile()
		{
			// The list takes no parameters and is sorted by its first column, Kod, so row 3 holds
			// the fourth code.
			DataTable table = m_Controller.EndGetRUTList(m_Controller.BeginGetRUTList(null, null)).Tables["dsRUTList"];

			Assert.Equal(6, table.Rows.Count);
			Assert.Equal(new object[] { "1004", "Delta Elektro a.s.", "Plzeň" }, table.Rows[3].ItemArray);
		}

		[Fact]
		public void ARangeWithoutDataGivesAnEmptyTable()
		{
			// An empty range still returns the named table, just with no rows.
			DataSet result = m_Controller.GetIndexyOko(new DateTime(2025, 12, 1), new DateTime(2025, 12, 7), "Date");

			Assert.Equal(0, result.Tables["dsOkoIndex"].Rows.Count);
		}

		[Fact]
		public void ARequestTheServiceCannotServeRaisesSoapException()
		{
			// An empty column list makes the service answer with a fault whose faultstring is its
			// message. The proxy raises that message as a SoapException, hence the check for
			// "sloupec".
			SoapException fault = Assert.Throws<SoapException>(() => m_Controller.GetIndexyOko(new DateTime(2026, 12, 1), new DateTime(2026, 12, 2), ""));

			Assert.Contains("sloupec", fault.Message);
		}
	}
}
