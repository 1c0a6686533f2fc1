/*
 * Drives the card screen by sending messages to its controller and then checks the labels, sprites
 * and GM values it changes. One test opens the panel, equips an owned card, switches language and
 * closes the panel. The other buys cards and follows the reveal until the OK button appears.
 */
using UnityEngine;
using Xunit;

/// <summary>The card panel and buying a card.</summary>
public class CardTests : SceneTest {
	static GameObject cards { get { return Obj("cardSelectController"); } }

	[Fact]
	public void PanelOpensEquipsAndCloses() {
		GM.coin = 7;
		GM.cardCollection[20] = 1;
		GM.cardExp[20] = 5000;
		cards.SendMessage("viewCardPanel");
		Assert.True(Obj("cardTutrial2").active);
		Assert.False(Obj("exp").active);
		Assert.Equal("", Get<UILabel>("cardDescription").text);
		Assert.Equal("7", Get<UILabel>("coinCount").text);
		// Button "21" shows card index 20: 20 / 17 + 1 = 2 and 20 % 17 + 1 = 4 give "card_lv2_4",
		// the same naming rule checked at the end of the buying test.
		Assert.Equal("card_lv2_4", Get<UISprite>("21").spriteName);
		Assert.Null(Get<UISprite>("2").spriteName);

		// Card index 1 is not owned, since its sprite name is null, so clicking it leaves
		// nowEquipCard at 99.
		cards.SendMessage("cardClick", Obj("2"));
		Assert.Equal(99, GM.nowEquipCard);
		cards.SendMessage("cardClick", Obj("21"));
		Assert.Equal(20, GM.nowEquipCard);
		Assert.Equal("card_lv2_4", Get<UISprite>("equipCard").spriteName);
		Assert.Equal("Amazing Rhino", Get<UILabel>("cardName").text);
		Assert.Equal("1", Get<UILabel>("cardItem2").text);
		Assert.Equal("0", Get<UILabel>("cardItem3").text);
		Assert.Equal(0.5f, Obj("expbar").transform.localScale.x);
		Assert.False(Obj("exunlock").active);

		GM.current_lang = "JAPANESE";
		GM.cardExp[20] = GM.MAXEXP;
		cards.SendMessage("changeBigCard");
		Assert.Equal("びっくりライノ", Get<UILabel>("cardName").text);
		Assert.True(Obj("exunlock").active);

		// Closing the panel sets tutrialCard, so the second opening keeps the tutorial overlay
		// hidden.
		cards.SendMessage("hideCardPanel");
		Assert.Equal(1, GM.tutrialCard);
		cards.SendMessage("viewCardPanel");
		Assert.False(Obj("cardTutrial2").active);
	}

	[Fact]
	public void BuyingRunsTheRevealToOk() {
		GameObject ok = Obj("okBtn");
		ok.active = false;
		GM.coin = 250;
		cards.SendMessage("buyNewCard");
		Assert.Equal(150, GM.coin);
		Engine.Run(1);
		Assert.False(ok.active);
		// A buy made while the reveal is still running costs nothing, and the OK button appears
		// only after 2.5 s in all.
		cards.SendMessage("buyNewCard");
		Assert.Equal(150, GM.coin);
		Engine.Run(1.5f);
		Assert.True(ok.active);
		Assert.True(Obj("newLabel").active);
		Transform card = Obj("newCard").transform;
		Assert.Equal(45f, card.position.y);
		Assert.Equal(10f, card.localScale.x);
		// The search starts at index 1 because card 0 is owned from first launch, so the first
		// owned index it finds is the card just bought.
		int got = System.Array.IndexOf(GM.cardCollection, 1, 1);
		Assert.InRange(got, 1, 50);
		Assert.Equal("card_lv" + (got / 17 + 1) + "_" + (got % 17 + 1), Get<UISprite>("newCard").spriteName);

		cards.SendMessage("okClick");
		Assert.False(ok.active);
		// From 150 coins this buy leaves 50, which is less than the 100 a card costs, so the last
		// buy changes nothing.
		cards.SendMessage("buyNewCard");
		Assert.Equal(50, GM.coin);
		cards.SendMessage("okClick");
		cards.SendMessage("buyNewCard");
		Assert.Equal(50, GM.coin);
	}
}
