// Stand-in for the game's ranking server: a plain one, not the real server. It answers the two
// addresses that dataController posts to, keeps each player's scores in memory while it runs and
// ranks them. Start: dotnet run --project stubs/GameServer -- --urls http://127.0.0.1:5080 [--prize N]
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
WebApplication app = builder.Build();
int prize = app.Configuration.GetValue("prize", 0);
Dictionary<string, Player> players = new Dictionary<string, Player>();

Player NewPlayer(string code) {
	Player p = new Player { name = "Player" + (players.Count + 1) };
	players[code] = p;
	return p;
}

app.MapPost("/product/{game}/user/makeUserCode.php", () => {
	string code = Guid.NewGuid().ToString("N");
	lock (players) NewPlayer(code);
	return code;
});

app.MapPost("/product/{game}/user/update.php", (HttpRequest request) => {
	IFormCollection f = request.Form;
	int today = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
	int sentDay = int.Parse(f["today"]);
	lock (players) {
		Player p;
		if (!players.TryGetValue(f["identify"], out p)) p = NewPlayer(f["identify"]);
		p.highscore = int.Parse(f["highscore"]);
		// the game keeps its today's high score on its first update (day 9999) and clears it when the day changed
		p.todayhighscore = sentDay == today || sentDay == 9999 ? int.Parse(f["todayhighscore"]) : 0;
		p.today = today;
		p.maxcombo = int.Parse(f["maxcombo"]);
		int rank1 = 1 + players.Values.Count(o => o.highscore > p.highscore);
		int rank2 = 1 + players.Values.Count(o => o.today == today && o.todayhighscore > p.todayhighscore);
		int rank3 = 1 + players.Values.Count(o => o.maxcombo > p.maxcombo);
		int point = prize > 0 && !p.paid ? prize : 0;
		p.paid = true;
		return string.Join(",", point, today, rank1, rank2, rank3, rank1, p.name);
	}
});

app.Run();

class Player {
	public string name;
	public int highscore, todayhighscore, today, maxcombo;
	public bool paid;
}
