// Stand-in for the game server: runs GameServer on 127.0.0.1 with the port from the command line.
// Each line typed "<serviceId> <text>" is pushed to the clients as a frame with that body.
using System;
using System.Text;

static class Program
{
	static void Main(string[] args)
	{
		using (GameServer server = new GameServer(int.Parse(args[0])))
		{
			Console.WriteLine("Game server on 127.0.0.1:" + server.Port);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] parts = line.Split(new[] { ' ' }, 2);
				uint serviceId;
				if (uint.TryParse(parts[0], out serviceId))
					server.Push(serviceId, Encoding.UTF8.GetBytes(parts.Length > 1 ? parts[1] : ""));
			}
		}
	}
}
