/*
 * Drives the example Host with the same command lines a player types, then inspects the stubs'
 * static state: objects found by name, PlayerPrefs and the logged lines. Engine, Time, Input and
 * PlayerPrefs are statics shared by every Host, so test parallelism is turned off. Each test's
 * constructor builds a new Host, which clears the prefs and loads the menu again. Level unlocks a
 * level and enters it through the menu. Count checks how many times an exact line, such as a
 * sound, was logged.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example host on empty prefs and plays shared/JOBS.md with a player's commands.
public class GameTests {
	/// <summary>
	/// Every Host a test makes writes here, so Count sees the lines of every load in that test.
	/// </summary>
	readonly StringWriter log = new();
	readonly Host host;

	/// <summary>
	/// With a null file, PlayerPrefs lives only in memory and starts empty.
	/// </summary>
	public GameTests() => host = new Host(log, null);

	/// <summary>
	/// The result of host.Do is ignored, so 'quit' has no effect here.
	/// </summary>
	void Do(params string[] lines) {
		foreach (var line in lines) host.Do(line);
	}

	/// <summary>
	/// Throws NullReferenceException when no object has that name.
	/// </summary>
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static bool Anim(string name, string key) => Get<Animator>(name).GetBool(key);
	static Box Box => Get<Box>("灯箱");
	static Rigidbody2D Body => Get<Rigidbody2D>("灯箱");
	/// <summary>
	/// Each line is trimmed and compared whole, so 'load 1' does not count 'load 10'.
	/// </summary>
	int Count(string line) => log.ToString().Split('\n').Count(l => l.Trim() == line);

	/// <summary>
	/// Lv is raised but never lowered. The first frame starts the menu scripts before the click,
	/// and the last frame lets the load that was asked for happen at that frame's end.
	/// </summary>
	void Level(int n) {
		if (PlayerPrefs.GetInt("Lv") < n) PlayerPrefs.SetInt("Lv", n);
		Do("frames 1", "click 关卡" + n, "frames 1");
		Assert.Equal(n + "", Application.loadedLevelName);
	}

	[Fact]
	public void FirstStartSetsDefaultsAndShowsCoinsAndSkinOne() {
		Do("frames 1");
		Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { "GB", "GouMai1", "Lv", "XuZhePiFu" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("0", Get<Text>("金币").text);
		Assert.True(Get<Image>("1").color.a >= 1);
	}

	[Fact]
	public void LevelMenuOpensTurnsPagesAndCloses() {
		Do("click 开始", "frames 2");
		Assert.Equal(1, Count("sound: click"));
		Assert.Equal(" 1", Get<Text>("Page").text);
		Assert.Equal(new Vector3(), Get<RectTransform>("选关").anchoredPosition3D);
		Assert.True(Anim("关卡页1", "TanChu") && Anim("关卡页2", "TuiChu"));
		Assert.False(Get<Text>("<").enabled);
		Do("click >", "frames 1");
		Assert.Equal("2", Get<Text>("Page").text);
		Assert.True(Anim("关卡页2", "TanChu") && !Anim("关卡页1", "TanChu"));
		Assert.False(Get<Text>(">").enabled);
		Do("click >", "frames 1", "click <", "frames 1");
		Assert.Equal("1", Get<Text>("Page").text);
		Do("click Close", "frames 1");
		Assert.Equal("0", Get<Text>("Page").text);
		Assert.Equal(-1000, Get<RectTransform>("选关").anchoredPosition3D.y);
	}

	[Fact]
	public void OnlyAnUnlockedLevelLoadsWhenClicked() {
		// Lv defaults to 1, so level 2 stays locked and its label is emptied.
		Do("frames 1", "click 关卡2", "frames 2");
		Assert.Equal("0", Application.loadedLevelName);
		Assert.Equal("", Get<Text>("关卡2").text);
		Do("click 关卡1", "frames 1");
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void ShopOpensAndCloses() {
		Do("click 灯箱商店", "frames 2");
		Assert.Equal(1, Count("sound: click"));
		Assert.Equal(" 1", Get<Text>("ShopPage").text);
		Assert.Equal(new Vector3(), Get<RectTransform>("商店").anchoredPosition3D);
		Assert.True(Anim("商店页1", "TanChu"));
		Do("click CloseShop", "frames 1");
		Assert.Equal("0", Get<Text>("ShopPage").text);
		Assert.Equal(1000, Get<RectTransform>("商店").anchoredPosition3D.x);
	}

	[Fact]
	public void OwnedSkinIsSelectedAndShownOpaque() {
		// Set before the first frame, so the menu scripts read it when they start.
		PlayerPrefs.SetInt("GouMai3", 1);
		Do("frames 1", "click 3", "frames 1");
		Assert.Equal(3, PlayerPrefs.GetInt("XuZhePiFu"));
		Assert.True(Get<Image>("3").color.a >= 1);
		Assert.Equal(0, Get<Image>("1").color.a);
	}

	[Fact]
	public void BuyingASkinTakesItsPrice() {
		PlayerPrefs.SetInt("GB", 10);
		Do("frames 1", "click 2", "frames 1");
		Assert.Equal(new Vector3(), Get<RectTransform>("GouMai_SY").anchoredPosition3D);
		Do("click yes", "frames 1");
		Assert.Equal((1, 8), (PlayerPrefs.GetInt("GouMai2"), PlayerPrefs.GetInt("GB")));
		Assert.Equal(-2000, Get<RectTransform>("GouMai_SY").anchoredPosition3D.y);
		Assert.Null(GameObject.Find("2").transform.Find("Text"));
	}

	[Fact]
	public void TooFewCoinsBuyNothingAndNoCancels() {
		Do("frames 1", "click 7", "frames 1", "click yes", "frames 1");
		Assert.Equal("您的金币不够了！", GameObject.Find("yes").transform.Find("Text").GetComponent<Text>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("GouMai7"));
		Assert.Equal(new Vector3(), Get<RectTransform>("GouMai_SY").anchoredPosition3D);
		Do("click no", "frames 1");
		Assert.Equal("", GameObject.Find("yes").transform.Find("Text").GetComponent<Text>().text);
		Assert.Equal(-2000, Get<RectTransform>("GouMai_SY").anchoredPosition3D.y);
	}

	[Fact]
	public void JoystickMovesTheBoxAfterStartTimeAndCameraFollowsInsideItsBounds() {
		Level(1);
		// The joystick sits at (100, 100), so dragging to (300, 100) points right. Five frames are
		// 0.1 s, under the box's StartMaxTime of 0.2, so x is still 0.
		Do("drag YG 300 100", "frames 5");
		Assert.Equal(0, Body.transform.position.x);
		Do("frames 30");
		Assert.InRange(Body.velocity.x, 4, 5.4f);
		Assert.True(Anim("BOX", "Run"));
		Assert.InRange(Get<Transform>("XiangJi").position.x, 0.5f, Body.transform.position.x);
		Do("drag YG -100 100", "frames 2");
		Assert.True(Body.velocity.x < 0);
		Do("drop YG", "frames 2");
		Assert.Equal(0, Body.velocity.x);
		Assert.False(Anim("BOX", "Run"));
		// At x 18 the camera would follow beyond maxXY.x, so it stops at 8.
		Do("put 灯箱 18 0.5", "frames 100");
		Assert.Equal(8, Get<Transform>("XiangJi").position.x);
	}

	[Fact]
	public void JumpKeyJumpsThenDoubleJumpsOnceUntilLanding() {
		Level(1);
		// Each key command lasts one frame, so every jump needs its own command.
		Do("key Jump", "frames 10");
		Assert.True(Box.ISjump && Anim("BOX", "Jump"));
		Assert.Equal(1, Count("sound: jump"));
		Do("key Jump", "frames 2");
		Assert.True(Box.Isjump2 && Anim("BOX", "Jump2"));
		float vy = Body.velocity.y;
		Do("key Jump", "frames 1");
		Assert.True(Body.velocity.y < vy);
		Assert.Equal(2, Count("sound: jump"));
		// 150 frames are 3 s, long enough to land and clear both jump flags.
		Do("frames 150");
		Assert.False(Box.ISjump || Box.Isjump2);
		Do("key Jump", "frames 1");
		Assert.Equal(3, Count("sound: jump"));
	}

	[Fact]
	public void JumpButtonJumpsOncePerPress() {
		Level(1);
		Do("down JJ", "frames 10");
		Assert.True(Box.ISjump);
		Do("down JJ", "frames 1");
		Assert.False(Box.Isjump2);
		// 'up' and then 'down' within one frame make a new press, unlike the held 'down' before.
		Do("up JJ", "down JJ", "frames 1");
		Assert.True(Box.Isjump2);
		Assert.Equal(2, Count("sound: jump"));
	}

	[Fact]
	public void CoinCountsOnce() {
		Level(1);
		Do("drag YG 300 100", "frames 40");
		Assert.Equal(1, PlayerPrefs.GetInt("GB"));
		Assert.True(Anim("金币3", "CG"));
		// The box is moved back and then onto x 3 again. The coin counted earlier must not count
		// twice.
		Do("drop YG", "put 灯箱 1 0.5", "frames 5", "put 灯箱 3 0.5", "frames 5");
		Assert.Equal(1, PlayerPrefs.GetInt("GB"));
		Assert.Equal("1", Get<Text>("G").text);
		Assert.Equal(1, Count("sound: coin"));
	}

	[Fact]
	public void EachSkinTakesItsMaterialAndEffect() {
		for (int skin = 2; skin <= 7; skin++) {
			// A new Host resets the prefs and rebuilds the menu for each skin, while the shared
			// log keeps all of their lines.
			new Host(log, null);
			PlayerPrefs.SetInt("XuZhePiFu", skin);
			Level(1);
			// Picking up the coin at x 3 gives the GB that is checked below, 2 for skin 7.
			Do("put 灯箱 3 0.5", "frames 2");
			Assert.Equal("皮肤" + skin, Get<MeshRenderer>("BOX").material.name);
			Assert.Equal(skin == 2 ? (15, 10) : (20, 5), (Box.speed, Box.MaxSpeed));
			Assert.Equal(skin == 3 ? 3 : 1, Body.gravityScale);
			Assert.Equal(skin == 4, Body.constraints == RigidbodyConstraints2D.FreezeRotation);
			Assert.Equal(skin == 5 ? 6 : 0, Body.angularDrag);
			Assert.Equal(skin == 7 ? 2 : 1, PlayerPrefs.GetInt("GB"));
		}
	}

	[Fact]
	public void FireKillsTheBoxAndTheLevelRestarts() {
		Level(1);
		// The fire block is at x -4, so placing the box there overlaps it.
		Do("put 灯箱 -4 0.5", "frames 2");
		Assert.Null(GameObject.Find("灯箱"));
		Assert.NotNull(GameObject.Find("死亡特效(Clone)"));
		Assert.True(Anim("Main Camera", "SW"));
		Assert.Equal(1, Count("sound: death"));
		// 30 frames are 0.6 s, past the host's 0.5 s clip length, so del and stopDH have been
		// sent.
		Do("frames 30");
		Assert.Null(GameObject.Find("死亡特效(Clone)"));
		Assert.False(Anim("Main Camera", "SW"));
		Assert.True(Get<AudioSource>("Main Camera").volume < 0.5f);
		Do("frames 25");
		// The first load comes from the menu click. The second is the restart after the death.
		Assert.Equal(2, Count("load 1"));
		Assert.NotNull(GameObject.Find("灯箱"));
	}

	[Fact]
	public void GoalUnlocksTheNextLevelAndLoadsIt() {
		Level(1);
		Do("put 灯箱 12 0.5", "frames 2");
		Assert.True(Box.TingZhiYiDong && Anim("BOX", "ShengLi"));
		Assert.Equal(1, Count("sound: win"));
		Assert.Equal(2, PlayerPrefs.GetInt("Lv"));
		Do("frames 50");
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void LvOnlyRisesAndLevelThirtyLoadsEnd() {
		// Lv starts at 30, so finishing level 1 must not lower it to 2.
		PlayerPrefs.SetInt("Lv", 30);
		Level(1);
		Do("put 灯箱 12 0.5", "frames 2");
		Assert.Equal(30, PlayerPrefs.GetInt("Lv"));
		Do("click Home", "frames 1");
		Level(30);
		// Two frames to reach the goal plus 50 more, as in the test above, before End loads.
		Do("put 灯箱 12 0.5", "frames 52");
		Assert.Equal((31, "End"), (PlayerPrefs.GetInt("Lv"), Application.loadedLevelName));
	}

	[Fact]
	public void RestartReloadsTheLevelAndHomeTheMenu() {
		Level(1);
		Do("click ChongLai", "frames 1");
		Assert.Equal(2, Count("load 1"));
		Do("click Home", "frames 1");
		Assert.Equal("0", Application.loadedLevelName);
	}

	[Fact]
	public void SpringThrowsTheBoxUp() {
		Level(1);
		// The spring's top is at y 0.5, so the box's bottom at 0.6 lands on it.
		Do("put 灯箱 20 1.1", "frames 15");
		Assert.Equal(1, Count("sound: spring"));
		Assert.True(Body.transform.position.y > 2);
	}

	[Fact]
	public void PlankFallsOnlyAfterItsTime() {
		Level(1);
		// The plank's top is at 2.25, so the box's bottom at 2.3 lands on it.
		Do("put 灯箱 24 2.8", "frames 5");
		Assert.Equal(1, Count("sound: plank"));
		Do("frames 45");
		Assert.NotNull(GameObject.Find("落板"));
		// It must vanish between frames 50 and 60, that is between 1 and 1.2 s after the landing.
		Do("frames 10");
		Assert.Null(GameObject.Find("落板"));
	}

	[Fact]
	public void TriggerLetsTheRockFall() {
		Level(1);
		Do("put 灯箱 28 0.5", "frames 30");
		Assert.True(Get<Transform>("火石下落 ").position.y < 4);
	}

	[Fact]
	public void SpinningBlockTurnsAsFxSays() {
		Level(1);
		Do("frames 50");
		// The last argument compares to 1 decimal place.
		Assert.Equal(270, Get<Transform>("旋转块").eulerAngles.z, 1);
		Get<XZ_hk>("旋转块").FX = false;
		Do("frames 25");
		Assert.Equal(315, Get<Transform>("旋转块").eulerAngles.z, 1);
	}

	[Fact]
	public void PulsingBlockGrowsAndShrinksAlongYOrX() {
		Level(1);
		foreach (var heng in new[] { false, true }) {
			Get<SS_hongKuai>("缩放块").Heng = heng;
			var sizes = Enumerable.Range(0, 60).Select(_ => {
				Do("frames 1");
				var s = Get<Transform>("缩放块").localScale;
				return heng ? s.x : s.y;
			}).ToList();
			Assert.InRange(sizes.Max(), 3, 3.2f);
			Assert.True(sizes.Skip(sizes.IndexOf(sizes.Max())).Min() <= 2);
			// The restart rebuilds the level, so the next pass gets a fresh block through Get.
			Do("click ChongLai", "frames 1");
		}
	}

	[Fact]
	public void PlatformTurnsAtAAndBAndCarriesTheBox() {
		Level(1);
		// The box falls from y 3 onto the board's top at 2.25 and is expected to become its child.
		Do("put 灯箱 44 3", "frames 30");
		var ban = Get<Transform>("板");
		Assert.Equal(ban, Body.transform.parent);
		float boxX = Body.transform.position.x, banX = ban.position.x;
		var xs = Enumerable.Range(0, 300).Select(_ => {
			Do("frames 1");
			Assert.Equal(ban.position, Get<Transform>("挡板").position);
			return ban.position.x;
		}).ToList();
		// To 3 decimal places, the box moved exactly as far as the board did.
		Assert.Equal(ban.position.x - banX, Body.transform.position.x - boxX, 3);
		Assert.InRange(xs.Max(), 46.2f, 46.35f);
		Assert.InRange(xs.Min(), 41.65f, 41.8f);
		Assert.True(xs[^1] > xs.Min() + 1);
		// The scale is changed so that the test can see it put back to 1 after leaving the
		// platform.
		Body.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Do("put 灯箱 30 3", "frames 60");
		Assert.Null(Body.transform.parent);
		Assert.Equal(new Vector3(1, 1, 1), Body.transform.localScale);
	}
}
