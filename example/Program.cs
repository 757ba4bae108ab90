// The start: plays the host. Reads commands from standard input, one a line, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using Welririx.Core;
using Welririx.UI.Web;

static class Program
{
	/// <summary>
	/// Tries int, then decimal only when the text holds a dot, then bool, else keeps the text: "12"
	/// gives 12, "12.5" gives 12.5m, "True" gives true, "1e3" stays a string.
	/// </summary>
	static object Typed(string text)
	{
		int i;
		decimal d;
		bool b;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (text.Contains(".") && decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return d;
		if (bool.TryParse(text, out b)) return b;
		return text;
	}

	static void Main(string[] args)
	{
		if (args.Length > 0) ServerApplication.UserName = args[0];
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits into at most three words: command, target, and the rest kept whole. A missing
			// target makes w[1] throw, and the catch below prints that as an error.
			string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				string rest = w.Length > 2 ? w[2] : "";
				Result result = null;
				switch (w[0])
				{
					case "open": result = host.Open(w[1], rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Typed).ToArray()); break;
					case "page": host.OpenPage(w[1]); break;
					case "set": host.Set(w[1], Typed(rest)); break;
					// Row indexes must be integers; int.Parse throws on anything else, and the
					// loop goes on.
					case "select": host.Select(w[1], rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray()); break;
					case "call": result = host.Call(w[1], rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Typed).ToArray()); break;
					case "answer": result = host.Answer(w[1]); break;
					case "show": break;
					// An unknown command also skips the screen print.
					default: Console.WriteLine("unknown command"); continue;
				}
				// Only failed results are printed; a successful one shows only through the screen.
				if (result != null && result.HasFailed) Console.WriteLine("result: " + result);
				Console.Write(host.Show());
			}
			catch (Exception ex)
			{
				Console.WriteLine("error: " + ex.Message);
			}
		}
	}
}
