// The start: points the app at the server given, shows the top page and reads commands.
using System;
using GarsaLin.Resources;
using Host;

Platform.Init();
StringResource.Host = args[0];
var app = Platform.Open();
app.SendStart();
Platform.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
	var parts = line.Trim().Split(' ', 2);
	var items = Platform.Items();
	if (parts[0] == "resume")
		app.SendResume();
	else if (int.TryParse(parts[0], out var n) && n >= 1 && n <= items.Count)
		Platform.Act(items[n - 1], parts.Length > 1 ? parts[1] : null);
	Platform.Print();
}
