/*
 * Exercises the menu-side scripts by building minimal scenes from helpers, sending the messages
 * the NGUI buttons send, and asserting on which objects end up active, which PlayerPrefs keys get
 * written and what labels read. Go, Off and Menu make plain, inactive and MenuController objects,
 * and Click delivers a message through a fresh NGUIOnClickSendMessageToObject. The store tests
 * give each GUITexture of StoreControl a square in a grid and press it through Host.Touch, with At
 * mapping a button name to its screen position. Most tests end by requiring Host.Log to be empty.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 14-19: the NGUI buttons, the tutorial, the account registration and the upgrade store.
public class MenusTests : SceneTest
{
	static GameObject Go(string name) => Make(name, Vector3.zero);
	static GameObject Off(string name) { var go = Go(name); go.SetActive(false); return go; }
	/// <summary>
	/// The given objects become the MenuController's MenuButtons, which the alloff and allonMenu
	/// messages and the panel buttons switch off and on.
	/// </summary>
	static GameObject Menu(params GameObject[] buttons) { var go = Go("Menu"); go.AddComponent<MenuController>().MenuButtons = buttons; return go; }

	// An NGUI button with NGUIOnClickSendMessageToObject, clicked.
	static void Click(GameObject target, string message)
	{
		// A new button is made for every click and stepped once, so it has been through a frame
		// before OnClick is sent to it.
		var button = Go("Button").AddComponent<NGUIOnClickSendMessageToObject>();
		button.ObjectToSendMessageTo = target;
		button.Message = message;
		Host.Step();
		button.SendMessage("OnClick");
	}

	[Fact]
	public void OpenScorePanelShowsThePanelAndTurnsTheMenuButtonsOff()
	{
		var play = Go("Play");
		var open = Go("Scores").AddComponent<NGUIOnClickOpenPopScorePanel>();
		open.PopScorePanel = Off("ScorePanel");
		open.ObjectToSendMessageTo = Menu(play);
		Host.Step();
		open.SendMessage("OnClick");
		Assert.True(open.PopScorePanel.activeSelf);
		Assert.False(play.activeSelf);
		// Host.Log must stay empty, so opening the panel may not log anything.
		Assert.Empty(Host.Log);
	}

	[Fact]
	public void CloseMeHidesThePanelAndBringsTheMenuButtonsBack()
	{
		var play = Off("Play");
		var close = Go("Close").AddComponent<NGUIOnClickCloseMe>();
		close.PopScorePanel = Go("ScorePanel");
		close.ObjectToSendMessageTo = Menu(play);
		Host.Step();
		close.SendMessage("OnClick");
		Assert.False(close.PopScorePanel.activeSelf);
		Assert.True(play.activeSelf);
		Assert.Empty(Host.Log);
	}

	[Fact]
	public void SendMessageButtonCallsTheNamedMethodAndWithoutATargetDoesNothing()
	{
		var play = Go("Play");
		// alloff sent to the menu hides its button; the second click has no target, so allonMenu
		// goes nowhere, play stays hidden and nothing is logged.
		Click(Menu(play), "alloff");
		Assert.False(play.activeSelf);
		Click(null, "allonMenu");
		Assert.False(play.activeSelf);
		Assert.Empty(Host.Log);
	}

	static TutorialControl Tutorial()
	{
		// All five containers start inactive; the step after wiring lets the tutorial choose what
		// to show, which is the left side on a first run, or the game controller once TutorialDone
		// is saved.
		var tutorial = Go("Tutorial").AddComponent<TutorialControl>();
		tutorial.LeftSideCont = Off("Left");
		tutorial.RightSideCont = Off("Right");
		tutorial.WeaponsCont = Off("Weapons");
		tutorial.GateTimerCont = Off("GateTimer");
		tutorial.GameController = Off("GameController");
		Host.Step();
		return tutorial;
	}

	[Fact]
	public void TutorialWalksItsStepsInOrderThenStartsTheGameAndALaterStartSkipsIt()
	{
		var t = Tutorial();
		Assert.True(t.LeftSideCont.activeSelf);
		// Each click advances one stage, from left to right, weapons and gate timer, and only the
		// last stage turns the game controller on and saves TutorialDone.
		Click(t.gameObject, "TouchHandLeft");
		Assert.True(t.RightSideCont.activeSelf && !t.LeftSideCont.activeSelf);
		Click(t.gameObject, "TouchHandRight");
		Assert.True(t.WeaponsCont.activeSelf && !t.RightSideCont.activeSelf);
		Click(t.gameObject, "Weapons");
		Assert.True(t.GateTimerCont.activeSelf && !t.WeaponsCont.activeSelf);
		Assert.False(t.GameController.activeSelf);
		Click(t.gameObject, "GateTimer");
		Assert.True(t.GameController.activeSelf && !t.GateTimerCont.activeSelf);
		Assert.True(PlayerPrefs.HasKey("TutorialDone"));

		// PlayerPrefs carry over within the test, so the saved TutorialDone makes this second
		// tutorial go straight to the game controller.
		var later = Tutorial();
		Assert.True(later.GameController.activeSelf);
		Assert.False(later.LeftSideCont.activeSelf);
		Assert.Empty(Host.Log);
	}

	static UIInput Field(string value) { var f = Go("Field").AddComponent<UIInput>(); f.value = value; return f; }

	static UserDatabaseRegistering Registration(string user, string password = "pw", string email = "a@b.c")
	{
		// RegisterButton, Achievements and the menu's Play button start inactive, so the test can
		// see which of them the registration turns on.
		var reg = Go("Registration").AddComponent<UserDatabaseRegistering>();
		reg.registerError = Go("Error").AddComponent<UILabel>();
		reg.registerUsername = Field(user);
		reg.registerPassword = Field(password);
		reg.registerEmail = Field(email);
		reg.RegisterPanel = Go("RegisterPanel");
		reg.RegisterButton = Off("RegisterButton");
		reg.AchievementsButton = Off("Achievements");
		reg.CombuManagerGO = Go("CombuManager");
		reg.MenuController = Menu(Off("Play"));
		Host.Step();
		return reg;
	}
	/// <summary>
	/// Reads the menu's first and only button to tell whether the menu was switched on.
	/// </summary>
	static bool MenuOn(UserDatabaseRegistering reg) => reg.MenuController.GetComponent<MenuController>().MenuButtons[0].activeSelf;

	[Fact]
	public void NewAccountGetsTheCashBonusLogsInAndOpensTheMenu()
	{
		// With 500 Cash saved beforehand, a total from 1500 to 3499 means a bonus of 1000 to 2999
		// was added; the message must repeat the new total.
		PlayerPrefs.SetInt("Cash", 500);
		var reg = Registration("menus_ann");
		Assert.True(reg.RegisterButton.activeSelf);
		Assert.False(MenuOn(reg));
		Click(reg.gameObject, "UserRegister");
		Assert.InRange(PlayerPrefs.GetInt("Cash"), 1500, 3499);
		Assert.Equal("Account created! Got Cash! $" + PlayerPrefs.GetInt("Cash"), reg.registerError.text);
		Assert.Equal("menus_ann", Combu.CombuManager.localUser.userName);
		Assert.True(PlayerPrefs.HasKey("RegisteredUser"));
		Assert.False(reg.RegisterPanel.activeSelf || reg.RegisterButton.activeSelf);
		Assert.True(reg.AchievementsButton.activeSelf && MenuOn(reg));
		Assert.Empty(Host.Log);
	}

	[Fact]
	public void RegistrationWithAnEmptyFieldOrATakenNameFailsAndKeepsTheRegisterButton()
	{
		var reg = Registration("menus_bob", password: "");
		Click(reg.gameObject, "UserRegister");
		Assert.Equal("Enter your credentials", reg.registerError.text);
		Assert.True(reg.RegisterButton.activeSelf);

		// A user named menus_cat is stored through Combu first, so registering that name again
		// must fail, and afterwards no Cash, no RegisteredUser key and no menu are expected.
		new Combu.User { userName = "menus_cat", password = "x" }.Update((ok, error) => Assert.True(ok));
		reg = Registration("menus_cat");
		Click(reg.gameObject, "UserRegister");
		Assert.StartsWith("Registration failed: ", reg.registerError.text);
		Assert.True(reg.RegisterButton.activeSelf && reg.RegisterPanel.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Cash") || PlayerPrefs.HasKey("RegisteredUser") || MenuOn(reg));
	}

	[Fact]
	public void OfflineOrAlreadyRegisteredSkipsRegistrationAndShowsTheMenu()
	{
		// Offline, the register button and panel stay hidden and the menu opens, while
		// CombuManagerGO is kept.
		Application.internetReachability = NetworkReachability.NotReachable;
		var reg = Registration("menus_dan");
		Assert.False(reg.RegisterButton.activeSelf || reg.RegisterPanel.activeSelf);
		Assert.True(reg.AchievementsButton.activeSelf && MenuOn(reg));
		Assert.True(reg.CombuManagerGO);

		// After Reset, a saved RegisteredUser key, even with value 0, also skips registration, and
		// after one more step CombuManagerGO is gone.
		Host.Reset();
		PlayerPrefs.SetInt("RegisteredUser", 0);
		reg = Registration("menus_dan");
		Host.Step();
		Assert.False(reg.RegisterButton.activeSelf || reg.RegisterPanel.activeSelf);
		Assert.True(reg.AchievementsButton.activeSelf && MenuOn(reg));
		Assert.False(reg.CombuManagerGO);
	}

	// The store: its buttons in a grid of 50-pixel squares, a row per upgrade line, a column per tier.
	static readonly string[] Lines = { "CashHow", "CashVal", "InvisibleHow", "InvisibleDur", "YieldHow", "YieldDur", "menu", "getcash" };
	static readonly Texture2D upgraded = new Texture2D(8, 8), upgradedHiRes = new Texture2D(8, 8);

	static Vector2 At(string button)
	{
		// The row is the first line name the button starts with, allowing at most two extra
		// characters, so only the bare name or the name with a two-digit tier matches; a name
		// matching none gives -1.
		int row = Array.FindIndex(Lines, l => button.StartsWith(l) && button.Length <= l.Length + 2);
		// Rows 0 to 5 take their column from the two-digit tier suffix, while menu and getcash use
		// column 0; for example CashVal03 is row 1, column 2.
		int col = row < 6 ? int.Parse(button.Substring(button.Length - 2)) - 1 : 0;
		// A 60-pixel pitch leaves 10 pixels between the 50-pixel squares, and the 25 puts the
		// point at a square's centre, so CashVal03 lands at (145, 85).
		return new Vector2(col * 60 + 25, row * 60 + 25);
	}

	static StoreControl Store(int cash)
	{
		PlayerPrefs.SetInt("MyCash", cash);
		var go = Go("Store");
		go.AddComponent<Camera>();
		go.AddComponent<AudioSource>();
		var store = go.AddComponent<StoreControl>();
		store.click = AudioClip.Create("click", 4410, 1, 44100, false);
		store.Upgraded = upgraded;
		store.UpgradedHiRes = upgradedHiRes;
		// Every public GUITexture or GUIText field of StoreControl gets an object named after the
		// field; only the textures get a pixelInset, the 50-pixel square centred where At places
		// that name.
		foreach (var f in typeof(StoreControl).GetFields())
			if (f.FieldType == typeof(GUITexture) || f.FieldType == typeof(GUIText))
			{
				var c = Go(f.Name).AddComponent(f.FieldType);
				if (c is GUITexture t) t.pixelInset = new Rect(At(f.Name).x - 25, At(f.Name).y - 25, 50, 50);
				f.SetValue(store, c);
			}
		Host.Step();
		return store;
	}

	/// <summary>
	/// Each touch phase is followed by its own step, so the store handles Began and Ended on
	/// separate frames.
	/// </summary>
	static void Touch(string button, TouchPhase phase) { Host.Touch(0, At(button), phase); Host.Step(); }
	static void Tap(string button) { Touch(button, TouchPhase.Began); Touch(button, TouchPhase.Ended); }

	[Fact]
	public void StoreDescribesATierAndBuysTier1()
	{
		var store = Store(5000);
		// A touch beginning on a tier shows its description; ending on CashVal03 buys nothing,
		// since that line has no tier bought yet, while ending on CashHow01 spends 4000 of the
		// 5000 and shows $10000 as the next price.
		Touch("CashVal03", TouchPhase.Began);
		Assert.Equal("Each coin will have more value", store.message.text);
		Assert.True(store.message.enabled);
		Touch("CashVal03", TouchPhase.Ended);
		Touch("CashHow01", TouchPhase.Began);
		Assert.Equal("Coins will appear more often", store.message.text);
		Touch("CashHow01", TouchPhase.Ended);
		Assert.Equal("Upgrade is done!", store.message.text);
		Assert.Equal(1000, PlayerPrefs.GetInt("MyCash"));
		Assert.True(PlayerPrefs.HasKey("CashHow01"));
		Assert.Same(upgraded, store.CashHow01.texture);
		Assert.Equal("Cost: $10000", store.CostCoinsHowHiRes.text);
		Assert.Equal("My Cash: $1000", store.mycashHiRes.text);
		// Only one click sound is expected over the whole sequence.
		Assert.Single(store.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void StoreSellsTiersOnlyInOrderAndNeverBeyondTheCash()
	{
		var store = Store(14000);
		// Tapping tier 2 before tier 1 only describes it and keeps the cash; after that, 14000 −
		// 4000 − 10000 leaves exactly 0, and tier 3 at 15000 is refused with its price left
		// unchanged.
		Tap("CashHow02");
		Assert.Equal("Coins will appear more often", store.message.text);
		Assert.Equal(14000, PlayerPrefs.GetInt("MyCash"));
		Assert.False(PlayerPrefs.HasKey("CashHow02"));

		Tap("CashHow01");
		Tap("CashHow02");
		Assert.Equal(0, PlayerPrefs.GetInt("MyCash"));
		Assert.Same(upgraded, store.CashHow02.texture);
		Assert.Equal("Cost: $15000", store.CostCoinsHowHiRes.text);

		Tap("CashHow03");
		Assert.Equal("You don't have enough Cash!", store.message.text);
		Assert.False(PlayerPrefs.HasKey("CashHow03"));
		Assert.Equal("Cost: $15000", store.CostCoinsHowHiRes.text);
		// Even the first tier of another line is refused at zero cash.
		Tap("YieldDur01");
		Assert.Equal("You don't have enough Cash!", store.message.text);
		Assert.Equal(0, PlayerPrefs.GetInt("MyCash"));
	}

	[Theory]
	[InlineData(1024)]
	[InlineData(800)]
	public void StoreStartShowsTheSavedTiersAndTheNextPrice(int width)
	{
		// At 800 wide a saved tier shows UpgradedHiRes, at 1024 it shows Upgraded.
		Screen.SetResolution(width, 768, false);
		// Five saved CashHow tiers make that line read Full!, and two saved YieldHow tiers price
		// the third at 15000, which takes 20000 down to 5000 when bought.
		foreach (var key in new[] { "CashHow01", "CashHow02", "CashHow03", "CashHow04", "CashHow05", "YieldHow01", "YieldHow02" })
			PlayerPrefs.SetInt(key, 1);
		var store = Store(20000);
		Assert.Same(width == 800 ? upgradedHiRes : upgraded, store.CashHow05.texture);
		Assert.Equal("Full!", store.CostCoinsHowHiRes.text);
		Assert.Equal("Cost: $15000", store.CostYieldHowHiRes.text);
		Assert.Equal("Cost: $4000", store.CostCoinsValHiRes.text);
		Assert.Equal("My Cash: $20000", store.mycashHiRes.text);
		Tap("YieldHow03");
		Assert.Equal("Upgrade is done!", store.message.text);
		Assert.Equal(5000, PlayerPrefs.GetInt("MyCash"));
	}

	[Theory]
	[InlineData(499, false)]
	[InlineData(500, true)]
	public void StoreWritesTheHiResLabelsFromWidth500(int width, bool hiRes)
	{
		Screen.SetResolution(width, 768, false);
		var store = Store(0);
		// The low-res label is found by its object name, which Store gave from the field name;
		// width 499 fills and enables it, and 500 fills and enables the hi-res one instead.
		var low = GameObject.Find("CostCoinsHow").GetComponent<GUIText>();
		Assert.Equal(hiRes ? "" : "Cost: $4000", low.text);
		Assert.Equal(hiRes ? "Cost: $4000" : "", store.CostCoinsHowHiRes.text);
		Assert.Equal(!hiRes, low.enabled);
		Assert.Equal(hiRes, store.CostCoinsHowHiRes.enabled);
	}

	[Fact]
	public void StoreMenuAndGetcashLoadTheirLevelsHalfASecondLater()
	{
		var store = Store(0);
		// The Menu level loads half a second after the tap, checked at 0.4 and 0.6 seconds;
		// getcash then loads Cash the same way.
		Tap("menu");
		Host.Run(0.4f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Tap("getcash");
		Host.Run(0.6f);
		Assert.Equal("Cash", Application.loadedLevelName);
	}
}
