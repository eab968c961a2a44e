// The example host: it does the engine's part for the scripts of src/. It builds the scenes that the
// scripts look up by name (engine scenes are not in the repo), sends the animation events of the clips,
// and takes a player's input as typed commands. Clips and materials are blank placeholders with names.
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The constructor points Engine.Build at Build, so every Engine.Load, whether the first one here
/// or one a script asks for, calls back into this class for the scene's objects. Do turns each
/// typed line into frames, a key press or a pointer event sent straight to one named object's
/// handlers.
/// </summary>
public class Host {
	/// <summary>
	/// Layer number given to the ground, the falling plank and the platform board. Level sets
	/// Box.DiMianLayer to the mask 1 &lt;&lt; 8 = 256, which selects these objects and nothing
	/// else.
	/// </summary>
	const int Ground = 8;
	/// <summary>
	/// Seconds each clip is taken to last. At Time.deltaTime 0.02 this is about 25 frames.
	/// </summary>
	const float ClipLength = 0.5f;
	/// <summary>
	/// Time each death effect has existed, keyed by its DH_del component. An entry is dropped when
	/// del is sent.
	/// </summary>
	readonly Dictionary<DH_del, float> effects = new();
	/// <summary>
	/// Objects that a drag is under way on, so OnBeginDrag goes out only on the first drag command
	/// after a drop.
	/// </summary>
	readonly HashSet<GameObject> dragged = new();
	/// <summary>
	/// How long the main camera's Animator has had SW true without a break. It resets to 0 on any
	/// frame where SW is false or no such Animator is found.
	/// </summary>
	float swTime;

