// Stand-in for the game server: a console program on 127.0.0.1 that prints every message and answers login, enter-room and lottery numbers.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;

public static class GameServer
{
	public static void Main()
	{
		string dir = AppContext.BaseDirectory;
		JsonNode data = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "ServerData.json")));
		JsonNode address = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "JsonConfigData.json")))["ip_data"][0];
		TcpListener listener = new TcpListener(IPAddress.Parse((string)address["ip"]), (int)address["port"]);
		listener.Start();
		Console.WriteLine("server listening on " + listener.LocalEndpoint);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			new Thread(() => Serve(client, data)) { IsBackground = true }.Start();
		}
	}

	private static void Serve(TcpClient client, JsonNode data)
	{
		using (client)
		{
			StreamReader reader = new StreamReader(client.GetStream());
			StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				Console.WriteLine("received: " + line);
				JsonNode reply = Answer(JsonNode.Parse(line), data);
				if (reply != null)
				{
					writer.WriteLine(reply.ToJsonString());
				}
			}
		}
	}

	private static JsonNode Answer(JsonNode msg, JsonNode data)
	{
		int cmd = (int)msg["cmd"];
		switch (cmd)
		{
			case 1:
				JsonNode account = data["account"].DeepClone();
				account["name"] = (string)msg["userName"];
				return new JsonObject { ["cmd"] = cmd, ["accountInfo"] = account };
			case 2:
				JsonNode room = data["rooms"][(string)msg["gameid"]];
				return new JsonObject { ["cmd"] = cmd, ["gameid"] = (string)msg["gameid"], ["roomInfo"] = new JsonObject { ["fixRoomPrivate"] = room == null ? null : room.ToJsonString() } };
			case 107:
				JsonNode lists = data["lottery"][msg["countryType"].ToString()];
				return new JsonObject { ["cmd"] = cmd, ["lists"] = lists == null ? new JsonArray() : lists.DeepClone() };
		}
		return null;
	}
}
