// Stand-in for the game's servers: one small HTTP server on 127.0.0.1, on a free port, speaking the
// game's protocol. The log server (POST /log?type=T) decrypts each record (AES-CBC, the game's key and
// IV) and logs it; the gift server (GET /query?data=...) decrypts the query (AES-CBC, the IV in front,
// Base64) and redeems the codes listed in gift-codes.txt in the data folder, each once. Its log goes to
// the console and to server.log in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public sealed class GameServers : IDisposable
{
	/// <summary>One line a code: the code, then its rewards as name=amount (e.g. coin=100 diamond=5).</summary>
	public const string CODES_FILE = "gift-codes.txt";
	private const string REDEEMED_FILE = "gift-codes-redeemed.txt";
	private const string LOG_FILE = "server.log";

	// The gift answer's keys and results, as the game reads them.
	private const string RETCODE = "ERROR_RETURN_DATA_RETCODE";
	private const string DATA = "GOT_RETURN_DATA";
	private const string OK = "OK";
	private const string RECEIVED = "Received";
	private const string INVALID_CODE = "GiftError";

	private readonly HttpListener _listener = new HttpListener();
	private readonly string _dataFolder;
	private readonly byte[] _key;
	private readonly byte[] _iv;

	public GameServers(string dataFolder, string aesKey, string aesIV)
	{
		_dataFolder = dataFolder;
		Directory.CreateDirectory(dataFolder);
		_key = Encoding.ASCII.GetBytes(aesKey);
		_iv = Encoding.ASCII.GetBytes(aesIV);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		_listener.Prefixes.Add("http://" + address + "/");
		_listener.Start();
		Task.Run(_Serve);
		_Log("listening on " + address);
	}

	/// <summary>host:port of the server.</summary>
	public string address { get; private set; }

	public void Dispose()
	{
		_listener.Close();
	}

	private async Task _Serve()
	{
		while (_listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await _listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			_Handle(context);
		}
	}

	private void _Handle(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		string answer = string.Empty;
		int status = 200;
		try
		{
			switch (request.Url.AbsolutePath)
			{
			case "/log":
				byte[] body;
				using (MemoryStream buffer = new MemoryStream())
				{
					request.InputStream.CopyTo(buffer);
					body = buffer.ToArray();
				}
				_Log("log " + request.QueryString["type"] + ": " + _Decrypt(body, _iv, PaddingMode.PKCS7));
				break;
			case "/query":
				answer = _Redeem(request.QueryString["data"]);
				break;
			default:
				status = 404;
				_Log("no such service " + request.Url.AbsolutePath);
				break;
			}
		}
		catch (Exception e)
		{
			status = 400;
			_Log(request.Url.AbsolutePath + ": not in the game's protocol: " + e.Message);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.StatusCode = status;
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	/// <summary>The query's code is redeemed once when listed; the answer is encrypted as the query is.</summary>
	private string _Redeem(string data)
	{
		byte[] query = Convert.FromBase64String(data);
		string json = _Decrypt(query.Skip(16).ToArray(), query.Take(16).ToArray(), PaddingMode.Zeros).TrimEnd('\0');
		_Log("gift query: " + json);
		string code = JsonDocument.Parse(json).RootElement.GetProperty("gift_key").GetString();
		Dictionary<string, object> result = new Dictionary<string, object>();
		Dictionary<string, int> rewards = _Rewards(code);
		result[DATA] = new Dictionary<string, int>();
		string redeemed = Path.Combine(_dataFolder, REDEEMED_FILE);
		if (rewards == null)
		{
			result[RETCODE] = INVALID_CODE;
		}
		else if (File.Exists(redeemed) && File.ReadAllLines(redeemed).Contains(code))
		{
			result[RETCODE] = RECEIVED;
		}
		else
		{
			File.AppendAllLines(redeemed, new[] { code });
			result[RETCODE] = OK;
			result[DATA] = rewards;
		}
		string answer = JsonSerializer.Serialize(result);
		_Log("gift answer: " + answer);
		// Spaces make the text whole blocks, so the zero padding adds nothing to it.
		answer = answer.PadRight((answer.Length + 15) / 16 * 16);
		using (Aes aes = Aes.Create())
		{
			aes.Key = _key;
			byte[] encrypted = aes.EncryptCbc(Encoding.UTF8.GetBytes(answer), aes.IV, PaddingMode.Zeros);
			return Convert.ToBase64String(aes.IV.Concat(encrypted).ToArray());
		}
	}

	/// <summary>The rewards of a listed code, or null.</summary>
	private Dictionary<string, int> _Rewards(string code)
	{
		string path = Path.Combine(_dataFolder, CODES_FILE);
		if (!File.Exists(path))
		{
			return null;
		}
		foreach (string line in File.ReadAllLines(path))
		{
			string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length > 0 && parts[0] == code)
			{
				return parts.Skip(1).Select(p => p.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
			}
		}
		return null;
	}

	private string _Decrypt(byte[] cipher, byte[] iv, PaddingMode padding)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = _key;
			return Encoding.UTF8.GetString(aes.DecryptCbc(cipher, iv, padding));
		}
	}

	private void _Log(string line)
	{
		Console.WriteLine("[server] " + line);
		File.AppendAllLines(Path.Combine(_dataFolder, LOG_FILE), new[] { line });
	}
}
