// Starts the stand-in game server (see GameServer.cs): dotnet run --project stubs/GameServer -- [port]
using System;
using System.Threading;

namespace TorlaNex.RocketBoy.Stubs
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 7777;
			new GameServer(port).Start();
			Console.WriteLine("Stand-in game server on localhost: TCP {0}, UDP {1}", port, port + 1);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
