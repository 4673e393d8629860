// Stand-in for UnityEngine.WWW. The game's only address is its world highscore server: the request is handed
// in-process to the highscore-server stand-in (HighscoreServer), with no socket and no fixed address.
using System;

namespace UnityEngine
{
	public class WWW
	{
		public string url;
		public string text = "";
		public string error;
		public bool isDone = true;
		public WWW(string url)
		{
			this.url = url;
			try { text = HighscoreServer.Answer(url); }
			catch (Exception e) { error = e.Message; }
		}
		public string data { get { return text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}
}
