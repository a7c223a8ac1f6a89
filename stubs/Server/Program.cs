// Stand-in for the school's web server: login and session check; users from usuarios.txt
// ("usuario;senha" a line) or --usuarios FILE; sessions in memory.
using System.Collections.Concurrent;

SchoolServer.Create(args).Run();

public static class SchoolServer
{
	public static WebApplication Create(string[] args)
	{
		var app = WebApplication.CreateBuilder(args).Build();
		var users = File.ReadAllLines(app.Configuration["usuarios"] ?? Path.Combine(AppContext.BaseDirectory, "usuarios.txt"))
			.Select(l => l.Split(';')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
		var sessions = new ConcurrentDictionary<string, bool>();

		app.MapPost("/login", async (HttpRequest request) =>
		{
			var form = await request.ReadFormAsync();
			if (!users.TryGetValue(form["usuario"].ToString(), out var senha) || senha != form["senha"])
				return Results.Unauthorized();
			var session = Guid.NewGuid().ToString("N");
			sessions[session] = true;
			return Results.Text(session);
		});
		app.MapPost("/validarSession", async (HttpRequest request) =>
			sessions.ContainsKey((await request.ReadFormAsync())["session"].ToString()) ? "1" : "0");
		return app;
	}
}
