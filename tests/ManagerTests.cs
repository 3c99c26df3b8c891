/*
 * Runs each data manager's FillData against the service that ServiceFixture starts, answering the
 * manager's input dialog through Ui.Answer, and checks the DataReadyEventArgs it delivers. Fill<T>
 * arms the answer first and then calls Fill. Fill waits for either DataReady or CancelledByUser,
 * keeping the window messages running so that the dialog's timer and the call's posted
 * continuations can run on this thread.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.Managers;
using CYVALOR.OBROVIA.WinClient.UI;
using CYVALOR.OBROVIA.WinClient.WSControl;
using WSControl.cz.obrovia_cr.www;
using Xunit;

namespace WinClient.Tests
{
	/// <summary>
	/// Each data manager's FillData against the service stand-in, its input dialog answered the
	/// way a user does.
	/// </summary>
	public class ManagerTests : IClassFixture<ServiceFixture>
	{
		private ServiceFixture m_Service;

		public ManagerTests(ServiceFixture service)
		{
			m_Service = service;
		}

		/// <summary>
		/// Fills the dialog T in and presses OK (or Storno), then returns the DataReady that
		/// FillData brings, or null when CancelledByUser came instead.
		/// </summary>
		private static DataReadyEventArgs Fill<T>(DataManagerBase manager, Action<T> input, bool ok) where T : Form
		{
			// The answer is armed before FillData runs, so its timer is already polling the open
			// forms when the dialog appears.
			Ui.Answer<T>(delegate(T dialog)
			{
				input(dialog);
				(ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
			});
			return Fill(manager);
		}

		private static DataReadyEventArgs Fill(DataManagerBase manager)
		{
			DataReadyEventArgs result = null;
			// Either event sets the wait handle, and only DataReady stores a result. A cancelled
			// fill therefore returns null.
			ManualResetEvent done = new ManualResetEvent(false);
			manager.DataReady += delegate(object sender, DataReadyEventArgs e) { result = e; done.Set(); };
			manager.CancelledByUser += delegate { done.Set(); };
			manager.FillData();
			// The thread keeps its windows working meanwhile, as the program's UI thread does: the
			// call's continuations may be posted to it.
			Ui.WaitFor(() => done.WaitOne(0));
			return result;
		}

		[Fact]
		public void IndexyOkoAsksForDatesAndColumnsAndDeliversTheDays()
		{
			// The service returns one row per day, so the range from 1 to 3 December gives three
			// records.
			DataReadyEventArgs e = Fill<InputIndexyOkoForm>(new DataManagerIndexyOko(m_Service.Controller()), delegate(InputIndexyOkoForm form)
			{
				form.StartDate = new DateTime(2026, 12, 1);
				form.EndDate = new DateTime(2026, 12, 3);
			}, true);

			Assert.Null(e.Exception);
			Assert.Equal("Indexy OKO", e.ServiceName);
			Assert.Equal(3, e.RecordCount);
			Assert.Equal(10, e.Dataset.Tables[e.TableName].Columns.Count);
		}

		[Fact]
		public void CenyOkoOffersHoursOneToTwentyFourAndDeliversEveryHour()
		{
			// The form opens with hours 1 to 24. Two days of 24 hours give 48 records, and the
			// service sorts them by date, then hour, so row 47 is hour 24 of 7 December.
			DataReadyEventArgs e = Fill<InputCenyOkoForm>(new DataManagerCenyOKO(m_Service.Controller()), delegate(InputCenyOkoForm form)
			{
				Assert.Equal(1, form.StartHour);
				Assert.Equal(24, form.EndHour);
				form.StartDate = new DateTime(2026, 12, 6);
				form.EndDate = new DateTime(2026, 12, 7);
			}, true);

			Assert.Null(e.Exception);
			Assert.Equal("Ceny a množství OKO", e.ServiceName);
			Assert.Equal(48, e.RecordCount);
			Assert.Equal(24, e.Dataset.Tables[e.TableName].Rows[47]["Hour"]);
		}

		[Fact]
		public void VicenakladyAsksForTheVersionAndDeliversItsCosts()
		{
			// A single day, cut off at end hour 12, gives the 12 records asserted below. The
			// version chosen in cmbVersion becomes the fourth column, after Interval, Date and
			// Hour.
			DataReadyEventArgs e = Fill<InputVicenakladyForm>(new DataManagerVicenaklady(m_Service.Controller()), delegate(InputVicenakladyForm form)
			{
				form.StartDate = new DateTime(2026, 12, 1);
				form.EndDate = new DateTime(2026, 12, 1);
				form.EndHour = 12;
				form.Controls.OfType<ComboBox>().Single(list => list.Name == "cmbVersion").SelectedItem = ViceNakladyVersion.EVersion;
			}, true);

			Assert.Null(e.Exception);
			Assert.Equal("Vícenáklady", e.ServiceName);
			Assert.Equal(12, e.RecordCount);
			Assert.Equal("EVersion", e.Dataset.Tables[e.TableName].Columns[3].ColumnName);
		}

		[Fact]
		public void RUTListStartsAtOnce()
		{
			// This manager shows no input dialog, so Fill is called directly with nothing to
			// answer.
			DataReadyEventArgs e = Fill(new DataManagerRUTList(m_Service.Controller()));

			Assert.Null(e.Exception);
			Assert.Equal("Seznam RÚT", e.ServiceName);
			Assert.Equal(6, e.RecordCount);
		}

		[Fact]
		public void StornoRaisesCancelledByUserAndCallsNothing()
		{
			// Storno raises CancelledByUser instead of DataReady, so no result is stored.
			DataReadyEventArgs e = Fill<InputIndexyOkoForm>(new DataManagerIndexyOko(m_Service.Controller()), delegate {}, false);

			Assert.Null(e);
		}

		[Fact]
		public void ARangeWithoutDataDeliversNoRecords()
		{
			// November has no rows, so the call succeeds with zero records rather than an
			// exception.
			DataReadyEventArgs e = Fill<InputCenyOkoForm>(new DataManagerCenyOKO(m_Service.Controller()), delegate(InputCenyOkoForm form)
			{
				form.StartDate = new DateTime(2026, 11, 1);
				form.EndDate = new DateTime(2026, 11, 30);
			}, true);

			Assert.Null(e.Exception);
			Assert.Equal(0, e.RecordCount);
		}

		[Fact]
		public void AFailedCallDeliversTheExceptionAndNoRecords()
		{
			// No fixture listens at this URL, so the call fails. The failure comes back in
			// DataReady's Exception with zero records instead of being thrown from FillData.
			WSController controller = new WSController();
			controller.ObroviaMainServiceProxy.Url = "http://127.0.0.1:9/OBROVIA_WEB_SERVICE/OBROVIAMainService.asmx";

			DataReadyEventArgs e = Fill(new DataManagerRUTList(controller));

			Assert.IsAssignableFrom<System.Net.WebException>(e.Exception);
			Assert.Equal(0, e.RecordCount);
		}
	}
}
