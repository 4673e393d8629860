// Stand-in for the game's world highscore server (not part of the engine): it keeps, per mission id, the entries
// sent with art=hs_eintrag (data encoded by HiscoreScript.codieren) and answers art=hs_zeigen with them, best first,
// as n1=..&p1=..&d1=..&n2=.. . It lives in the process for the run; WWW hands it every request.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class HighscoreServer
	{
		class Entry { public string name, date; public int points; }
		static Dictionary<string, List<Entry>> lists = new Dictionary<string, List<Entry>>();

		static Dictionary<string, string> Query(string q)
		{
			var d = new Dictionary<string, string>();
			foreach (string part in q.Split('&'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0) d[part.Substring(0, eq)] = Uri.UnescapeDataString(part.Substring(eq + 1));
			}
			return d;
		}

		// reverses codieren: each character became three digits of (code + 13), rotated as 3rd, 1st, 2nd
		internal static string Decode(string data)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i + 3 <= data.Length; i += 3)
			{
				string k = data.Substring(i, 3);
				sb.Append((char)(int.Parse(k.Substring(1, 2) + k.Substring(0, 1)) - 13));
			}
			return sb.ToString();
		}

		public static string Answer(string url)
		{
			int q = url.IndexOf('?');
			var args = Query(q < 0 ? "" : url.Substring(q + 1));
			string art;
			args.TryGetValue("art", out art);
			if (art == "hs_eintrag")
			{
				var e = Query(Decode(args["data"]));
				List<Entry> list;
				if (!lists.TryGetValue(e["id"], out list)) lists[e["id"]] = list = new List<Entry>();
				list.Add(new Entry { name = e["pseudo"], points = int.Parse(e["punkte"]), date = DateTime.Now.ToString("dd.MM.yyyy") });
				return "ok";
			}
			if (art == "hs_zeigen")
			{
				List<Entry> list;
				if (!lists.TryGetValue(args["id"], out list)) return "";
				return string.Join("&", list.OrderByDescending(x => x.points).Take(100)
					.Select((x, i) => "n" + (i + 1) + "=" + x.name + "&p" + (i + 1) + "=" + x.points + "&d" + (i + 1) + "=" + x.date));
			}
			throw new InvalidOperationException("unknown request");
		}
	}
}