	/// <summary>
	/// The culture is set first so that float.Parse in Do reads '.' decimals. Build must be hooked
	/// before Engine.Load calls it. Time.time is a static shared by every Host, so it is reset here
	/// for each new one.
	/// </summary>
	public Host(TextWriter log, string prefsFile) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Log = log;
		Engine.Build = Build;
		PlayerPrefs.Open(prefsFile);
		Time.time = 0;
		Engine.Load("0");
	}

	// Runs one command line; false once the player quits.
	public bool Do(string line) {
		// Splitting into at most two parts keeps the rest of the line as one name, so a name that
		// holds spaces stays whole.
		var words = line.Trim().Split(' ', 2);
		string command = words[0], name = words.Length > 1 ? words[1] : "";
		float[] xy = { 0, 0 };
		// For drag and put, the last two words are x and y. For example, 'drag YG 300 100' gives
		// name 'YG' and xy {300, 100}. A missing or non-numeric coordinate throws out of Do.
		if (command is "drag" or "put") {
			var parts = name.TrimEnd().Split(' ');
			xy = parts[^2..].Select(float.Parse).ToArray();
			name = string.Join(" ", parts[..^2]);
		}
		// Both sides are trimmed, so '火石下落' finds the object named '火石下落 '. Of objects with the
		// same name, such as the eight labels called 'Text', the first one created wins.
		var g = Engine.Objects.FirstOrDefault(o => o.name.Trim() == name.Trim());
		// Commands other than drag and put send position (0, 0).
		var e = new PointerEventData { position = new Vector2(xy[0], xy[1]) };
		// These commands need no object, so they run even when the name matches nothing.
		switch (command) {
			case "quit": return false;
			case "frames":
				// Zero or a negative count runs no frame.
				for (int i = int.Parse(name); i > 0; i--) Frame();
				return true;
			// The key counts as pressed only during the next frame, because Input.Next moves it
			// into the down set and clears it.
			case "key": Input.Press(name.Trim()); return true;
			case "prefs":
				// SortedDictionary gives the lines in key order.
				foreach (var p in PlayerPrefs.values) Engine.Log.WriteLine(p.Key + "=" + p.Value);
				return true;
		}
		if (g == null) {
			Engine.Log.WriteLine($"no object '{name}' or no command '{command}'");
			return true;
		}
		switch (command) {
			case "click": Pointer<IPointerClickHandler>(g, h => h.OnPointerClick(e)); break;
			case "down": Pointer<IPointerDownHandler>(g, h => h.OnPointerDown(e)); break;
			case "up": Pointer<IPointerUpHandler>(g, h => h.OnPointerUp(e)); break;
			case "exit": Pointer<IPointerExitHandler>(g, h => h.OnPointerExit(e)); break;
			case "drag":
				// HashSet.Add returns true only when the object was not yet being dragged.
				if (dragged.Add(g)) Pointer<IBeginDragHandler>(g, h => h.OnBeginDrag(e));
				Pointer<IDragHandler>(g, h => h.OnDrag(e));
				break;
			case "drop":
				// A drop sends OnEndDrag even if no drag came before it.
				dragged.Remove(g);
				Pointer<IEndDragHandler>(g, h => h.OnEndDrag(e));
				break;
			// Sets the world x and y and keeps z. The body's velocity is left as it was.
			case "put": g.transform.position = new Vector3(xy[0], xy[1], g.transform.position.z); break;
			case "show": Show(g); break;
			default: Engine.Log.WriteLine($"no command '{command}'"); break;
		}
		return true;
	}

	// Pointer events reach only an object whose graphic is shown, as the engine's raycaster does.
	static void Pointer<T>(GameObject g, Action<T> send) {
		// The pattern matches only a Graphic that exists and is disabled, so an object with no
		// Graphic still gets the event.
		if (g.GetComponent<Graphic>() is { enabled: false }) return;
		// Each handler runs inside Engine.Guard, so an exception is logged and the remaining
		// handlers still get the event.
		foreach (var h in g.GetComponents<T>()) Engine.Guard(typeof(T).Name, () => { send(h); return null; });
	}

	// One frame, then the animation events of the clips that have played out.
	void Frame() {
		Engine.Frame();
		// Each effect adds this frame's deltaTime to its timer. Once the total reaches ClipLength,
		// del goes to the whole object, standing in for the clip's animation event.
		foreach (var fx in UnityEngine.Object.FindObjectsOfType<DH_del>()) {
			effects[fx] = effects.GetValueOrDefault(fx) + Time.deltaTime;
			if (effects[fx] < ClipLength) continue;
			effects.Remove(fx);
			fx.gameObject.SendMessage("del");
		}
		// In the menu scene 'Main Camera' has no Animator, so cam is null and swTime stays 0.
		var cam = GameObject.Find("Main Camera")?.GetComponent<Animator>();
		swTime = cam != null && cam.GetBool("SW") ? swTime + Time.deltaTime : 0;
		// While SW stays true after this point, swTime keeps growing, so stopDH is sent again
		// every frame.
		if (swTime >= ClipLength) cam.gameObject.SendMessage("stopDH");
	}

	/// <summary>
	/// Transform is skipped because it is already printed on the first line. Stub fields such as
	/// Text.text and Animator.bools are public fields, so they show up here.
	/// </summary>
	static void Show(GameObject g) {
		Engine.Log.WriteLine($"{g.name} at {g.transform.position} turned {g.transform.eulerAngles.z} scale {g.transform.localScale}");
		foreach (var c in g.GetComponents<Component>().Where(c => c is not Transform))
			Engine.Log.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => f.Name != "gameObject").Select(f => f.Name + "=" + Format(f.GetValue(c)))));
	}

	/// <summary>
	/// A dictionary prints as key:value pairs separated by spaces, for example 'Run:True
	/// Jump:False'. Null prints as 'null'.
	/// </summary>
	static string Format(object v) => v is IDictionary d ? string.Join(" ", d.Keys.Cast<object>().Select(k => $"{k}:{d[k]}")) : v?.ToString() ?? "null";

	/// <summary>
	/// Any name other than '0' and 'End' builds the same level, including names outside 1 to 30.
	/// </summary>
	void Build(string scene) {
		if (scene == "0") Menu();
		else if (scene == "End") UI("Home", null, 0, 0, typeof(Image), typeof(Home));
		else Level();
	}

	/// <summary>
	/// With worldPositionStays false and localPosition set afterwards, x and y are relative to the
	/// parent. A null parent makes a root object.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, params Type[] types) {
		var g = new GameObject(name, types);
		g.transform.SetParent(parent?.transform, false);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// RectTransform is put among the types, so the GameObject constructor makes it the object's
	/// transform instead of a plain Transform.
	/// </summary>
	static GameObject UI(string name, GameObject parent, float x, float y, params Type[] types) =>
		Make(name, parent, x, y, types.Prepend(typeof(RectTransform)).ToArray());

	static Text Label(string name, GameObject parent, string text, params Type[] types) {
		var t = UI(name, parent, 0, 0, types.Prepend(typeof(Text)).ToArray()).GetComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The box collider is sized w by h. A trigger collider sends OnTriggerEnter2D instead of
	/// pushing bodies out.
	/// </summary>
	static GameObject Block(string name, GameObject parent, float x, float y, float w, float h, bool trigger, params Type[] types) {
		var g = Make(name, parent, x, y, types.Append(typeof(BoxCollider2D)).ToArray());
		g.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
		g.GetComponent<BoxCollider2D>().isTrigger = trigger;
		return g;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	// Scene "0": the main menu with the level menu, the skin shop and its purchase panel.
	static void Menu() {
		// Both the start button and the shop button get this camera as their xj.
		var xj = Make("Main Camera", null, 0, 0, typeof(Camera));
		var start = UI("开始", null, 0, 200, typeof(Image), typeof(GameStrat)).GetComponent<GameStrat>();
		(start.DJ, start.xj) = (Clip("click"), xj);
		// Starts at y -1000. The close test expects it back at exactly this offset.
		var panel = UI("选关", null, 0, -1000, typeof(XuanGuan));
		Label("Page", panel, "0");
		// Each page p holds levels p*15-14 through p*15, so page 1 has 1 to 15 and page 2 has 16
		// to 30. Each label's text is its own number.
		for (int p = 1; p <= 2; p++) {
			var page = UI("关卡页" + p, panel, 0, 0, typeof(Animator), typeof(P1));
			page.GetComponent<P1>().Page = p;
			for (int n = p * 15 - 14; n <= p * 15; n++) Label("关卡" + n, page, n + "", typeof(GuanKa));
		}
		Label("<", panel, "<", typeof(P_q));
		Label(">", panel, ">", typeof(P_h));
		UI("Close", panel, 0, 0, typeof(Image), typeof(Close));
		Make("PlayShuJu", null, 0, 0, typeof(PlayShuJu));
		Label("金币", null, "", typeof(Gin));
		var shop = UI("灯箱商店", null, 0, -200, typeof(Image), typeof(Shop)).GetComponent<Shop>();
		(shop.DJ, shop.xj) = (Clip("click"), xj);
		// Starts at x 1000. Closing the shop is expected to return it there.
		var shopPanel = UI("商店", null, 1000, 0, typeof(XuanShop));
		Label("ShopPage", shopPanel, "0");
		var shopPage = UI("商店页1", shopPanel, 0, 0, typeof(Animator), typeof(ShopPage));
		shopPage.GetComponent<ShopPage>().Page = 1;
		// Skin n is an Image named 'n' inside a frame named '框n', drawn at half alpha. Its child
		// Text reads 2*(n-1), so skin 2 shows 2 and skin 7 shows 12.
		for (int n = 1; n <= 7; n++) {
			var skin = UI(n + "", UI("框" + n, shopPage, 0, 0, typeof(Image)), 0, 0, typeof(Image), typeof(JieShuoPF));
			skin.GetComponent<JieShuoPF>().a = new Color(1, 1, 1, 0.5f);
			Label("Text", skin, 2 * (n - 1) + "", typeof(GMnoXianShi));
		}
		UI("CloseShop", shopPanel, 0, 0, typeof(Image), typeof(CloseShop));
		// Starts at y -2000. The yes button's Text begins empty.
		var buy = UI("GouMai_SY", null, 0, -2000, typeof(GouMaiUI));
		Label("Text", UI("yes", buy, 0, 0, typeof(Image), typeof(Goumai)), "");
		UI("no", buy, 0, 0, typeof(Image), typeof(NoGouMai));
	}

	// Scenes "1".."30": the box runs right from the start past two coins to the goal; fire lies to its left.
	static void Level() {
		// A 1 by 1 solid box centred at y 0.5, so its bottom sits exactly on the ground's top at y
		// 0.
		var box = Block("灯箱", null, 0, 0.5f, 1, 1, false, typeof(Box), typeof(Rigidbody2D), typeof(AudioSource), typeof(MX), typeof(ZG));
		box.tag = "Player";
		var b = box.GetComponent<Box>();
		(b.speed, b.MaxSpeed, b.JumpSpeed, b.MaxJumpSpeed, b.StartMaxTime, b.DiMianLayer) = (20, 5, 200, 8, 0.2f, 1 << Ground);
		(b.Jumpsoud, b.SWys, b.StratSY) = (Clip("jump"), Clip("death"), Clip("start"));
		// The effect is a template. Removing it from Engine.Objects means it is never updated,
		// woken, found by name or counted by FindObjectsOfType. Only clones made from it take part
		// in the scene.
		var effect = new GameObject("死亡特效", typeof(DH_del), typeof(Animator));
		Engine.Objects.Remove(effect);
		b.SWliZhi = effect.transform;
		var skin = Make("BOX", box, 0, 0, typeof(ChuSheng), typeof(MeshRenderer), typeof(Animator), typeof(DH));
		// Seven materials named 皮肤1 to 皮肤7, in order.
		skin.GetComponent<ChuSheng>().PF = Enumerable.Range(1, 7).Select(n => new Material { name = "皮肤" + n }).ToArray();
		var cam = Make("XiangJi", null, 0, 0.5f, typeof(Cam)).GetComponent<Cam>();
		(cam.Play, cam.minXY, cam.maxXY, cam.Pinghua, cam.SW_time) = (box.transform, new Vector2(-10, 0), new Vector2(8, 10), 5, 1);
		// This child camera is the Animator that Frame watches for SW. It also carries the
		// background music source.
		Make("Main Camera", cam.gameObject, 0, 0, typeof(Camera), typeof(Animator), typeof(SWxj), typeof(AudioSource), typeof(BGM)).GetComponent<AudioSource>().clip = Clip("bgm");
		UI("YG", UI("摇杆", null, 100, 100), 0, 0, typeof(Image), typeof(YiaoGan));
		UI("JJ", null, 700, 100, typeof(Image), typeof(JJ));
		Label("G", null, "", typeof(GBiShu));
		UI("ChongLai", null, 600, 400, typeof(Image), typeof(ChongLai));
		UI("Home", null, 700, 400, typeof(Image), typeof(Home));
		// The ground spans x -20 to 50 (centre 15, width 70), with its top at y 0.
		Block("地面", null, 15, -0.5f, 70, 1, false).layer = Ground;
		// Each coin is a 0.5 by 0.5 trigger under an Animator parent named 金币3 or 金币6. A box
		// running right from x 0 reaches x 3 first.
		foreach (var x in new[] { 3, 6 })
			Block("金币", Make("金币" + x, null, x, 0.5f, typeof(Animator)), 0, 0, 0.5f, 0.5f, true, typeof(G)).GetComponent<G>().ChiG = Clip("coin");
		Block("火", null, -4, 0.5f, 1, 1, true, typeof(HuoKuai));
		var end = Block("终点", null, 12, 0.5f, 1, 1, true, typeof(End)).GetComponent<End>();
		(end.GameShengLi, end.YS, end.MAXtimes) = (Clip("win"), end.gameObject, 1);
		// Obstacles past the goal, off the run from start to goal: reached by `put`.
		Block("弹簧", null, 20, 0.25f, 1, 0.5f, false, typeof(FanTan)).GetComponent<FanTan>().YS = Clip("spring");
		// Its top is at y 2.25. Being on the Ground layer, it counts as ground for the box.
		var plank = Block("落板", null, 24, 2, 2, 0.5f, false, typeof(LuoBan));
		plank.layer = Ground;
		(plank.GetComponent<LuoBan>().XSys, plank.GetComponent<LuoBan>().times) = (Clip("plank"), 1);
		// A 1 by 2 trigger at y 1 sits under a kinematic rock at y 5, both at x 28.
		var rocks = Make("落石", null, 28, 0);
		Block("XL_ChuFa", rocks, 0, 1, 1, 2, true, typeof(XL_ChuFa));
		Block("火石下落 ", rocks, 0, 5, 1, 1, false, typeof(XL_C), typeof(Rigidbody2D)).GetComponent<Rigidbody2D>().isKinematic = true;
		var spin = Make("旋转块", null, 32, 3, typeof(XZ_hk)).GetComponent<XZ_hk>();
		(spin.FX, spin.Speed) = (true, 90);
		var pulse = Make("缩放块", null, 36, 3, typeof(SS_hongKuai)).GetComponent<SS_hongKuai>();
		(pulse.Speed, pulse.Min, pulse.Max) = (2, 1, 4);
		// The board is 3 by 0.5, kinematic, tagged PingTai and on the Ground layer. Markers A and
		// B are triggers at x 40 and 48.
		var lift = Make("移动平台", null, 44, 2, typeof(YD_PingTai));
		(lift.GetComponent<YD_PingTai>().Speed, lift.GetComponent<YD_PingTai>().StartB) = (2, true);
		var ban = Block("板", lift, 0, 0, 3, 0.5f, false, typeof(YD_ban), typeof(Rigidbody2D));
		(ban.tag, ban.layer, ban.GetComponent<Rigidbody2D>().isKinematic) = ("PingTai", Ground, true);
		Block("A", lift, -4, 0, 0.5f, 0.5f, true);
		Block("B", lift, 4, 0, 0.5f, 0.5f, true);
		Make("挡板", lift, 0, 1, typeof(DangBan));
	}
}
