// Stand-in for UnityEngine.WWW. The game's only address is its world highscore server: the request is handed
// in-process to the highscore-server stand-in (HighscoreServer), with no socket and no fixed address.
using System;

namespace UnityEngine
{
	public class WWW
	{
		public string text;
		public bool isDone = true;
		public WWW(string url) { text = HighscoreServer.Answer(url); }
		public string data { get { return text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
}
