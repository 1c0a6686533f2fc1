/*
 * Checks what a launch reads from saved data, what the save writes, and a full round from
 * gameStart until it ends. Restart in between reloads from PlayerPrefs only, so any value that
 * survives it must have been written by saveData or by the round's end.
 */
using UnityEngine;
using Xunit;

/// <summary>The start, the saved progress and a round.</summary>
public class GameTests : SceneTest {

	[Fact]
	public void StartShowsSavedHighScoreAndCoins() {
		PlayerPrefs.SetInt("highscore", 120);
		PlayerPrefs.SetInt("coin", 45);
		Restart();
		Assert.Equal("120", Get<UILabel>("highscoreLabel").text);
		Assert.Equal("45", Get<UILabel>("coinLabel").text);
	}

	[Fact]
	public void ProgressComesBackAndAlteredChecksReset() {
		GM.coin = 345;
		GM.myIdendifyCode = "code|1";
		GM.highscore = 88;
		GM.todayhighscore = 41;
		GM.highmaxcombo = 7;
		GM.rank1 = 3;
		GM.today = 20261213;
		GM.tutrialView = 1;
		GM.tutrialCard = 1;
		GM.nowEquipCard = 12;
		GM.highScoreEquipCard = 5;
		// Card 0 comes back as owned even though it was saved as 0, and highMaxcomboEquipCard,
		// which is never set here, reads 99.
		GM.cardCollection[0] = 0;
		GM.cardCollection[12] = 2;
		GM.cardExp[12] = 640;
		data.SendMessage("saveData");
		Restart();
		Assert.Equal(new object[] { 345, "code|1", 88, 41, 7, 3, 20261213, 1, 1, 12, 5, 99 },
			new object[] { GM.coin, GM.myIdendifyCode, GM.highscore, GM.todayhighscore, GM.highmaxcombo, GM.rank1, GM.today, GM.tutrialView, GM.tutrialCard, GM.nowEquipCard, GM.highScoreEquipCard, GM.highMaxcomboEquipCard });
		Assert.Equal(new[] { 1, 2, 640 }, new[] { GM.cardCollection[0], GM.cardCollection[12], GM.cardExp[12] });

		// Changing the stored "c2" value alone makes the next launch throw the progress away. It
		// also writes the reset values back: coin 0 and a collection that starts "1,0,".
		PlayerPrefs.SetInt("c2", PlayerPrefs.GetInt("c2") + 1);
		Restart();
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, new[] { GM.coin, GM.highscore, GM.todayhighscore, GM.highmaxcombo, GM.rank1, GM.cardCollection[12] });
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.StartsWith("1,0,", PlayerPrefs.GetString("collection"));
	}

	[Fact]
	public void RoundEndsWithHighsCoinsExpAndSave() {
		GM.nowEquipCard = 0;
		GameObject gc = Obj("gameController");
		gc.SendMessage("gameStart");
		Assert.False(Obj("gameOverPanel").active);
		Make(106, "bigAnimal");
		gc.SendMessage("genarateItems", 105);
		gc.SendMessage("genarateItems", 105);
		Engine.Frame();
		foreach (Animal a in Scene.Animals()) Obj("hollchecker").SendMessage("OnTriggerEnter", a.collider);
		Assert.Equal(12, GM.score);
		// After 25 s the round is still running. The animal count then lies between 3 + 1500 / 19
		// = 81 and 3 + 1500 / 18 = 86, which is one new animal per 18 to 19 frames at 60 frames a
		// second.
		Engine.Run(25);
		Assert.Equal(4, GM.gameMode);
		Assert.InRange(Scene.Animals().Count, 3 + 25 * 60 / 19, 3 + 25 * 60 / 18);
		// Seven seconds more ends the round. The best values, coins and card experience are then
		// both kept in memory and saved.
		Engine.Run(7);
		Assert.Equal(0, GM.gameMode);
		Assert.True(Obj("gameOverPanel").active);
		Assert.Equal(new[] { 12, 0, 12, 0, 1, 0, 13, 12 }, new[] { GM.highscore, GM.highScoreEquipCard, GM.todayhighscore, GM.highScoreTodayEquipCard, GM.highmaxcombo, GM.highMaxcomboEquipCard, GM.coin, GM.cardExp[0] });
		Assert.Equal("12", Get<UILabel>("highscoreLabel").text);
		Restart();
		Assert.Equal(12, GM.highscore);
		Assert.Equal(13, GM.coin);
	}
}
