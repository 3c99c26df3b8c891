// Stand-in for the Infragistics grid: the appearance settings of Infragistics.Win that ChildForm
// gives its grid. The grid reads them when it binds its data.
using System.Drawing;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, False }

	public class FontData
	{
		/// <summary>0 keeps the grid's own font size.</summary>
		public float SizeInPoints;
	}

	public class Appearance
	{
		public Color BackColor = Color.Empty;
		public readonly FontData FontData = new FontData();
	}
}
