// Stand-in for the maker's LotusAPI.Utils (no registry serves it): the single-instance check.
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace LotusAPI.Utils
{
	public static class ThreadUtils
	{
		static TcpListener _instanceLock = null;

		/// <summary>
		/// The first instance holds a loopback port chosen from the program's name; while it runs,
		/// any other process (or a second call) fails to take the port.
		/// </summary>
		public static bool IsAppRunning()
		{
			var name = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
			int port = 49152 + (name.Aggregate(17, (h, c) => unchecked(h * 31 + c)) & 0x3FFF);
			try
			{
				var listener = new TcpListener(IPAddress.Loopback, port);
				listener.Start();
				_instanceLock = listener;
				return false;
			}
			catch (SocketException)
			{
				return true;
			}
		}
	}
}
