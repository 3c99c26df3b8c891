using System;
using System.Net;
using System.Net.Sockets;
using CYVALOR.OBROVIA.WinClient.WSControl;
using Xunit;

// The tests open forms and wait for their windows: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinClient.Tests
{
	/// <summary>The service stand-in, started on a free port for the tests of a class.</summary>
	public class ServiceFixture : IDisposable
	{
		public readonly string Url;
		private HttpListener m_Listener;

		public ServiceFixture()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			m_Listener = ObroviaService.Program.Start(port);
			Url = "http://127.0.0.1:" + port + ObroviaService.Program.ServicePath;
		}

		/// <summary>A controller whose proxy calls the stand-in.</summary>
		public WSController Controller()
		{
			WSController controller = new WSController();
			controller.ObroviaMainServiceProxy.Url = Url;
			return controller;
		}

		public void Dispose()
		{
			m_Listener.Close();
		}
	}
}
