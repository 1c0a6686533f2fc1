/*
 * Covers the item shop's buttons and prices, the way back to the title, the web page overlay, and
 * several scripts for screen layout, touch logging and the debug label. Each test sets coins or
 * screen size, sends a message or runs frames, and reads back active flags, labels and camera
 * values.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The shop, the way back to the title, and the screen's scripts.</summary>
public class ScreenTests : SceneTest {
	static GameObject shop { get { return Obj("selectItem"); } }

	[Fact]
	public void ShopShowsWhatCoinsAndCountsAllow() {
		// With 90 coins and item 1 already bought twice, item 1 shows sold out, item 2 cannot be
		// afforded and item 3 can.
		GM.coin = 90;
		GM.nowEquipCard = 14;
		GM.itemNumber1count = 2;
		shop.SendMessage("setItemShop");
		Assert.True(Obj("soldout1").active);
		Assert.False(Obj("buy1").active || Obj("notbuy1").active);
		Assert.Equal("3", Get<UILabel>("buy1Panel").text);
		Assert.False(Obj("buy2").active);
		Assert.True(Obj("notbuy2").active);
		Assert.True(Obj("buy3").active);
		Assert.False(Obj("notbuy3").active || Obj("soldout3").active);
		Assert.Equal("0", Get<UILabel>("buy3Panel").text);
		Assert.Equal("90", Get<UILabel>("coinPanel").text);
	}

	[Fact]
	public void ShopSellsEachItemUnlessPaused() {
		GM.coin = 230;
		// Items 1 and 2 together cost 180 (230 − 180 = 50), and item 3 costs exactly the 50 that
		// is left. Item 1 then shows notbuy because 50 is too few for it.
		shop.SendMessage("buy1click");
		shop.SendMessage("buy2click");
		Assert.Equal(50, GM.coin);
		Assert.True(Obj("notbuy1").active);
		// A purchase made while paused changes nothing.
		GM.gamePause = true;
		shop.SendMessage("buy3click");
		Assert.Equal(50, GM.coin);
		GM.gamePause = false;
		shop.SendMessage("buy3click");
		Assert.Equal(0, GM.coin);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { GM.itemNumber1count, GM.itemNumber2count, GM.itemNumber3count });
		Assert.Equal("0", Get<UILabel>("coinPanel").text);
	}

	[Fact]
	public void BackToTitleShowsLoadingPercent() {
		Obj("loadingPanel").active = false;
		Obj("stageController").SendMessage("selectBackClick");
		Assert.True(Obj("loadingPanel").active);
		// After four frames the loading label reads 90 and the title level has loaded; one more
		// frame gives 100.
		Engine.Run(4 / 60f);
		Assert.Equal("90", Get<UILabel>("loadPercent").text);
		Assert.Equal("title", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("100", Get<UILabel>("loadPercent").text);
	}

	[Fact]
	public void WebPagePausesAndCloses() {
		GameObject web = Obj("WebViewController");
		WebViewObject view = Get<WebViewObject>("WebViewController");
		Time.timeScale = 0.5f;
		// Loading a page pauses play by setting timeScale to 0. closeWindow restores the earlier
		// 0.5 rather than 1, and it shows the ad banner again.
		web.SendMessage("loadUrl", "http://localhost/news");
		Assert.Equal(0, Time.timeScale);
		Assert.True(GM.gamePause && Obj("bigCLose").active && view.visible);
		Assert.Equal("http://localhost/news", view.url);
		Assert.Equal(216, view.top);
		Assert.False(Obj("adBanner").active);
		web.SendMessage("closeWindow");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(GM.gamePause || Obj("bigCLose").active || view.visible);
		Assert.True(Obj("adBanner").active);
	}

	[Fact]
	public void UiRootTakesManualHeight() {
		UIRoot root = Get<UIRoot>("NGUIUtilScalableUIRoot");
		Assert.False(root.automatic);
		Assert.Equal(900, root.manualHeight);
	}

	[Fact]
	public void ViewportFollowsItsCorners() {
		// The expected rect fits a main camera of size 5 at 800 × 600, centred on the origin,
		// which spans 13.33 × 10 units. For x, (−5 + 6.67) / 13.33 = 0.125; for width, (−5/3 +
		// 6.67) / 13.33 − 0.125 = 0.25; for y, (−5/3 + 5) / 10 = 1/3.
		Screen.width = 800;
		Screen.height = 600;
		UIViewport viewport = Get<UIViewport>("UIViewport");
		viewport.topLeft = new GameObject("topLeft").transform;
		viewport.topLeft.position = new Vector3(-5, 10 / 3f, 0);
		viewport.bottomRight = new GameObject("bottomRight").transform;
		viewport.bottomRight.position = new Vector3(-5 / 3f, -5 / 3f, 0);
		Engine.Frame();
		Camera cam = Get<Camera>("UIViewport");
		Assert.Equal(0.125f, cam.rect.x, 0.001f);
		Assert.Equal(1 / 3f, cam.rect.y, 0.001f);
		Assert.Equal(0.25f, cam.rect.width, 0.001f);
		Assert.Equal(0.5f, cam.orthographicSize, 0.001f);
		Assert.Equal(5, Camera.main.orthographicSize);
	}

	[Fact]
	public void TouchIsLogged() {
		// The log text is matched exactly as spelled.
		Assert.Contains("toucvh", Log(() => Obj("cardClick").SendMessage("buy1click", Obj("1"))));
	}

	[Fact]
	public void DebugLabelScalesWithScreen() {
		// A new scene built at a height of 680 gives the debug label a font size of 20. The
		// label's style is private, so it is read through reflection.
		Screen.height = 680;
		Scene.Build();
		Engine.Frame();
		GUIStyle style = (GUIStyle)typeof(DebugScreen).GetField("labelStyle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<DebugScreen>("DebugScreen"));
		Assert.Equal(20, style.fontSize);
		Assert.Equal(Color.white, style.normal.textColor);
	}
}
