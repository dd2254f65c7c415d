/*
 * Builds a fresh scene for each test and drives it through Scene.Click, Scene.Run and
 * Engine.Frame, then checks the texts, flags and transforms that the game scripts leave. Engine's
 * object and coroutine lists and PlayerManager.Instance are static, so earlier scenes stay in
 * Engine.objects and keep getting Update, and the assembly attribute runs the tests one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	[Fact]
	public void SpinAwardsTheSlotNearestThePointerOnce() {
		var s = Scene.Build();
		var b = s.bonus;
		int coins = PlayerManager.Instance.Coins, tickets = PlayerManager.Instance.Tickets;
		Assert.True(s.Click("Start"));
		Assert.False(b.btnBonusStart.interactable || b.btnBack.interactable);
		// Direct calls skip Click's interactable check; the award asserts below require the
		// running spin to ignore them.
		b.StartBonusGame();
		b.BackBonusGame();
		Scene.Run();
		Assert.True(b.gameObject.activeSelf);
		Vector3 pointer = b.check.transform.position - b.CenterPoint.position;
		// Picks the slot whose direction from CenterPoint is closest in angle to the pointer's;
		// had the wheel stopped unturned, slot 0 would win at angle 0.
		int id = Enumerable.Range(0, 6).OrderBy(i => Vector3.Angle(pointer, b.imgBonus[i].transform.position - b.CenterPoint.position)).First();
		string[] tips = { "Get 500 Coins", "Get 1 Ticket", "Get 2 Tickets", "Get 5000 Coins", "Get 1000 Coins", "Get 2 Tickets" };
		int[] prizeCoins = { 500, 0, 0, 5000, 1000, 0 }, prizeTickets = { 0, 1, 2, 0, 0, 2 };
		Assert.Equal(tips[id], s.tip.text);
		Assert.Equal((coins + prizeCoins[id]).ToString(), s.coins.text);
		Assert.Equal((tickets + prizeTickets[id]).ToString(), s.tickets.text);
		Assert.True(b.btnBonusStart.interactable && b.btnBack.interactable);
	}

	[Fact]
	public void BackClosesThePanelWhenTheWheelIsStill() {
		var s = Scene.Build();
		Assert.True(s.Click("Back"));
		Assert.False(s.bonus.gameObject.activeSelf);
		// Start's parent panel is inactive now, so Click refuses it.
		Assert.False(s.Click("Start"));
	}

	[Fact]
	public void LevelCellShowsItsLevelAndReportsATapOnce() {
		var s = Scene.Build();
		Assert.Equal("Level 1 Meadow: 3 stars", Scene.Describe(s.levels[0]));
		Assert.Equal("Level 3 Volcano: 1 stars, locked", Scene.Describe(s.levels[2]));
		var cell = s.levels[1];
		// With Star 9 and three star images, the test expects none to be shown.
		cell.UpdateInfo(new Level { Index = 5, Name = "Dunes", Star = 9, Lock = true });
		var taps = new List<int>();
		cell.OnClickLevel = taps.Add;
		s.Click("Level2");
		Assert.Equal(new[] { 5 }, taps);
		Assert.Equal("Level 5 Dunes: 0 stars, locked", Scene.Describe(cell));
	}

	[Fact]
	public void SpinnerTurnsBySpeedTimesTime() {
		var s = Scene.Build();
		for (int i = 0; i < 30; i++) {
			Engine.Frame(1 / 60f);
		}
		// 30 frames of 1/60 s make 0.5 s, so z should be -180 / 2 = -90, to two decimals.
		Assert.Equal(s.loading.speed / 2, s.loading.transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void TweensEndOnTheirTargetAndASecondTipIsDropped() {
		var ani = Scene.Build().ani;
		Text up = new GameObject().AddComponent<Text>(), down = new GameObject().AddComponent<Text>();
		var img = new GameObject().AddComponent<Image>();
		// The casts work because the stub makes every GameObject's transform a RectTransform.
		RectTransform rct = (RectTransform)new GameObject().transform, tip = (RectTransform)new GameObject().transform, tip2 = (RectTransform)new GameObject().transform;
		ani.TransFontNum(up, 0, 120, 0.5f);
		ani.TransFontNum(down, 120, 7, 0.5f, 0.2f);
		ani.TransFontSize(up, 10, 30, 0.5f);
		ani.TransfromPosition(rct, new Vector3(0, 0, 0), new Vector3(5, 6, 0), 0.5f);
		ani.TransfromScale(rct, new Vector3(1, 1, 1), new Vector3(2, 2, 1), 0.5f);
		ani.TransfromColor(img, new Color(1, 1, 1), new Color(1, 0, 0, 0.5f), 0.5f);
		ani.TipViewAni(tip);
		// Issued while the first tip plays, and the test expects it to be dropped: tip ends hidden
		// while tip2 stays as created.
		ani.TipViewAni(tip2);
		Scene.Run();
		Assert.Equal("120", up.text);
		Assert.Equal("7", down.text);
		Assert.Equal(30, up.fontSize);
		Assert.Equal(new Vector3(5, 6, 0), rct.localPosition);
		Assert.Equal(new Vector3(2, 2, 1), rct.localScale);
		Assert.Equal(new Color(1, 0, 0, 0.5f), img.color);
		Assert.False(tip.gameObject.activeSelf);
		Assert.True(tip2.gameObject.activeSelf);
	}
}
