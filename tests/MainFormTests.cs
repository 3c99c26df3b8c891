using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.Managers;
using CYVALOR.OBROVIA.WinClient.UI;
using CYVALOR.OBROVIA.WinClient.WSControl;
using Xunit;

namespace WinClient.Tests
{
	/// <summary>The MainForm that the program starts, its managers calling the service stand-in.</summary>
	public class MainFormTests : IClassFixture<ServiceFixture>, IDisposable
	{
		private MainForm m_Form = new MainForm();

		public MainFormTests(ServiceFixture service)
		{
			// Load: the splash for five seconds, then the main window.
			m_Form.Show();
			// The four managers share one controller, which App.config points at port 8731.
			DataManagerCollection managers = (DataManagerCollection)typeof(MainForm).GetField("m_DMCol", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Form);
			WSController controller = (WSController)typeof(DataManagerBase).GetField("m_WSController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(managers[0]);
			controller.ObroviaMainServiceProxy.Url = service.Url;
		}

		public void Dispose()
		{
			m_Form.Hide();
		}

		[Fact]
		public void LoadBuildsTheServiceMenuToolbarAndTree()
		{
			Assert.StartsWith("Klient pro WWW služby OBROVIA verze ", m_Form.Text);
			Menu.MenuItemCollection menu = m_Form.Menu.MenuItems;
			Assert.Equal(new[] { "&Soubor", "&WWW služby", "&Okna" }, menu.Cast<MenuItem>().Select(item => item.Text));
			Assert.Equal(Shortcut.CtrlK, menu[0].MenuItems[0].Shortcut);
			Assert.Equal(new[] { "Indexy OKO", "Ceny a množství OKO", "Vícenáklady", "Seznam RÚT" }, menu[1].MenuItems.Cast<MenuItem>().Select(item => item.Text));
			Assert.Equal(new[] { 0, 1, 2, 3 }, menu[1].MenuItems.Cast<WSMenu>().Select(item => (int)item.DataManagerOrder));
			Assert.Equal(3, menu[2].MenuItems.Count);

			ToolBar toolbar = m_Form.Controls.OfType<ToolBar>().Single();
			Assert.Equal(new object[] { DataManagersOrder.DataManagerIndexyOko, DataManagersOrder.DataManagerCenyOko, DataManagersOrder.DataManagerVicenaklady, DataManagersOrder.DataManagerRUTList, null, null },
				toolbar.Buttons.Cast<ToolBarButton>().Select(button => button.Tag));
			Assert.False(toolbar.Buttons[5].Enabled);

			TreeView tree = m_Form.Controls.OfType<TreeView>().Single();
			Assert.Equal(new[] { "Seznam WWW služeb", "Výsledky z WWW služeb" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
			Assert.Equal(new object[] { DataManagersOrder.DataManagerIndexyOko, DataManagersOrder.DataManagerCenyOko, DataManagersOrder.DataManagerVicenaklady, DataManagersOrder.DataManagerRUTList },
				tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Tag));
			Assert.Equal("Připraven.", m_Form.Controls.OfType<Label>().Single().Text);
		}

		[Fact]
		public void AResultWaitingInTheTreeIsKeptDroppedOrShownAsTheUserChooses()
		{
			TreeView tree = m_Form.Controls.OfType<TreeView>().Single();

			CallRUTList(m_Form.Menu);
			TreeNode waiting = tree.Nodes[2];
			Assert.Equal("Seznam RÚT - výsledky (6 záznamů)", waiting.Text);

			Answer("Přerušit volání");
			CallRUTList(m_Form.Menu);
			Assert.Same(waiting, tree.Nodes[2]);
			Assert.Equal(3, tree.Nodes.Count);

			// Closed with no choice, the dialog keeps the result and skips the call too.
			Ui.Answer<IgnoreDataDialog>(dialog => dialog.Close());
			CallRUTList(m_Form.Menu);
			Assert.Same(waiting, tree.Nodes[2]);
			Assert.Equal(3, tree.Nodes.Count);

			Answer("Ignorovat data");
			CallRUTList(m_Form.Menu);
			Assert.NotSame(waiting, tree.Nodes[2]);
			Assert.Equal(3, tree.Nodes.Count);
			waiting = tree.Nodes[2];

			Answer("Zobrazit data");
			CallRUTList(m_Form.Menu);
			Assert.NotSame(waiting, tree.Nodes[2]);
			ChildForm result = (ChildForm)m_Form.MdiChildren.Single();
			Assert.Equal(6, result.DataSource.Tables[result.DataMember].Rows.Count);
			Assert.StartsWith("Seznam RÚT - ", tree.Nodes[1].Nodes[0].Text);
			Assert.True(m_Form.Controls.OfType<ToolBar>().Single().Buttons[5].Enabled);
			// With the result window open, the menu shown is its merged copy.
			Assert.True(result.MergedMenu.MenuItems[1].Enabled);
			waiting = tree.Nodes[2];
			Answer("Ignorovat data");
			CallRUTList(result.MergedMenu);
			Assert.NotSame(waiting, tree.Nodes[2]);
		}

		/// <summary>
		/// Clicks WWW služby > Seznam RÚT in the menu given and keeps the windows working until the
		/// message label tells of the result, the last thing DataManager_DataReady does.
		/// </summary>
		private void CallRUTList(Menu menu)
		{
			Label message = m_Form.Controls.OfType<Label>().Single();
			menu.MenuItems[1].MenuItems[3].PerformClick();
			Ui.WaitFor(() => message.Text == "Výsledky ze služby Seznam RÚT");
		}

		private static void Answer(string button)
		{
			Ui.Answer<IgnoreDataDialog>(dialog => dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
		}
	}
}
