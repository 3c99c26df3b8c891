// Stand-in for the OBROVIA web service. The real service cannot be reached from here, so this small
// HttpListener program answers MainWebService's four SOAP operations (SOAP 1.1, document/literal
// wrapped) from the CSV files in data/, filtered by each request.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ObroviaService
{
	public class Program
	{
		public const string ServicePath = "/OBROVIA_WEB_SERVICE/OBROVIAMainService.asmx";
		const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		const string ServiceNamespace = "http://OBROVIA/WEBSERVICES";

		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
			Start(port);
			Console.WriteLine("Stand-in for the OBROVIA web service: http://127.0.0.1:" + port + ServicePath);
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Starts listening on 127.0.0.1 and answers each request as it comes, until the returned
		/// listener is closed.
		/// </summary>
		public static HttpListener Start(int port)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			listener.BeginGetContext(new AsyncCallback(Received), listener);
			return listener;
		}

		static void Received(IAsyncResult ar)
		{
			HttpListener listener = (HttpListener)ar.AsyncState;
			HttpListenerContext context = null;
			try
			{
				context = listener.EndGetContext(ar);
			}
			catch (Exception)
			{
				// A client that went away, or the listener closed: it listens on while open.
			}
			try
			{
				if (listener.IsListening)
					listener.BeginGetContext(new AsyncCallback(Received), listener);
				if (context != null)
					Answer(context);
			}
			catch (Exception)
			{
				// The listener closed, or the client went away before its answer.
			}
		}

		static void Answer(HttpListenerContext context)
		{
			string operation = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
			operation = operation.Substring(operation.LastIndexOf('/') + 1);
			MemoryStream body = new MemoryStream();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = new UTF8Encoding(false);
			XmlWriter writer = XmlWriter.Create(body, settings);
			writer.WriteStartElement("soap", "Envelope", SoapNamespace);
			writer.WriteStartElement("soap", "Body", SoapNamespace);
			try
			{
				if (context.Request.Url.AbsolutePath != ServicePath)
					throw new ArgumentException("Neznámá adresa " + context.Request.Url.AbsolutePath);
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				XmlElement call = (XmlElement)request.GetElementsByTagName(operation, ServiceNamespace)[0];
				if (call == null)
					throw new ArgumentException("Neznámá operace " + operation);
				DataSet result = new DataSet("OBROVIA");
				result.Tables.Add(Call(operation, call));
				writer.WriteStartElement(operation + "Response", ServiceNamespace);
				writer.WriteStartElement(operation + "Result", ServiceNamespace);
				result.WriteXmlSchema(writer);
				result.WriteXml(writer, XmlWriteMode.DiffGram);
			}
			catch (Exception e)
			{
				context.Response.StatusCode = 500;
				writer.WriteStartElement("soap", "Fault", SoapNamespace);
				writer.WriteElementString("faultcode", "soap:Server");
				writer.WriteElementString("faultstring", e.Message);
				writer.WriteElementString("detail", "");
			}
			writer.WriteEndDocument();
			writer.Close();
			// Each answer closes its connection: the client opens a new one for the next call.
			context.Response.KeepAlive = false;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body.GetBuffer(), 0, (int)body.Length);
			context.Response.Close();
		}

		static DataTable Call(string operation, XmlElement call)
		{
			switch (operation)
			{
				case "GetOkoIndex":
					string columns = Text(call, "columns");
					if (columns == "")
						throw new ArgumentException("Nebyl zadán žádný sloupec");
					return Select("okoindex.csv", "dsOkoIndex", DateFilter(call), columns.Split('&'));
				case "GetOkoCenyHod":
					DataTable prices = Select("okocenyhod.csv", "dsOkoCenyHod", DateFilter(call) + HourFilter(call), "Date", "Hour", "Cena", "Mnozstvi");
					XmlElement inEUR = call["inEUR", ServiceNamespace];
					if (inEUR != null && XmlConvert.ToBoolean(inEUR.InnerText))
					{
						DataTable rates = ReadCsv("okoindex.csv");
						rates.PrimaryKey = new DataColumn[] { rates.Columns["Date"] };
						foreach (DataRow row in prices.Rows)
							row["Cena"] = Math.Round((decimal)row["Cena"] / (decimal)rates.Rows.Find(row["Date"])["Eur"], 2);
					}
					return prices;
				case "GetVicenaklady":
					string version = Text(call, "version");
					if (Array.IndexOf(new string[] { "DVersion", "MVersion", "EVersion" }, version) < 0)
						throw new ArgumentException("Neznámá verze vícenákladů " + version);
					DataTable costs = Select("vicenaklady.csv", "dsVicenaklady", DateFilter(call) + HourFilter(call), "Date", "Hour", version);
					string interval = Date(call, "startDate").ToString("dd.MM.yyyy") + " - " + Date(call, "endDate").ToString("dd.MM.yyyy");
					costs.Columns.Add("Interval", typeof(string)).SetOrdinal(0);
					foreach (DataRow row in costs.Rows)
						row[0] = interval;
					return costs;
				case "GetRUTList":
					return Select("rut.csv", "dsRUTList", "", "Kod", "Nazev", "Mesto");
			}
			throw new ArgumentException("Neznámá operace " + operation);
		}

		static string Text(XmlElement call, string name)
		{
			XmlElement parameter = call[name, ServiceNamespace];
			if (parameter == null)
				throw new ArgumentException("Chybí parametr " + name);
			return parameter.InnerText;
		}

		static DateTime Date(XmlElement call, string name)
		{
			return DateTime.ParseExact(Text(call, name), "dd.MM.yyyy", CultureInfo.InvariantCulture);
		}

		static string DateFilter(XmlElement call)
		{
			return String.Format(CultureInfo.InvariantCulture, "Date >= #{0:MM/dd/yyyy}# AND Date <= #{1:MM/dd/yyyy}#",
				Date(call, "startDate"), Date(call, "endDate"));
		}

		static string HourFilter(XmlElement call)
		{
			return " AND Hour >= " + XmlConvert.ToInt32(Text(call, "startHour")) + " AND Hour <= " + XmlConvert.ToInt32(Text(call, "endHour"));
		}

		/// <summary>
		/// The rows of a data file that match the filter, ordered by date and hour, with just the
		/// named columns in that order.
		/// </summary>
		static DataTable Select(string fileName, string tableName, string filter, params string[] columns)
		{
			DataTable source = ReadCsv(fileName);
			string sort = source.Columns.Contains("Hour") ? "Date, Hour" : source.Columns[0].ColumnName;
			return new DataView(source, filter, sort, DataViewRowState.CurrentRows).ToTable(tableName, false, columns);
		}

		/// <summary>
		/// Reads a ';'-separated file of data/ whose first line names the columns: Date is a
		/// dd.MM.yyyy date, Hour a whole number, the columns of rut.csv text and the rest decimals.
		/// </summary>
		static DataTable ReadCsv(string fileName)
		{
			string[] lines = File.ReadAllLines(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), fileName), Encoding.UTF8);
			DataTable table = new DataTable();
			foreach (string name in lines[0].Split(';'))
				table.Columns.Add(name, name == "Date" ? typeof(DateTime) : name == "Hour" ? typeof(int)
					: fileName == "rut.csv" ? typeof(string) : typeof(decimal));
			for (int i = 1; i < lines.Length; i++)
			{
				string[] fields = lines[i].Split(';');
				DataRow row = table.NewRow();
				for (int j = 0; j < fields.Length; j++)
					row[j] = table.Columns[j].DataType == typeof(DateTime)
						? (object)DateTime.ParseExact(fields[j], "dd.MM.yyyy", CultureInfo.InvariantCulture)
						: Convert.ChangeType(fields[j], table.Columns[j].DataType, CultureInfo.InvariantCulture);
				table.Rows.Add(row);
			}
			return table;
		}
	}
}
