// The console program: starts the host, then runs one typed command a line from standard input.
using System;

public static class Program
{
	public static void Main()
	{
		var host = new Host();
		host.Start();
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null)
			host.Execute(line);
	}
}
