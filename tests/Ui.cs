using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinClient.Tests
{
	/// <summary>What a user does in the windows of a test.</summary>
	public static class Ui
	{
		/// <summary>Once a dialog T is shown, answers it with the action given, as a user would.</summary>
		public static void Answer<T>(Action<T> answer) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible);
				if (dialog == null)
					return;
				timer.Stop();
				answer(dialog);
			};
			timer.Start();
		}

		/// <summary>Keeps the windows working until the condition holds.</summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime giveUp = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				Assert.True(DateTime.Now < giveUp, "Timed out waiting");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}
}
