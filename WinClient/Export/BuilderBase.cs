using System;

namespace CYVALOR.OBROVIA.WinClient.Export
{
	/// <summary>
	/// Steps of an export document that Director calls: the document holds a header and a body,
	/// each made of rows of cells. A builder overrides the steps its format needs.
	/// </summary>
	public abstract class BuilderBase
	{
		public virtual void StartDocument() {}
		public virtual void EndDocument() {}
		public virtual void StartHeader() {}
		public virtual void EndHeader() {}
		public virtual void StartBody() {}
		public virtual void EndBody() {}
		public virtual void StartRow() {}
		public virtual void EndRow() {}
		public virtual void StartCell(string value, Type dataType) {}
		public virtual void EndCell() {}
	}
}
