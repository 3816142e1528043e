/*
 * Runs an upgrade shop in which cash saved in PlayerPrefs buys ordered tiers, and each bought tier
 * is saved as its own key. Awake chooses one of two label sets by screen width, loads the balance
 * or creates it at zero, and may set the camera's field of view. Start then rebuilds what is owned
 * from the saved tier keys: it puts a marker texture on each owned button and sets each line's
 * price label. Each frame, Update reads touches. A resting finger shows a five-second description,
 * and a released touch buys the next tier if the lower tiers carry the marker and the balance
 * covers the price. Two coroutines hide the navigation buttons, wait half a second and then load
 * another scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Store screen: shows and buys five ordered tiers for six upgrade lines, paid from the cash saved
/// under "MyCash". Tier ownership is saved as PlayerPrefs keys named after each button field. At
/// runtime it is tracked only by which texture a button shows.
/// </summary>
public class StoreControl : MonoBehaviour {

	/// <summary>
	/// Tier buttons, 01 to 05 per line. Each one's texture doubles as its owned flag: Upgraded or
	/// UpgradedHiRes means bought. Update's buy checks read nothing else.
	/// </summary>
	public GUITexture CashHow01;
	/// <summary>
	/// The CashHow buttons share the touch text "Coins will appear more often". Tiers 2 to 5 can
	/// only be bought once every lower button in this group shows the owned marker, so buying has
	/// to go from 01 up to 05.
	/// </summary>
	public GUITexture CashHow02;
	public GUITexture CashHow03;
	public GUITexture CashHow04;
	public GUITexture CashHow05;
	
	/// <summary>
	/// The CashVal buttons show "Each coin will have more value" when touched. Their key strings
	/// are written out literally in both Start and Update, so changing a key in only one place
	/// would stop a saved tier from showing as owned after a reload.
	/// </summary>
	public GUITexture CashVal01;
	public GUITexture CashVal02;
	public GUITexture CashVal03;
	public GUITexture CashVal04;
	public GUITexture CashVal05;
	
	/// <summary>
	/// The InvisibleHow buttons show "Invisible pickup will appear more often". Start rebuilds this
	/// line after InvisibleDur, but the order has no effect because each line writes only its own
	/// buttons and its own price label.
	/// </summary>
	public GUITexture InvisibleHow01;
	public GUITexture InvisibleHow02;
	public GUITexture InvisibleHow03;
	public GUITexture InvisibleHow04;
	public GUITexture InvisibleHow05;
	
	/// <summary>
	/// The InvisibleDur buttons show "Invisible pickup will last longer". Like every line, their
	/// prices are 4000, 10000, 15000, 25000 and 35000, in that order.
	/// </summary>
	public GUITexture InvisibleDur01;
	public GUITexture InvisibleDur02;
	public GUITexture InvisibleDur03;
	public GUITexture InvisibleDur04;
	public GUITexture InvisibleDur05;
	
	/// <summary>
	/// The YieldHow buttons show "Yield pickup will appear more often". In Update their buy chain
	/// runs last, after YieldDur.
	/// </summary>
	public GUITexture YieldHow01;
	public GUITexture YieldHow02;
	public GUITexture YieldHow03;
	public GUITexture YieldHow04;
	public GUITexture YieldHow05;

	/// <summary>
	/// The YieldDur buttons show "Yield pickup will last longer". Their buy chain follows the
	/// InvisibleDur chain in Update.
	/// </summary>
	public GUITexture YieldDur01;
	public GUITexture YieldDur02;
	public GUITexture YieldDur03;
	public GUITexture YieldDur04;
	public GUITexture YieldDur05;
	
	/// <summary>
	/// Played with PlayOneShot on this object's AudioSource for a menu or getcash tap, for a
	/// completed purchase and for a refusal for lack of cash. GetComponent is called on each of
	/// these taps, so the AudioSource has to be on this same GameObject.
	/// </summary>
	public AudioClip click;
	
	/// <summary>
	/// Next-price labels, one per upgrade line. From width 500 up, Awake repoints these fields at
	/// the HiRes labels below.
	/// </summary>
	public GUIText CostCoinsHow;
	public GUIText CostCoinsVal;
	public GUIText CostInvisibleHow;
	public GUIText CostInvisibleDur;
	public GUIText CostYieldHow;
	public GUIText CostYieldDur;
	
	/// <summary>
	/// These are the HiRes copies of the six price labels. Awake disables whichever set is not in
	/// use, and after Awake the code reaches these labels only through the repointed low-res
	/// fields, never by these names.
	/// </summary>
	public GUIText CostCoinsHowHiRes;
	public GUIText CostCoinsValHiRes;
	public GUIText CostInvisibleHowHiRes;
	public GUIText CostInvisibleDurHiRes;
	public GUIText CostYieldHowHiRes;
	public GUIText CostYieldDurHiRes;
	
	/// <summary>
	/// The menu and getcash buttons lead out of the store. Update acts on them only while they are
	/// enabled, and the load coroutines disable them, which is what keeps repeat taps from starting
	/// more scene loads.
	/// </summary>
	public GUITexture menu;
	/// <summary>
	/// Only loadcash disables this button. loadmenu leaves it enabled, so a getcash tap during the
	/// half-second menu wait still starts loadcash.
	/// </summary>
	public GUITexture getcash;
	
	/// <summary>
	/// This is the single status line for descriptions, purchase results and cash refusals. Every
	/// write to it also moves timer forward and enables the label, and Update hides the label once
	/// Time.time passes timer.
	/// </summary>
	public GUIText message;
	public GUIText messageHiRes;
	
	/// <summary>
	/// Time.time at which the message label hides. Every message sets it 5 seconds ahead.
	/// </summary>
	float timer = 0.0f;
	int amount;

	/// <summary>
	/// In-memory copy of "MyCash". Every purchase subtracts from it and writes it back at once.
	/// </summary>
	int Cash;
	
	/// <summary>
	/// Marker textures for an owned tier. Update compares button textures against these by
	/// reference, so a button counts as owned only if it holds exactly one of these two objects.
	/// </summary>
	public Texture2D Upgraded;
	/// <summary>
	/// The balance label is written as "My Cash: $" followed by Cash, in Awake and after each
	/// purchase. A refusal leaves it unchanged because Cash did not change.
	/// </summary>
	public GUIText mycash;
	
	public GUIText mycashHiRes;
	/// <summary>
	/// This is the owned marker for widths 501 to 999. Start and each buy branch choose between it
	/// and Upgraded with the same width test, so the marker on a button matches the one the buy
	/// checks look for.
	/// </summary>
	public Texture2D UpgradedHiRes;
	
	// Use this for initialization
	void Awake(){
		bool loaded = true;
		
		// From width 500 up, each low-res label is hidden and its field is repointed at the HiRes
		// label, so every later write in Start and Update lands on the HiRes one. This must run
		// before Start sets any label text. Below 500 the HiRes labels are hidden and the fields
		// keep the low-res ones. This test (500 and up) is not the texture test used in Start and
		// Update (501 to 999). At width 500, or 1000 and up, the HiRes labels pair with the
		// Upgraded texture.
		if(Screen.width >= 500)
		{
			// Each label is disabled before its field is reassigned. If the two lines were
			// swapped, the HiRes label would be disabled and the low-res one would stay visible.
			CostCoinsHow.enabled = false;
			CostCoinsHow = CostCoinsHowHiRes;
			CostCoinsVal.enabled = false;
			CostCoinsVal = CostCoinsValHiRes;
			CostInvisibleHow.enabled = false;
			CostInvisibleHow = CostInvisibleHowHiRes;
			CostInvisibleDur.enabled = false;
			CostInvisibleDur = CostInvisibleDurHiRes;
			CostYieldHow.enabled = false;
			CostYieldHow = CostYieldHowHiRes;
			CostYieldDur.enabled = false;
			CostYieldDur = CostYieldDurHiRes;
			// The balance and message labels follow the same swap. At these widths the text
			// written below, and every message written in Update, goes to the HiRes labels.
			mycash.enabled = false;
			mycash = mycashHiRes;
			message.enabled = false;
			message = messageHiRes;
		}
		else
		{
			// Below width 500 the fields keep the low-res labels and only the HiRes set is turned
			// off. For example, at width 480 CostCoinsHowHiRes is hidden and CostCoinsHow stays in
			// use.
			CostCoinsHowHiRes.enabled = false;
			CostCoinsValHiRes.enabled = false;
			CostInvisibleHowHiRes.enabled = false;
			CostInvisibleDurHiRes.enabled = false;
			CostYieldHowHiRes.enabled = false;
			CostYieldDurHiRes.enabled = false;
			mycashHiRes.enabled = false;
			messageHiRes.enabled = false;
		}
		
		// loaded is always true, so this is a plain HasKey test. A first run stores 0 under
		// "MyCash" so the key exists from then on.
		if(PlayerPrefs.HasKey("MyCash") == loaded)
			Cash = PlayerPrefs.GetInt("MyCash"); 
		else{
			// Cash is read from PlayerPrefs only in Awake. A balance saved under "MyCash" after
			// Awake has run shows up here only when this component is created again.
			Cash = 0;
			// Saving the zero now makes the HasKey test true on every later Awake. With Cash at 0,
			// every buy attempt ends in the not-enough-cash message until the balance reaches at
			// least 4000.
			PlayerPrefs.SetInt("MyCash", Cash);
		}
		
		// This runs after the label swap, so the text reaches whichever label stays visible. For
		// example, a saved 12500 shows "My Cash: $12500".
		mycash.text = "My Cash: $" + Cash;
		
		//set camera fov for iPad resolution
		if(Screen.width > 2000)
		{
			// Widths above 2000 and from 1001 to 1100 get a field of view of 66. Widths from 1101
			// to 2000 get 53. At 1000 or less the camera keeps its own value. This needs a Camera
			// component on this same object.
			GetComponent<Camera>().fieldOfView = 66;
			// These prints write only to the log and change nothing on screen. For example, width
			// 2048 is over 2000, so it takes this branch and gets 66.
			print ("Sat Camera Resolution for iPad");
			print ("Current Screen Width is " + Screen.width);
		}
		else if(Screen.width > 1100)
		{
			// For example, width 1536 is over 1100 but not over 2000, so it lands here and gets
			// 53.
			GetComponent<Camera>().fieldOfView = 53;
			print ("Sat Camera Resolution for iPad");
			print ("Current Screen Width is " + Screen.width);
		}
		else if(Screen.width > 1000)
		{
			// Only widths 1001 to 1100 reach this branch, for example 1024, which gets 66 as the
			// widest screens do. Width 960 skips all three branches.
			GetComponent<Camera>().fieldOfView = 66;
			print ("Sat Camera Resolution for iPad Old");
			print ("Current Screen Width is " + Screen.width);
		}
		// This print runs at every width, so widths over 1000 log the width twice.
		print ("Current Screen Width is " + Screen.width);
	}
	/// <summary>
	/// Start runs once, after Awake, so the label fields already point at the visible set. Each
	/// line first shows the tier 1 price and then walks its saved tiers 1 to 5. A line with no
	/// saved keys keeps "Cost: $4000", and its buttons keep the textures they were given in the
	/// scene.
	/// </summary>
	void Start () {
		bool loaded = true;
		
		// Each owned tier below overwrites this label, so the last owned tier decides the price
		// shown. Example: with CashHow01 and CashHow02 saved, the label ends as "Cost: $15000",
		// the tier 3 price. Prices per line run 4000, 10000, 15000, 25000 and 35000, which is
		// 89000 for all five tiers. Every line in Start follows this same pattern.
		CostCoinsHow.text = "Cost: $4000";
		// Only the key's existence is read. The number stored under it is not used anywhere in
		// this class.
		if(PlayerPrefs.HasKey("CashHow01") == loaded)
		{
			// The texture set here is the only purchase state Update reads. This width test must
			// stay identical to the one in Update, or a saved tier would not match and would count
			// as unbought. UpgradedHiRes is used only for widths 501 to 999. Widths of 500 or
			// less, and of 1000 or more, use Upgraded.
			if(Screen.width > 500 && Screen.width < 1000)
				CashHow01.texture = UpgradedHiRes;
			else
				CashHow01.texture = Upgraded;
			CostCoinsHow.text = "Cost: $10000";
		}
		// Keys are tested one at a time, with no lower-tier check. If only CashHow03 is saved,
		// only button 3 gets the marker and the label reads $25000. Update's buy checks then leave
		// tier 1 open, leave tier 2 closed until tier 1 shows the marker, and leave tier 4 closed
		// until tiers 1 and 2 are bought.
		if(PlayerPrefs.HasKey("CashHow02") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashHow02.texture = UpgradedHiRes;
			else
				CashHow02.texture = Upgraded;
			CostCoinsHow.text = "Cost: $15000";
		}
		if(PlayerPrefs.HasKey("CashHow03") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashHow03.texture = UpgradedHiRes;
			else
				CashHow03.texture = Upgraded;
			CostCoinsHow.text = "Cost: $25000";
		}
		if(PlayerPrefs.HasKey("CashHow04") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashHow04.texture = UpgradedHiRes;
			else
				CashHow04.texture = Upgraded;
			CostCoinsHow.text = "Cost: $35000";
		}
		if(PlayerPrefs.HasKey("CashHow05") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashHow05.texture = UpgradedHiRes;
			else
				CashHow05.texture = Upgraded;
			// With all five keys saved, this last block sets the text, so the label reads "Full!"
			// no matter what the earlier blocks wrote.
			CostCoinsHow.text = "Full!";
		}
		
		// CashVal follows the same pattern: it starts at the tier 1 price and each saved key moves
		// the label to the next price. For example, keys CashVal01 to CashVal03 end with "Cost:
		// $25000".
		CostCoinsVal.text = "Cost: $4000";		
		if(PlayerPrefs.HasKey("CashVal01") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashVal01.texture = UpgradedHiRes;
			else
				CashVal01.texture = Upgraded;
			CostCoinsVal.text = "Cost: $10000";
		}
		if(PlayerPrefs.HasKey("CashVal02") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashVal02.texture = UpgradedHiRes;
			else
				CashVal02.texture = Upgraded;
			CostCoinsVal.text = "Cost: $15000";
		}
		if(PlayerPrefs.HasKey("CashVal03") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashVal03.texture = UpgradedHiRes;
			else
				CashVal03.texture = Upgraded;
			CostCoinsVal.text = "Cost: $25000";
		}
		if(PlayerPrefs.HasKey("CashVal04") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashVal04.texture = UpgradedHiRes;
			else
				CashVal04.texture = Upgraded;
			CostCoinsVal.text = "Cost: $35000";
		}
		if(PlayerPrefs.HasKey("CashVal05") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				CashVal05.texture = UpgradedHiRes;
			else
				CashVal05.texture = Upgraded;
			CostCoinsVal.text = "Full!";
		}
		
		// InvisibleDur is rebuilt before InvisibleHow. Each block writes only its own line's label
		// and buttons, so the order between lines does not affect the result.
		CostInvisibleDur.text = "Cost: $4000";
		if(PlayerPrefs.HasKey("InvisibleDur01") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleDur01.texture = UpgradedHiRes;
			else
				InvisibleDur01.texture = Upgraded;
			CostInvisibleDur.text = "Cost: $10000";
		}
		if(PlayerPrefs.HasKey("InvisibleDur02") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleDur02.texture = UpgradedHiRes;
			else
				InvisibleDur02.texture = Upgraded;
			CostInvisibleDur.text = "Cost: $15000";
		}
		if(PlayerPrefs.HasKey("InvisibleDur03") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleDur03.texture = UpgradedHiRes;
			else
				InvisibleDur03.texture = Upgraded;
			CostInvisibleDur.text = "Cost: $25000";
		}
		if(PlayerPrefs.HasKey("InvisibleDur04") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleDur04.texture = UpgradedHiRes;
			else
				InvisibleDur04.texture = Upgraded;
			CostInvisibleDur.text = "Cost: $35000";
		}
		if(PlayerPrefs.HasKey("InvisibleDur05") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleDur05.texture = UpgradedHiRes;
			else
				InvisibleDur05.texture = Upgraded;
			CostInvisibleDur.text = "Full!";
		}
		
		// For example, with InvisibleHow01 and InvisibleHow02 saved, buttons 1 and 2 get the
		// marker and the label ends at "Cost: $15000".
		CostInvisibleHow.text = "Cost: $4000";
		if(PlayerPrefs.HasKey("InvisibleHow01") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleHow01.texture = UpgradedHiRes;
			else
				InvisibleHow01.texture = Upgraded;
			CostInvisibleHow.text = "Cost: $10000";
		}
		if(PlayerPrefs.HasKey("InvisibleHow02") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleHow02.texture = UpgradedHiRes;
			else
				InvisibleHow02.texture = Upgraded;
			CostInvisibleHow.text = "Cost: $15000";
		}
		if(PlayerPrefs.HasKey("InvisibleHow03") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleHow03.texture = UpgradedHiRes;
			else
				InvisibleHow03.texture = Upgraded;
			CostInvisibleHow.text = "Cost: $25000";
		}
		if(PlayerPrefs.HasKey("InvisibleHow04") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleHow04.texture = UpgradedHiRes;
			else
				InvisibleHow04.texture = Upgraded;
			CostInvisibleHow.text = "Cost: $35000";
		}
		if(PlayerPrefs.HasKey("InvisibleHow05") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				InvisibleHow05.texture = UpgradedHiRes;
			else
				InvisibleHow05.texture = Upgraded;
			CostInvisibleHow.text = "Full!";
		}
		
		// YieldHow is rebuilt here, before YieldDur, which is the reverse of the order the buy
		// chains use in Update. Only the order of the code changes, not the outcome.
		CostYieldHow.text = "Cost: $4000";
		if(PlayerPrefs.HasKey("YieldHow01") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldHow01.texture = UpgradedHiRes;
			else
				YieldHow01.texture = Upgraded;
			CostYieldHow.text = "Cost: $10000";
		}
		if(PlayerPrefs.HasKey("YieldHow02") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldHow02.texture = UpgradedHiRes;
			else
				YieldHow02.texture = Upgraded;
			CostYieldHow.text = "Cost: $15000";
		}
		if(PlayerPrefs.HasKey("YieldHow03") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldHow03.texture = UpgradedHiRes;
			else
				YieldHow03.texture = Upgraded;
			CostYieldHow.text = "Cost: $25000";
		}
		if(PlayerPrefs.HasKey("YieldHow04") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldHow04.texture = UpgradedHiRes;
			else
				YieldHow04.texture = Upgraded;
			CostYieldHow.text = "Cost: $35000";
		}
		if(PlayerPrefs.HasKey("YieldHow05") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldHow05.texture = UpgradedHiRes;
			else
				YieldHow05.texture = Upgraded;
			CostYieldHow.text = "Full!";
		}
		
		// YieldDur is the last line rebuilt. For example, with all five YieldDur keys saved, its
		// label reads "Full!" and all five buttons carry the marker for this width.
		CostYieldDur.text = "Cost: $4000";
		if(PlayerPrefs.HasKey("YieldDur01") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldDur01.texture = UpgradedHiRes;
			else
				YieldDur01.texture = Upgraded;
			CostYieldDur.text = "Cost: $10000";
		}
		if(PlayerPrefs.HasKey("YieldDur02") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldDur02.texture = UpgradedHiRes;
			else
				YieldDur02.texture = Upgraded;
			CostYieldDur.text = "Cost: $15000";
		}
		if(PlayerPrefs.HasKey("YieldDur03") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldDur03.texture = UpgradedHiRes;
			else
				YieldDur03.texture = Upgraded;
			CostYieldDur.text = "Cost: $25000";
		}
		if(PlayerPrefs.HasKey("YieldDur04") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldDur04.texture = UpgradedHiRes;
			else
				YieldDur04.texture = Upgraded;
			CostYieldDur.text = "Cost: $35000";
		}
		if(PlayerPrefs.HasKey("YieldDur05") == loaded)
		{
			if(Screen.width > 500 && Screen.width < 1000)
				YieldDur05.texture = UpgradedHiRes;
			else
				YieldDur05.texture = Upgraded;
			CostYieldDur.text = "Full!";
		}
	}
	
	// Update is called once per frame
	void Update () {
		// timer starts at 0, so the message label is hidden from the first frame until something
		// sets it.
		if(timer < Time.time)
			message.enabled = false;
		
		// On a frame with no touches nothing below runs; only the message hide above takes effect.
		if (Input.touchCount > 0) {
			// Every active touch is handled in index order, and all of them can act in one frame.
			// Two fingers released on tiers of two different lines in the same frame can therefore
			// make two purchases, each deducting from the same Cash.
			for (var i = 0; i < Input.touchCount; i++) {
				// Touch is a struct, so this is this frame's copy of the touch, and phase and
				// position are read from that copy below.
				var touch = Input.GetTouch(i);
				
				// Began or Stationary fires on every frame a finger rests on a button. Holding a
				// button therefore keeps pushing the 5-second hide time forward. This branch only
				// shows a description; buying happens on Ended below, and its result replaces the
				// description text.
				if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary) {
					//update on touching info
					
					if(CashHow01.HitTest(touch.position) || CashHow02.HitTest(touch.position)
					|| CashHow03.HitTest(touch.position) || CashHow04.HitTest(touch.position)
					|| CashHow05.HitTest(touch.position))
					{
						// This is an else-if chain, so only the first matched line writes the
						// text. The five buttons of a line share one description and one
						// five-second hide time.
						message.text = "Coins will appear more often";	
						timer = Time.time + 5;
						message.enabled = true;
					}
					else if(CashVal01.HitTest(touch.position) || CashVal02.HitTest(touch.position)
					|| CashVal03.HitTest(touch.position) || CashVal04.HitTest(touch.position)
					|| CashVal05.HitTest(touch.position))
					{
						// For example, a finger resting on CashVal03 falls past the CashHow test,
						// lands here and keeps the label visible until 5 seconds after the last
						// frame it was still touching.
						message.text = "Each coin will have more value";	
						timer = Time.time + 5;
						message.enabled = true;
					}
					else if(InvisibleHow01.HitTest(touch.position) || InvisibleHow02.HitTest(touch.position)
					|| InvisibleHow03.HitTest(touch.position) || InvisibleHow04.HitTest(touch.position)
					|| InvisibleHow05.HitTest(touch.position))
					{
						message.text = "Invisible pickup will appear more often";	
						timer = Time.time + 5;
						message.enabled = true;
					}
					else if(InvisibleDur01.HitTest(touch.position) || InvisibleDur02.HitTest(touch.position)
					|| InvisibleDur03.HitTest(touch.position) || InvisibleDur04.HitTest(touch.position)
					|| InvisibleDur05.HitTest(touch.position))
					{
						message.text = "Invisible pickup will last longer";	
						timer = Time.time + 5;
						message.enabled = true;
					}
					else if(YieldHow01.HitTest(touch.position) || YieldHow02.HitTest(touch.position)
					|| YieldHow03.HitTest(touch.position) || YieldHow04.HitTest(touch.position)
					|| YieldHow05.HitTest(touch.position))
					{
						message.text = "Yield pickup will appear more often";	
						timer = Time.time + 5;
						message.enabled = true;
					}
					else if(YieldDur01.HitTest(touch.position) || YieldDur02.HitTest(touch.position)
					|| YieldDur03.HitTest(touch.position) || YieldDur04.HitTest(touch.position)
					|| YieldDur05.HitTest(touch.position))
					{
						// YieldDur is the last description. A touch that hits none of the thirty
						// buttons leaves message and timer as they were.
						message.text = "Yield pickup will last longer";	
						timer = Time.time + 5;
						message.enabled = true;
					}
				}
				
				// Navigation and buying act on release. Each released touch runs all six upgrade
				// chains, and each chain can match at most one of its tiers. Textures change at
				// once, so a second touch ending in the same frame already sees the new tier as
				// owned.
				if (touch.phase == TouchPhase.Ended) {
					// The enabled check keeps a later tap from starting a second scene load once
					// loadmenu has hidden this button.
					if(menu.HitTest(touch.position) && menu.enabled)
					{
						// The menu and getcash checks are separate ifs, outside every upgrade
						// chain, so one release can act on a navigation button and still run all
						// six upgrade chains.
						GetComponent<AudioSource>().PlayOneShot(click);
						// StartCoroutine runs loadmenu up to its first yield at once, so menu is
						// already disabled when the enabled test above runs for any later Ended
						// touch, including a second finger in this same frame.
						StartCoroutine(loadmenu());
					}
					
					// This works the same way as menu: the enabled test and the immediate disable
					// in loadcash let at most one load start from this button.
					if(getcash.HitTest(touch.position) && getcash.enabled)
					{
						GetComponent<AudioSource>().PlayOneShot(click);
						// loadcash disables menu as well, so once this has run a menu tap no
						// longer starts the other scene load.
						StartCoroutine(loadcash());
					}
					
					// Tier 1 has no prerequisite, so only ownership and price are checked. For
					// example, Cash 6000 buys it, leaving 2000 and moving the label to $10000.
					if(CashHow01.HitTest(touch.position))
					{
						// This is the same width test Start uses, so the marker compared below is
						// the one Start assigned for a saved CashHow01.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// The else below pairs with the inner cash test, not with this owned
							// check. "You don't have enough Cash!" therefore shows only for a tier
							// that is still unowned. Touching an owned tier plays no sound and
							// shows no message. Every tier button in every line follows this
							// pairing.
							if(CashHow01.texture != UpgradedHiRes)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								// Order within a purchase: subtract and save cash, save the tier
								// key, show the result, then move the label to the next tier's
								// price (10000 here). Finally the texture swap marks the tier
								// owned for later touches.
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								// CashHow tiers store 50, 45, 35, 15 and 5 for tiers 1 to 5. Start
								// tests only whether these keys exist.
								PlayerPrefs.SetInt("CashHow01", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								// The next price is written directly rather than worked out. Start
								// derives the same text from the saved keys, so the prices here
								// and the price list in Start must stay the same.
								CostCoinsHow.text = "Cost: $10000";
								CashHow01.texture = UpgradedHiRes;
								// The balance label is refreshed last, after the marker swap. The
								// refusal branch below does not touch it because Cash is
								// unchanged.
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								// This is reached only when tier 1 is unowned and Cash is below
								// 4000, for example 3999, and it leaves Cash and the saved keys
								// untouched.
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// Outside widths 501 to 999, Start marks owned tiers with Upgraded, so
							// this path compares against that texture.
							if(CashHow01.texture != Upgraded)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow01", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $10000";
								// The Upgraded marker written here is the one Start assigns at
								// this width, so tier 1 still counts as owned after a reload.
								CashHow01.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashHow02.HitTest(touch.position))
					{
						// For example, at width 800 with tier 1 showing UpgradedHiRes and Cash
						// 12000, tier 2 is bought, Cash becomes 2000 and the label moves to
						// $15000.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// From tier 2 on, the owned check also requires every lower tier to
							// show the upgraded texture. A missing lower tier skips the whole
							// block silently, because the else belongs to the cash test. Example:
							// with 20000 cash and tier 1 unbought, touching tier 2 does nothing.
							if(CashHow02.texture != UpgradedHiRes && CashHow01.texture == UpgradedHiRes)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow02", 45);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $15000";
								CashHow02.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								// The not-enough-cash message needs both conditions of the owned
								// test to hold, so it shows only when tier 1 is owned, tier 2 is
								// not, and Cash is below 10000.
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// At widths of 500 or less, or 1000 or more, the prerequisite is read
							// against Upgraded. For example, at width 1024 tier 1 must show
							// Upgraded before tier 2 can be bought.
							if(CashHow02.texture != Upgraded && CashHow01.texture == Upgraded)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow02", 45);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $15000";
								CashHow02.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashHow03.HitTest(touch.position))
					{
						// Tier 3 needs tiers 1 and 2 owned. For example, Cash of exactly 15000
						// passes the >= test and leaves 0, after which every further tier is
						// refused.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(CashHow03.texture != UpgradedHiRes && CashHow02.texture == UpgradedHiRes 
								&& CashHow01.texture == UpgradedHiRes)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow03", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $25000";
								CashHow03.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// This is the same three-way test against Upgraded. With tiers 1 and 2
							// owned and Cash 14000, the refusal message shows and nothing is
							// saved.
							if(CashHow03.texture != Upgraded && CashHow02.texture == Upgraded 
							&& CashHow01.texture == Upgraded)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow03", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $25000";
								CashHow03.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashHow04.HitTest(touch.position))
					{
						// Tier 4 requires tiers 1 to 3. With all three owned and Cash 20000, the
						// refusal shows, since 20000 is below 25000.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(CashHow04.texture != UpgradedHiRes && CashHow03.texture == UpgradedHiRes
								&& CashHow02.texture == UpgradedHiRes
								&& CashHow01.texture == UpgradedHiRes)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow04", 15);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $35000";
								CashHow04.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// For example, Cash 30000 with tiers 1 to 3 showing Upgraded buys tier
							// 4, leaves 5000, saves CashHow04 and sets the label to $35000.
							if(CashHow04.texture != Upgraded && CashHow03.texture == Upgraded
							&& CashHow02.texture == Upgraded
							&& CashHow01.texture == Upgraded)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow04", 15);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Cost: $35000";
								CashHow04.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashHow05.HitTest(touch.position))
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// The outer else-if has no braces, so this width test and its else
							// make up the whole tier 5 branch.
							if(CashHow05.texture != UpgradedHiRes && CashHow04.texture == UpgradedHiRes 
								&& CashHow03.texture == UpgradedHiRes
							&& CashHow02.texture == UpgradedHiRes
							&& CashHow01.texture == UpgradedHiRes)
								if(Cash >= 35000)
							{
								// For example, Cash 40000 with tiers 1 to 4 owned buys tier 5 and
								// leaves 5000. After this no tier in the line passes its owned
								// test, so further taps do nothing.
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow05", 5);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								// "Full!" marks the line complete. Start shows the same text when
								// CashHow05 is saved, so it survives a reload.
								CostCoinsHow.text = "Full!";
								CashHow05.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// This is the Upgraded form of the tier 5 test. A full line has cost
							// 4000, 10000, 15000, 25000 and 35000, which is the 89000 total.
							if(CashHow05.texture != Upgraded && CashHow04.texture == Upgraded
								&& CashHow03.texture == Upgraded
								&& CashHow02.texture == Upgraded
								&& CashHow01.texture == Upgraded)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashHow05", 5);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsHow.text = "Full!";
								CashHow05.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					
					
					// Each upgrade line is its own if/else-if chain, separate from the one above.
					// A touch is tested against every line, not just the first one matched.
					if(CashVal01.HitTest(touch.position))
					{
						// CashVal repeats the CashHow structure tier for tier, with its own key
						// values. Only the key names, the stored numbers and the label it updates
						// differ.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, at width 700 with CashVal01 unowned and Cash 4000, the
							// >= test passes and Cash drops to 0.
							if(CashVal01.texture != UpgradedHiRes)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								// CashVal tiers store 10, 20, 30, 60 and 100 for tiers 1 to 5.
								PlayerPrefs.SetInt("CashVal01", 10);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								// After tier 1 the label reads $10000. A reload shows the same
								// price because Start finds only CashVal01 saved.
								CostCoinsVal.text = "Cost: $10000";
								CashVal01.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(CashVal01.texture != Upgraded)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal01", 10);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $10000";
								CashVal01.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashVal02.HitTest(touch.position))
					{
						// Tier 2 of CashVal has the same prerequisite rule: CashVal01 must show
						// this width's marker before any cash is checked.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(CashVal02.texture != UpgradedHiRes && CashVal01.texture == UpgradedHiRes)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal02", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $15000";
								CashVal02.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// For example, at width 320 with CashVal01 showing Upgraded and Cash
							// 9000, the refusal message shows and the label stays at $10000.
							if(CashVal02.texture != Upgraded && CashVal01.texture == Upgraded)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal02", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $15000";
								CashVal02.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashVal03.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// Tier 3 requires CashVal01 and CashVal02. For example, Cash 20000
							// leaves 5000 and saves the value 30 under CashVal03.
							if(CashVal03.texture != UpgradedHiRes && CashVal02.texture == UpgradedHiRes 
								&& CashVal01.texture == UpgradedHiRes)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal03", 30);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $25000";
								CashVal03.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(CashVal03.texture != Upgraded && CashVal02.texture == Upgraded 
							&& CashVal01.texture == Upgraded)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal03", 30);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $25000";
								CashVal03.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashVal04.HitTest(touch.position))
					{
						// For example, Cash 25000 with tiers 1 to 3 owned buys tier 4, leaving
						// exactly 0.
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(CashVal04.texture != UpgradedHiRes && CashVal03.texture == UpgradedHiRes
								&& CashVal02.texture == UpgradedHiRes
								&& CashVal01.texture == UpgradedHiRes)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal04", 60);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $35000";
								CashVal04.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(CashVal04.texture != Upgraded && CashVal03.texture == Upgraded
							&& CashVal02.texture == Upgraded
							&& CashVal01.texture == Upgraded)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal04", 60);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Cost: $35000";
								CashVal04.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(CashVal05.HitTest(touch.position))
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// Like CashHow05, this tier 5 branch has no braces and consists only
							// of the width test and its else. It saves 100 under CashVal05.
							if(CashVal05.texture != UpgradedHiRes && CashVal04.texture == UpgradedHiRes 
								&& CashVal03.texture == UpgradedHiRes
							&& CashVal02.texture == UpgradedHiRes
							&& CashVal01.texture == UpgradedHiRes)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal05", 100);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								
								CostCoinsVal.text = "Full!";
								CashVal05.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							// Buying all five CashVal tiers in order needs 89000 in total. At the
							// end the label reads "Full!", which matches what Start rebuilds from
							// CashVal05.
							if(CashVal05.texture != Upgraded && CashVal04.texture == Upgraded
								&& CashVal03.texture == Upgraded
								&& CashVal02.texture == Upgraded
								&& CashVal01.texture == Upgraded)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("CashVal05", 100);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostCoinsVal.text = "Full!";
								CashVal05.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					
					
					
					// InvisibleHow is its own independent chain, checked after the CashVal chain
					// for the same released touch.
					if(InvisibleHow01.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 5000 with tier 1 unowned pays 4000, saves a
							// balance of 1000, and saves the value 60 under InvisibleHow01.
							if(InvisibleHow01.texture != UpgradedHiRes)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								// InvisibleHow tiers store 60, 50, 40, 30 and 20 for tiers 1 to 5.
								PlayerPrefs.SetInt("InvisibleHow01", 60);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $10000";
								InvisibleHow01.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleHow01.texture != Upgraded)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow01", 60);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $10000";
								InvisibleHow01.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleHow02.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// Tier 2 here needs InvisibleHow01 to show UpgradedHiRes. If it does
							// not, the tap does nothing at all, with no sound and no message.
							if(InvisibleHow02.texture != UpgradedHiRes && InvisibleHow01.texture == UpgradedHiRes)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow02", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $15000";
								InvisibleHow02.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleHow02.texture != Upgraded && InvisibleHow01.texture == Upgraded)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow02", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $15000";
								InvisibleHow02.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleHow03.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 16000 with tiers 1 and 2 owned buys tier 3,
							// leaving 1000 and saving 40.
							if(InvisibleHow03.texture != UpgradedHiRes && InvisibleHow02.texture == UpgradedHiRes 
								&& InvisibleHow01.texture == UpgradedHiRes)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow03", 40);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $25000";
								InvisibleHow03.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleHow03.texture != Upgraded && InvisibleHow02.texture == Upgraded 
							&& InvisibleHow01.texture == Upgraded)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow03", 40);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $25000";
								InvisibleHow03.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleHow04.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, with tiers 1 to 3 owned, Cash 24999 falls 1 short of
							// 25000, so only the refusal message appears.
							if(InvisibleHow04.texture != UpgradedHiRes && InvisibleHow03.texture == UpgradedHiRes
								&& InvisibleHow02.texture == UpgradedHiRes
								&& InvisibleHow01.texture == UpgradedHiRes)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow04", 30);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $35000";
								InvisibleHow04.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleHow04.texture != Upgraded && InvisibleHow03.texture == Upgraded
							&& InvisibleHow02.texture == Upgraded
							&& InvisibleHow01.texture == Upgraded)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow04", 30);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Cost: $35000";
								InvisibleHow04.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleHow05.HitTest(touch.position))
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// The InvisibleHow tier 5 branch also has no braces. Buying it saves
							// 20 and sets the label to "Full!".
							if(InvisibleHow05.texture != UpgradedHiRes && InvisibleHow04.texture == UpgradedHiRes 
								&& InvisibleHow03.texture == UpgradedHiRes
							&& InvisibleHow02.texture == UpgradedHiRes
							&& InvisibleHow01.texture == UpgradedHiRes)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow05", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Full!";
								InvisibleHow05.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleHow05.texture != Upgraded && InvisibleHow04.texture == Upgraded
								&& InvisibleHow03.texture == Upgraded
								&& InvisibleHow02.texture == Upgraded
								&& InvisibleHow01.texture == Upgraded)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleHow05", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleHow.text = "Full!";
								InvisibleHow05.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					
					// InvisibleDur starts its own chain here. Its key values rise from 5 to 50,
					// while the prices follow the same five-step list.
					if(InvisibleDur01.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(InvisibleDur01.texture != UpgradedHiRes)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								// InvisibleDur tiers store 5, 20, 25, 35 and 50 for tiers 1 to 5.
								PlayerPrefs.SetInt("InvisibleDur01", 5);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $10000";
								InvisibleDur01.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleDur01.texture != Upgraded)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur01", 5);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $10000";
								InvisibleDur01.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleDur02.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 10000 with InvisibleDur01 owned buys tier 2,
							// leaving 0 and saving 20 under InvisibleDur02.
							if(InvisibleDur02.texture != UpgradedHiRes && InvisibleDur01.texture == UpgradedHiRes)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur02", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $15000";
								InvisibleDur02.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleDur02.texture != Upgraded && InvisibleDur01.texture == Upgraded)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur02", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $15000";
								InvisibleDur02.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleDur03.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// Tier 3 requires tiers 1 and 2 owned. For example, Cash 18000 leaves
							// 3000 and saves 25.
							if(InvisibleDur03.texture != UpgradedHiRes && InvisibleDur02.texture == UpgradedHiRes 
								&& InvisibleDur01.texture == UpgradedHiRes)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur03", 25);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $25000";
								InvisibleDur03.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleDur03.texture != Upgraded && InvisibleDur02.texture == Upgraded 
							&& InvisibleDur01.texture == Upgraded)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur03", 25);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $25000";
								InvisibleDur03.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleDur04.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 26000 with tiers 1 to 3 owned leaves 1000 and
							// moves the label to $35000.
							if(InvisibleDur04.texture != UpgradedHiRes && InvisibleDur03.texture == UpgradedHiRes
								&& InvisibleDur02.texture == UpgradedHiRes
								&& InvisibleDur01.texture == UpgradedHiRes)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur04", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $35000";
								InvisibleDur04.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleDur04.texture != Upgraded && InvisibleDur03.texture == Upgraded
							&& InvisibleDur02.texture == Upgraded
							&& InvisibleDur01.texture == Upgraded)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur04", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Cost: $35000";
								InvisibleDur04.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(InvisibleDur05.HitTest(touch.position))
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// The InvisibleDur tier 5 branch has no braces. Buying it saves 50
							// under InvisibleDur05 and sets the label to "Full!".
							if(InvisibleDur05.texture != UpgradedHiRes && InvisibleDur04.texture == UpgradedHiRes 
								&& InvisibleDur03.texture == UpgradedHiRes
							&& InvisibleDur02.texture == UpgradedHiRes
							&& InvisibleDur01.texture == UpgradedHiRes)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur05", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Full!";
								InvisibleDur05.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(InvisibleDur05.texture != Upgraded && InvisibleDur04.texture == Upgraded
								&& InvisibleDur03.texture == Upgraded
								&& InvisibleDur02.texture == Upgraded
								&& InvisibleDur01.texture == Upgraded)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("InvisibleDur05", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostInvisibleDur.text = "Full!";
								InvisibleDur05.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					
					
					// YieldDur starts its own chain. It works the same way as the other lines,
					// with key values 15 to 60.
					if(YieldDur01.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(YieldDur01.texture != UpgradedHiRes)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								// YieldDur is handled before YieldHow here, the reverse of their
								// order in Start and in the description branch. YieldDur tiers
								// store 15, 25, 35, 50 and 60 for tiers 1 to 5.
								PlayerPrefs.SetInt("YieldDur01", 15);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $10000";
								YieldDur01.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldDur01.texture != Upgraded)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur01", 15);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $10000";
								YieldDur01.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldDur02.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, at width 600 with YieldDur01 showing UpgradedHiRes and
							// Cash 11000, tier 2 is bought and 1000 is left.
							if(YieldDur02.texture != UpgradedHiRes && YieldDur01.texture == UpgradedHiRes)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur02", 25);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $15000";
								YieldDur02.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldDur02.texture != Upgraded && YieldDur01.texture == Upgraded)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur02", 25);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $15000";
								YieldDur02.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldDur03.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// Tier 3 requires tiers 1 and 2 owned. For example, Cash 15500 leaves
							// 500 and saves 35 under YieldDur03.
							if(YieldDur03.texture != UpgradedHiRes && YieldDur02.texture == UpgradedHiRes 
								&& YieldDur01.texture == UpgradedHiRes)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur03", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $25000";
								YieldDur03.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldDur03.texture != Upgraded && YieldDur02.texture == Upgraded 
							&& YieldDur01.texture == Upgraded)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur03", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $25000";
								YieldDur03.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldDur04.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 50000 with tiers 1 to 3 owned leaves 25000 and
							// saves 50 under YieldDur04.
							if(YieldDur04.texture != UpgradedHiRes && YieldDur03.texture == UpgradedHiRes
								&& YieldDur02.texture == UpgradedHiRes
								&& YieldDur01.texture == UpgradedHiRes)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur04", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $35000";
								YieldDur04.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldDur04.texture != Upgraded && YieldDur03.texture == Upgraded
							&& YieldDur02.texture == Upgraded
							&& YieldDur01.texture == Upgraded)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur04", 50);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Cost: $35000";
								YieldDur04.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldDur05.HitTest(touch.position))
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// The YieldDur tier 5 branch has no braces. Buying it saves 60 and
							// sets the label to "Full!".
							if(YieldDur05.texture != UpgradedHiRes && YieldDur04.texture == UpgradedHiRes 
								&& YieldDur03.texture == UpgradedHiRes
							&& YieldDur02.texture == UpgradedHiRes
							&& YieldDur01.texture == UpgradedHiRes)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur05", 60);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Full!";
								YieldDur05.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldDur05.texture != Upgraded && YieldDur04.texture == Upgraded
								&& YieldDur03.texture == Upgraded
								&& YieldDur02.texture == Upgraded
								&& YieldDur01.texture == Upgraded)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldDur05", 60);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldDur.text = "Full!";
								YieldDur05.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					
					
					// YieldHow is the sixth and last chain run for each released touch, so its
					// purchase is the last one a touch can make in a frame.
					if(YieldHow01.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							if(YieldHow01.texture != UpgradedHiRes)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								// YieldHow tiers store 35, 30, 20, 10 and 5 for tiers 1 to 5.
								PlayerPrefs.SetInt("YieldHow01", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $10000";
								YieldHow01.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldHow01.texture != Upgraded)
								if(Cash >= 4000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 4000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow01", 35);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $10000";
								YieldHow01.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldHow02.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 10500 with YieldHow01 owned buys tier 2, leaving
							// 500 and saving 30 under YieldHow02.
							if(YieldHow02.texture != UpgradedHiRes && YieldHow01.texture == UpgradedHiRes)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow02", 30);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $15000";
								YieldHow02.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldHow02.texture != Upgraded && YieldHow01.texture == Upgraded)
								if(Cash >= 10000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 10000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow02", 30);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $15000";
								YieldHow02.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldHow03.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// Tier 3 requires YieldHow01 and YieldHow02. For example, Cash 15000
							// exactly leaves 0 and saves 20.
							if(YieldHow03.texture != UpgradedHiRes && YieldHow02.texture == UpgradedHiRes 
								&& YieldHow01.texture == UpgradedHiRes)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow03", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $25000";
								YieldHow03.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldHow03.texture != Upgraded && YieldHow02.texture == Upgraded 
							&& YieldHow01.texture == Upgraded)
								if(Cash >= 15000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 15000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow03", 20);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $25000";
								YieldHow03.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldHow04.HitTest(touch.position))
					{
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// For example, Cash 30000 with tiers 1 to 3 owned leaves 5000, saves
							// 10 and moves the label to $35000.
							if(YieldHow04.texture != UpgradedHiRes && YieldHow03.texture == UpgradedHiRes
								&& YieldHow02.texture == UpgradedHiRes && YieldHow01.texture == UpgradedHiRes)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow04", 10);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $35000";
								YieldHow04.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldHow04.texture != Upgraded && YieldHow03.texture == Upgraded
							&& YieldHow02.texture == Upgraded
							&& YieldHow01.texture == Upgraded)
								if(Cash >= 25000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 25000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow04", 10);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Cost: $35000";
								YieldHow04.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
					}
					else if(YieldHow05.HitTest(touch.position))
						if(Screen.width > 500 && Screen.width < 1000)
						{
							// The YieldHow tier 5 branch has no braces. Buying it saves 5. Across
							// all six lines, a full store costs 6 times 89000, which is 534000.
							if(YieldHow05.texture != UpgradedHiRes && YieldHow04.texture == UpgradedHiRes 
								&& YieldHow03.texture == UpgradedHiRes
								&& YieldHow02.texture == UpgradedHiRes && YieldHow01.texture == UpgradedHiRes)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow05", 5);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Full!";
								YieldHow05.texture = UpgradedHiRes;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
						else
						{
							if(YieldHow05.texture != Upgraded && YieldHow04.texture == Upgraded
								&& YieldHow03.texture == Upgraded
								&& YieldHow02.texture == Upgraded && YieldHow01.texture == Upgraded)
								if(Cash >= 35000)
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								Cash -= 35000;
								PlayerPrefs.SetInt("MyCash", Cash);
								PlayerPrefs.SetInt("YieldHow05", 5);
								message.text = "Upgrade is done!";	
								timer = Time.time + 5;
								message.enabled = true;
								CostYieldHow.text = "Full!";
								YieldHow05.texture = Upgraded;
								mycash.text = "My Cash: $" + Cash;
							}
							else
							{
								GetComponent<AudioSource>().PlayOneShot(click);
								message.text = "You don't have enough Cash!";	
								timer = Time.time + 5;
								message.enabled = true;
							}
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the menu button, waits half a second, then loads the "Menu" scene. LoadLevel destroys
	/// this scene's objects, including the AudioSource. The wait lets the click started on the same
	/// touch play before that happens.
	/// </summary>
	public IEnumerator loadmenu()
	{
		// Disabling menu first makes the enabled check in Update reject any further menu tap while
		// the coroutine waits.
		menu.enabled = false;
		// WaitForSeconds counts scaled game time. The coroutine runs on this MonoBehaviour, so it
		// stops if this object is destroyed or its GameObject is deactivated before the wait ends.
		yield return new WaitForSeconds (0.5F);
		// LoadLevel loads by scene name, so a scene named "Menu" must be in the build for this
		// call to succeed.
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Same sequence for the "Cash" scene. It hides menu and getcash, so during the wait neither
	/// tap does anything.
	/// </summary>
	public IEnumerator loadcash()
	{
		// Menu is disabled along with getcash, so neither button can start a second load while
		// this one is pending.
		menu.enabled = false;
		// This is the only place getcash is disabled. Update tests this flag before starting
		// loadcash.
		getcash.enabled = false;
		// The half-second delay lets the click started on the same touch play before the scene
		// change destroys the AudioSource.
		yield return new WaitForSeconds (0.5F);
		// Like "Menu", the scene named "Cash" must be in the build for LoadLevel to load it.
		Application.LoadLevel("Cash");
	}
}
