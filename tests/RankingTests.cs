/*
 * Runs dataController.checkUser against GameServer.dll started as its own process, or against no
 * server or one that answers with junk. Serve reads the server's output until it reports its
 * address and points http_proxy at that address. Dispose then kills the process and puts the old
 * proxy value back. Sync runs one frame after checkUser so that the reply gets handled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using Xunit;

/// <summary>The score sync (dataController.checkUser) against the ranking server stand-in.</summary>
public class RankingTests : SceneTest, IDisposable {
	readonly string proxy = Environment.GetEnvironmentVariable("http_proxy");
	Process server;
	static int today { get { return int.Parse(DateTime.Now.ToString("yyyyMMdd")); } }

	/// <summary>The stand-in on a loopback port of its own, with http_proxy pointed at it.</summary>
	void Serve(string args = "") {
		// Port 0 lets the server choose a free port, which is why its printed address has to be
		// read.
		server = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "GameServer.dll") + " --urls http://127.0.0.1:0 " + args) { RedirectStandardOutput = true });
		string line;
		while (!(line = server.StandardOutput.ReadLine()).Contains("Now listening on: ")) { }
		Environment.SetEnvironmentVariable("http_proxy", line.Substring(line.IndexOf("http://")));
	}

	public void Dispose() {
		if (server != null) server.Kill();
		Environment.SetEnvironmentVariable("http_proxy", proxy);
	}

	static void Sync() {
		data.SendMessage("checkUser");
		Engine.Frame();
	}

	[Fact]
	public void FirstSyncGetsACodeThenScoresGetRanksAndName() {
		Serve();
		Sync();
		Assert.Matches("^[0-9a-f]{32}$", GM.myIdendifyCode);
		GM.highscore = 100;
		GM.todayhighscore = 60;
		GM.highmaxcombo = 5;
		Sync();
		// Player one holds every record, so each rank is 1, and today is set to the current date.
		Assert.Equal(new[] { 1, 1, 1, today, 60 }, new[] { GM.rank1, GM.rank2, GM.rank3, GM.today, GM.todayhighscore });
		Assert.Equal("Player1", GM.myname);
		Assert.Equal(today, PlayerPrefs.GetInt("today"));
		Assert.Equal(0, GM.point);
	}

	[Fact]
	public void ANewDayClearsTodaysHighScore() {
		Serve();
		GM.myIdendifyCode = "first";
		GM.highscore = GM.todayhighscore = 100;
		GM.highmaxcombo = 5;
		Sync();
		GM.myIdendifyCode = "second";
		GM.highscore = GM.todayhighscore = 50;
		GM.highmaxcombo = 9;
		// The second player is behind on high score and today's score but ahead on combo, which
		// gives ranks 2, 2 and 1. The old date makes the sync clear today's high score, both in
		// memory and in the saved data.
		GM.today = 20200101;
		Sync();
		Assert.Equal(new[] { 2, 2, 1, today, 0 }, new[] { GM.rank1, GM.rank2, GM.rank3, GM.today, GM.todayhighscore });
		Assert.Equal("Player2", GM.myname);
		Assert.Equal(0, PlayerPrefs.GetInt("todayhighscore"));
	}

	[Fact]
	public void APrizeOpensItsPanelAndPaysCoins() {
		// The server is told to award a prize of 30, so 10 coins become 40.
		Serve("--prize 30");
		GM.myIdendifyCode = "winner";
		GM.coin = 10;
		Obj("prizePanel").active = false;
		Sync();
		Assert.True(Obj("prizePanel").active);
		Assert.DoesNotContain(new[] { "gameOverPanel", "mainPanel", "titlePanel", "selectPanel" }, n => Obj(n).active);
		Assert.Equal(new[] { "1", "30" }, new[] { Get<UILabel>("prizeRank").text, Get<UILabel>("prizeBonus").text });
		Assert.Equal(40, GM.coin);
		Assert.Equal(40, PlayerPrefs.GetInt("coin"));
	}

	[Fact]
	public void NoServerOrAnUnreadableReplyChangesNothing() {
		GM.myIdendifyCode = "code";
		GM.today = 20200101;
		GM.todayhighscore = 30;
		// A loopback port that is expected to refuse the connection produces a logged WWW error.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		Assert.Contains("WWW Error: ", Log(Sync));
		using (WebApplication busy = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" })) {
			// Any POST gets the body "busy", which the client reports as an invalid response.
			busy.MapPost("/{*path}", () => "busy");
			busy.Start();
			Environment.SetEnvironmentVariable("http_proxy", busy.Urls.First());
			Assert.Contains("WWW Error: invalid response", Log(Sync));
		}
		// Neither failure changes the code, the date, the scores, the rank, the points or the
		// name.
		Assert.Equal(new object[] { "code", 20200101, 30, 0, 0, "" }, new object[] { GM.myIdendifyCode, GM.today, GM.todayhighscore, GM.rank1, GM.point, GM.myname });
	}
}
