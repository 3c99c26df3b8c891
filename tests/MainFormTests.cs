using System;
using System.Linq;
using System.Windows.Forms;
using CYVALOR.OBROVIA.WinClient.Managers;
using CYVALOR.OBROVIA.WinClient.UI;
using Xunit;

namespace WinClient.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void LoadBuildsTheServiceMenuToolbarAndTree()
		{
			MainForm form = new MainForm();
			form.Show();

			Assert.StartsWith("Klient pro WWW služby OBROVIA verze ", form.Text);
			Menu.MenuItemCollection menu = form.Menu.MenuItems;
			Assert.Equal(new[] { "&Soubor", "&WWW služby", "&Okna" }, menu.Cast<MenuItem>().Select(item => item.Text));
			Assert.Equal(Shortcut.CtrlK, menu[0].MenuItems[0].Shortcut);
			Assert.Equal(new[] { "Indexy OKO", "Ceny a množství OKO", "Vícenáklady", "Seznam RÚT" }, menu[1].MenuItems.Cast<MenuItem>().Select(item => item.Text));
			Assert.Equal(new[] { 0, 1, 2, 3 }, menu[1].MenuItems.Cast<WSMenu>().Select(item => (int)item.DataManagerOrder));
			Assert.Equal(3, menu[2].MenuItems.Count);

			ToolBar toolbar = form.Controls.OfType<ToolBar>().Single();
			Assert.Equal(new object[] { DataManagersOrder.DataManagerIndexyOko, DataManagersOrder.DataManagerCenyOko, DataManagersOrder.DataManagerVicenaklady, DataManagersOrder.DataManagerRUTList, null, null },
				toolbar.Buttons.Cast<ToolBarButton>().Select(button => button.Tag));
			Assert.False(toolbar.Buttons[5].Enabled);

			TreeView tree = form.Controls.OfType<TreeView>().Single();
			Assert.Equal(new[] { "Seznam WWW služeb", "Výsledky z WWW služeb" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
			Assert.Equal(new object[] { DataManagersOrder.DataManagerIndexyOko, DataManagersOrder.DataManagerCenyOko, DataManagersOrder.DataManagerVicenaklady, DataManagersOrder.DataManagerRUTList },
				tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Tag));
			Assert.Equal("Připraven.", form.Controls.OfType<Label>().Single().Text);
			form.Hide();
		}
	}
}
