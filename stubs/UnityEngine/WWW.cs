// Stand-in for UnityEngine.WWW. The game's only address is its world highscore server: the request is handed
// in-process to the highscore-server stand-in (HighscoreServer), with no socket and no fixed address.
using System;

namespace UnityEngine
{
	public class WWW
	{
		public string text, error;
		/// <summary>
		/// The request is answered inside the constructor, so isDone is true at once. Unity's WWW
		/// downloads asynchronously and reports false until the download finishes.
		/// </summary>
		public bool isDone = true;
		// a request the server refuses gives an empty text and the error, as a failed download does
		public WWW(string url)
		{
			try { text = HighscoreServer.Answer(url); }
			catch (Exception e) { text = ""; error = e.Message; }
		}
		public string data { get { return text; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}
}
