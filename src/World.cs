/*
 * Runs the town map of a life-simulation game: it loads the player's needs, money, home tier and
 * study counts from PlayerPrefs, lets the player drag the camera and tap buildings, and turns taps
 * into menus for the school, restaurant and real-estate office, or into scene loads for the gym
 * and work. Button listeners wired in Start change the shared fields directly. Update clamps
 * needs, advances an in-game clock, charges daily and weekly money, writes the state back to
 * PlayerPrefs and refreshes the labels. Scene changes use a frame-counted fade: a caller sets
 * leaving and leaveto, and Update loads that scene once fadeFrames passes 100.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;

/// <summary>
/// Needs an Animator with a Blacking bool on the same GameObject and a main camera, and every
/// public UI reference must be assigned, since Start subscribes to them without null checks.
/// </summary>
public class World : MonoBehaviour
{
	private Animator animator;
	private RaycastHit hitter;
	/// <summary>
	/// Frames the left button has been held since a press on the open map; 0 means no press is in
	/// progress, and only short holds count as taps while longer ones just drag the camera.
	/// </summary>
	public int taptime=0;
	public Image Sadd,Thirstyy,Hungryy,Sickk;
	public Button HomeButton,ExitMenuButton,ExitSchoolButton,ShopButton;
	public Canvas RECanvas,RElowCanvas,REmidCanvas,REvilCanvas,RENOCanvas,REBuyCanvas;
	public Button BuyRE,RELow,REMid,REVil,REExt,MathButton,PhysicsButton,ChemstryButton,BiologyButton,ArtButton,LawButton,GeographyButton,GeologyButton,MechanicsButton,HistoryButton,
	ProgrammingButton,NetworksButton,EconomicsButton,DriveButton,WorldButton;
	public Button ChipsButton,WaterButton,SaladButton,CheeseCkButton,LazagneButton,ChocoltCkButton,JuicedButton,IceCreamButton,SausageButton,EscalopeButton,PastaButton,ChickenButton,FajitaButton,PiccataButton;
	public Text textMoney,Clock;
	public Image ImageFade;
	public Button EatButton;
	public Button ShowAboutButton;
	public Canvas SchoolCanvas,CanvasHelp,FoodCanvas,WeAreClosedCanvas,NoMoneyCanvas,CanvasNoClasses,CanvasNoGym;
	public Text FoodTitle,FoodDesc,InOutAbout,IsOverUI;
	/// <summary>
	/// Camera and mouse positions captured at press time; the drag offset is always measured from
	/// these, not from the previous frame.
	/// </summary>
	private Vector3 cameraCurrent,cameraMove,mouseMove;
	/// <summary>
	/// Needs on a 0 to 100 scale; Update clamps them each frame and sends the player to scene 8
	/// once all four reach 100.
	/// </summary>
	private float Sick,Hungry,Thirsty,Sad;
	/// <summary>
	/// tap stays true for at most one frame, from a qualifying release to the end of that Update;
	/// leaving decides whether a finished fade loads leaveto or just clears.
	/// </summary>
	private bool tap=false,leaving=false;
	/// <summary>
	/// fadeFrames counts frames since a fade began; leaveto is a scene build index, and GoHome uses
	/// home itself as that index.
	/// </summary>
	private int fadeFrames=0,leaveto;
	/// <summary>
	/// seconds counts frames toward the next quarter tick, and four quarter ticks make one in-game
	/// minute. home 1 earns 10 a day with no rent, 2 and 3 owe rent every 7 days, 4 owes none.
	/// foodkind is the dish picked in the restaurant, 0 when none.
	/// </summary>
	private int hours,minutes,seconds,days,quarterTicks,home,foodkind=0;
	/// <summary>
	/// Quarter ticks since a notice was last shown; notices are hidden once it exceeds 6, so each
	/// handler that shows one resets it to 0 to give the notice its full time.
	/// </summary>
	public int WeAreClosed=0;
	public Text QualTitle,QualDesc,ClassesTaken;
	/// <summary>
	/// Due is the weekly rent and DaysDue the days since it was last paid or since a purchase; all
	/// of these load in Start and are saved every quarter tick.
	/// </summary>
	private int Due,DaysDue,Money,Knowledge,Math,VehicleDrive,Physicss,Chemstry,Biology,Strength,Art,Law,Geography,Geology,Mechanics,History,Programming,Networks,Economics,ClassesToday,Experience,Spent,DaysWorked;
	// Use this for initialization
	void Start ()
	{
		ShopButton.onClick.AddListener (delegate {
			// Stores the current scene index under "loadedlevel" before opening scene 9.
			PlayerPrefs.SetInt("loadedlevel",Application.loadedLevel);
			Application.LoadLevel(9); 
		});	
		animator = GetComponent<Animator>();
		HomeButton.onClick.AddListener(GoHome);
		BuyRE.onClick.AddListener(ExecBuyRE);
		RELow.onClick.AddListener(ExecRELow);
		REMid.onClick.AddListener(ExecREMid);
		REVil.onClick.AddListener(ExecREVil);
		REExt.onClick.AddListener(ExecREExt);

		MathButton.onClick.AddListener(getMath);
		DriveButton.onClick.AddListener(getDrive);
		PhysicsButton.onClick.AddListener(getPhysics);
		ChemstryButton.onClick.AddListener(getChemstry);
		BiologyButton.onClick.AddListener(getBiology);
		ArtButton.onClick.AddListener(getArt);
		LawButton.onClick.AddListener(getLaw);
		GeographyButton.onClick.AddListener(getGeography);
		GeologyButton.onClick.AddListener(getGeology);
		MechanicsButton.onClick.AddListener(getMechanics);
		HistoryButton.onClick.AddListener(getHistory);
		ProgrammingButton.onClick.AddListener(getProgramming);
		NetworksButton.onClick.AddListener(getNetworks);
		EconomicsButton.onClick.AddListener(getEconomics);

		ChipsButton.onClick.AddListener(ViewChips);
		WaterButton.onClick.AddListener(ViewWater);
		SaladButton.onClick.AddListener(ViewSalad);
		CheeseCkButton.onClick.AddListener(ViewChsCk);
		LazagneButton.onClick.AddListener(ViewLzgn);
		ChocoltCkButton.onClick.AddListener(ViewChkltCk);
		JuicedButton.onClick.AddListener(ViewJc);
		IceCreamButton.onClick.AddListener(ViewIcCrm);
		SausageButton.onClick.AddListener(ViewSsg);
		EscalopeButton.onClick.AddListener(ViewEsclp);
		PastaButton.onClick.AddListener(ViewPasta);
		ChickenButton.onClick.AddListener(ViewChkn);
		FajitaButton.onClick.AddListener(ViewFjta);
		PiccataButton.onClick.AddListener(ViewPct);
		

		EatButton.onClick.AddListener(Eat);

		ShowAboutButton.onClick.AddListener(delegate {
			// Flips the text between "True" and "False"; Update parses it with Convert.ToBoolean,
			// which throws FormatException on any other text, so the label must start as one of
			// those words.
			InOutAbout.text=Convert.ToBoolean(InOutAbout.text).Equals(false).ToString();
		});

		WorldButton.onClick.AddListener(SeeWorld);
		ExitSchoolButton.onClick.AddListener(ExitSchool);
		ExitMenuButton.onClick.AddListener(ExitMenu);

		// PlayerPrefs returns 0 for keys never saved, so a first run starts with zero money,
		// needs, clock and home.
		taptime = 0;
		hours = PlayerPrefs.GetInt("Hours");
		minutes = PlayerPrefs.GetInt("Minutes");
		days = PlayerPrefs.GetInt("Days");
		home = PlayerPrefs.GetInt("Home");
		Sick = PlayerPrefs.GetFloat("Sick");
		Sad = PlayerPrefs.GetFloat("Sad");
		Thirsty = PlayerPrefs.GetFloat("Thirsty");
		Hungry = PlayerPrefs.GetFloat("Hungry");
		Money = PlayerPrefs.GetInt("Money");
		Due = PlayerPrefs.GetInt("Due");
		DaysDue = PlayerPrefs.GetInt("DaysDue");
		Knowledge = PlayerPrefs.GetInt("Knowledge");
		VehicleDrive = PlayerPrefs.GetInt("VehicleDrive");
		Math = PlayerPrefs.GetInt("Math");
		Physicss = PlayerPrefs.GetInt("Physics");
		Chemstry = PlayerPrefs.GetInt("Chemstry");
		Biology = PlayerPrefs.GetInt("Biology");
		Art = PlayerPrefs.GetInt("Art");
		Law = PlayerPrefs.GetInt("Law");
		Geography = PlayerPrefs.GetInt("Geography");
		Geology = PlayerPrefs.GetInt("Geology");
		Mechanics = PlayerPrefs.GetInt("Mechanics");
		History = PlayerPrefs.GetInt("History");
		Programming = PlayerPrefs.GetInt("Programming");
		Networks = PlayerPrefs.GetInt("Networks");
		Economics = PlayerPrefs.GetInt("Economics");
		ClassesToday = PlayerPrefs.GetInt("ClassesToday");
		Experience = PlayerPrefs.GetInt("Experience");
		Spent = PlayerPrefs.GetInt("Spent");
		DaysWorked = PlayerPrefs.GetInt("DaysWorked");
	}

	/// <summary>
	/// Closes the whole real-estate menu along with all its tier panels.
	/// </summary>
	void ExecREExt()
	{
		RElowCanvas.enabled=false;
		REmidCanvas.enabled=false;
		REvilCanvas.enabled=false;
		RECanvas.enabled = false;
		REBuyCanvas.enabled = false;
	}

	void ExecREVil()
	{
		RElowCanvas.enabled=false;
		REmidCanvas.enabled=false;
		REvilCanvas.enabled=true;
		if(home!=4)
			REBuyCanvas.enabled = true;
		else
			REBuyCanvas.enabled = false;
	}

	void ExecREMid()
	{
		RElowCanvas.enabled=false;
		REmidCanvas.enabled=true;
		REvilCanvas.enabled=false;
		if(home!=3)
			REBuyCanvas.enabled = true;
		else
			REBuyCanvas.enabled = false;
	}

	/// <summary>
	/// Each of these three handlers shows one tier panel and hides the other two; the buy button is
	/// hidden only when home already equals that panel's value (2 low, 3 mid, 4 REvil), so a
	/// different tier can still be bought.
	/// </summary>
	void ExecRELow()
	{
		RElowCanvas.enabled=true;
		REmidCanvas.enabled=false;
		REvilCanvas.enabled=false;
		if(home!=2)
			REBuyCanvas.enabled = true;
		else
			REBuyCanvas.enabled = false;
	}

	/// <summary>
	/// Picks the tier from whichever panel is enabled, tested low, mid, then REvil. A purchase
	/// deducts the price, sets home and Due, and resets DaysDue so the first rent falls 7 days
	/// later. Example: Money 700 on the mid panel leaves 100, home 3, Due 150. Any shortfall shows
	/// RENOCanvas and restarts the notice timer.
	/// </summary>
	void ExecBuyRE()
	{
		if (RElowCanvas.enabled && Money >= 100) {
			Money -= 100;
			home = 2;
			REBuyCanvas.enabled =false;
			Due=25;
			DaysDue=0;
		} else if (REmidCanvas.enabled && Money >= 600) {
			Money -= 600;
			home = 3;
			REBuyCanvas.enabled = false;
			Due=150;
			DaysDue=0;
		} else if (REvilCanvas.enabled && Money >= 250000) {
			Money -= 250000;
			home = 4;
			REBuyCanvas.enabled = false;
			Due=0;
			DaysDue=0;
		} else {
			RENOCanvas.enabled=true;
			WeAreClosed=0;
		}
	}

	/// <summary>
	/// Each View method only records the dish in foodkind and fills the menu texts; nothing is
	/// charged until Eat runs.
	/// </summary>
	void ViewPct()
	{
		foodkind = 14;
		FoodTitle.text = "Piccata";
		FoodDesc.text = "Steak served with Delicious Mushroom Sause  \n Pros : \n \t -15 Hunger\n \t -10 Sadness \n Cons : \n \t +15 Thirst\n \t +10 Sickness \n Cost : 15$  ";
	}

	void ViewFjta()
	{
		foodkind = 13;
		FoodTitle.text = "Fajita";
		FoodDesc.text = "Enjoy Grilled Chicken and Beef with special sause  \n Pros : \n \t -20 Hunger\n \t -10 Sadness \n Cons : \n \t +15 Thirst \n Cost : 20$  ";
	}

	void ViewChkn()
	{
		foodkind = 12;
		FoodTitle.text = "Chicken";
		FoodDesc.text = "Half a Chicken with rice and salad  \n Pros : \n \t -15 Hunger\n Cons : \n \t +15 Thirst \n Cost : 10$  ";
	}

	void ViewPasta()
	{
		foodkind = 11;
		FoodTitle.text = "Pasta";
		FoodDesc.text = "Macaroni with Marinara Sause \n Pros : \n \t -10 Hunger\n \t -10 Sadness \n Cons : \n \t +15 Thirst\n \t +15 Sickness \n Cost : 10$  ";
	}

	void ViewEsclp()
	{
		foodkind = 10;
		FoodTitle.text = "Escalope";
		FoodDesc.text = "Fried Steak with Chips  \n Pros : \n \t -15 Hunger\n \t -10 Sadness \n Cons : \n \t +15 Thirst\n \t +10 Sickness \n Cost : 15$  ";
	}

	void ViewSsg()
	{
		foodkind = 9;
		FoodTitle.text = "Sausages";
		FoodDesc.text = "Mix of Boiled and Fried Sausages  \n Pros : \n \t -15 Hunger\n \t -10 Sadness \n Cons : \n \t +20 Thirst\n \t +10 Sickness \n Cost : 12$  ";
	}

	void ViewIcCrm()
	{
		foodkind = 8;
		FoodTitle.text = "Ice Cream";
		FoodDesc.text = "Big Boul of Ice Cream Vanilla , Strawberry and Chocolate  \n Pros : \n \t -30 Sadness \n Cons : \n \t +20 Sickness \n Cost : 8$  ";
	}

	void ViewJc()
	{
		foodkind = 7;
		FoodTitle.text = "Juice";
		FoodDesc.text = "Lemon or Orange Juice  \n Pros : \n \t -30 Thirst\n \t -10 Sadness \n Cost : 8$  ";
	}

	void ViewChkltCk()
	{
		foodkind = 6;
		FoodTitle.text = "Chocolate Cake";
		FoodDesc.text = "Chocolate Cake with Ice Cream  \n Pros : \n \t -10 Sadness \n Cons : \n \t +15 Thirst\n \t +10 Sickness \n Cost : 8$  ";
	}

	void ViewLzgn()
	{
		foodkind = 5;
		FoodTitle.text = "Lazagne";
		FoodDesc.text = "Full of meat and Cheese \n Pros : \n \t -10 Hunger \n Cons : \n \t +15 Thirst \n Cost : 8$  ";
	}

	void ViewChsCk()
	{
		foodkind = 4;
		FoodTitle.text = "Cheese Cake";
		FoodDesc.text = "Cheese Cake with Caramel , Raspberry or Chocolate Sause  \n Pros : \n \t -10 Sadness \n Cons : \n \t +15 Thirst\n \t +10 Sickness \n Cost : 8$  ";
	}

	void ViewChips()
	{
		foodkind = 1;
		FoodTitle.text = "Chips";
		FoodDesc.text = "Chips are the most popular side dish , good for your mind \n Pros : \n \t -5 Hunger\n \t +1 knowledge \n Cons : \n \t +5 Thirst \n Cost : 5$  ";
	}

	void ViewWater()
	{
		foodkind = 2;
		FoodTitle.text = "Water";
		FoodDesc.text = "Water is the Essence of Life! \n Pros : \n \t -5 Thirst \n Cost : 2$  ";
	}

	void ViewSalad()
	{
		foodkind = 3;
		FoodTitle.text = "Salad";
		FoodDesc.text = "Salad is full of vitamins and nutrition ...... and boredom \n Pros : \n \t -5 Hunger\n \t -5 Sickness \n Cons : \n \t +5 Sadness \n Cost : 5$  ";
	}

	/// <summary>
	/// Applies the effects of the chosen dish when money covers its price, else shows
	/// NoMoneyCanvas. foodkind 0, set by ExitMenu, matches no branch, so Eat does nothing. Needs
	/// may pass 0 or 100 here; Update clamps them on the next frame, so Hungry 3 after Chips
	/// becomes -2 and then 0.
	/// </summary>
	void Eat()
	{
		if (foodkind == 1)
		{
			if (Money >= 5)
			{
				Hungry -= 5;
				Knowledge += 1;
				Thirsty += 5;
				Money -= 5;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 2)
		{
			if (Money >= 2)
			{
				Thirsty -= 5;
				Money -= 2;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 3)
		{
			if (Money >= 5)
			{
				Sad += 5;
				Hungry -= 5;
				Sick -= 5;
				Money -= 5;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		// Cheese cake (4) and chocolate cake (6) share one price and effect.
		if (foodkind == 4 || foodkind == 6)
		{
			if (Money >= 8)
			{
				Sad -= 10;
				Thirsty += 15;
				Sick += 10;
				Money -= 8;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 5)
		{
			if (Money >= 8)
			{
				Thirsty += 15;
				Hungry -= 10;
				Money -= 8;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 7)
		{
			if (Money >= 8)
			{
				Sad -= 10;
				Thirsty -= 30;
				Money -= 8;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 8)
		{
			if (Money >= 8)
			{
				Sad -= 30;
				Sick += 20;
				Money -= 8;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 9)
		{
			if (Money >= 12)
			{
				Hungry -= 15;
				Sad -= 10;
				Thirsty += 20;
				Sick += 10;
				Money -= 12;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 10)
		{
			if (Money >= 15)
			{
				Hungry -= 15;
				Sad -= 10;
				Thirsty += 15;
				Sick += 10;
				Money -= 15;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 11)
		{
			if (Money >= 10)
			{
				Hungry -= 10;
				Sad -= 10;
				Thirsty += 15;
				Sick += 15;
				Money -= 10;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 12)
		{
			if (Money >= 10)
			{
				Hungry -= 15;
				Thirsty += 15;
				Money -= 10;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 13)
		{
			if (Money >= 20)
			{
				Hungry -= 20;
				Sad -= 10;
				Thirsty += 15;
				Money -= 20;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}
		if (foodkind == 14)
		{
			if (Money >= 15)
			{
				Hungry -= 15;
				Sad -= 10;
				Thirsty += 15;
				Sick += 10;
				Money -= 15;
			}
			else {
				NoMoneyCanvas.enabled = true;
				WeAreClosed = 0;
			}
		}

	}

	/// <summary>
	/// Same limits and cost as the subject classes, but raises only VehicleDrive, not Knowledge.
	/// </summary>
	void getDrive()
	{
		if (ClassesToday < 3 && Money >= 5) {
			VehicleDrive++;
			Money -= 5;
			hours += 1;
			ClassesToday++;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}

	/// <summary>
	/// Each subject class needs fewer than 3 classes today and at least 5 money; it charges 5, adds
	/// 1 to Knowledge and to the subject, and moves the clock one hour forward directly.
	/// ClassesToday returns to 0 at the day rollover in Update. The hour is added without wrapping,
	/// so hours can read 24 or more until the next minute tick wraps it.
	/// </summary>
	void getMath()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Math += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getPhysics()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Physicss += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getChemstry()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Chemstry += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getBiology()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Biology += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getArt()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Art += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getLaw()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Law += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getGeography()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Geography += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getGeology()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Geology += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getMechanics()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Mechanics += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getHistory()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			History += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getProgramming()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Programming += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getNetworks()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Networks += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}
	void getEconomics()
	{
		if (ClassesToday < 3 && Money >= 5) {
			Knowledge += 1;
			ClassesToday++;
			Money -= 5;
			hours += 1;
			Economics += 1;
		} else {
			CanvasNoClasses.enabled=true;
			WeAreClosed=0;
		}
	}

	/// <summary>
	/// Clears the selected dish as well as the texts, so Eat does nothing after reopening until a
	/// dish is picked again.
	/// </summary>
	void ExitMenu()
	{
		FoodCanvas.enabled = false;
		FoodTitle.text=string.Empty;
		foodkind=0;
		FoodDesc.text=string.Empty;

	}

	void ExitSchool()
	{
		SchoolCanvas.enabled = false;

	}

	/// <summary>
	/// Starts the fade and marks the home value as the scene to load once fadeFrames passes 100.
	/// </summary>
	void GoHome()
	{
		animator.SetBool ("Blacking", true);
		fadeFrames=0;
		leaving=true;
		leaveto=home;
	}

	/// <summary>
	/// Starts the fade without setting leaving, so Update clears it after 100 frames instead of
	/// loading a scene.
	/// </summary>
	void SeeWorld()
	{
		animator.SetBool ("Blacking", true);
		fadeFrames=0;

	}
	// Update is called once per frame
	void Update()
	{
		// Clamping runs before the needs are used this frame, trimming overshoots left by Eat or
		// the clock.
		Sad=Mathf.Max(Sad,0);
		Sad=Mathf.Min(Sad,100);

		Hungry=Mathf.Max(Hungry,0);
		Hungry=Mathf.Min(Hungry,100);

		Thirsty=Mathf.Max(Thirsty,0);
		Thirsty=Mathf.Min(Thirsty,100);

		Sick=Mathf.Max(Sick,0);
		Sick=Mathf.Min(Sick,100);
		// Convert.ToInt32 rounds halves to even: a stored 35 gives 4, a stored 25 gives 2.
		Strength=Convert.ToInt32(PlayerPrefs.GetFloat("Strength")/10);

		// Built from the current mouse position, so on a release frame the ray points where the
		// button came up.
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		// fadeFrames counts frames since the last fade began. Past 100 frames it either clears the fade
		// or, when leaving is set, loads scene leaveto.
		fadeFrames++;
		if (leaving==false && fadeFrames > 100) 
		{
			animator.SetBool ("Blacking", false);
			fadeFrames=0;
		}
		if (leaving==true && fadeFrames > 100) 
		{
			Application.LoadLevel(leaveto);
		}
		// A press only starts when no menu, fade image or help canvas is open; taptime becomes 1
		// here and 2 in the next block on the same frame.
		if ((Input.GetMouseButtonDown (0))&&!SchoolCanvas.enabled&&!FoodCanvas.enabled&&!RECanvas.enabled&&!ImageFade.enabled&&!CanvasHelp.enabled)
		{
			taptime++;
			cameraCurrent=Camera.main.transform.position;
			mouseMove=Input.mousePosition;
		}
		if (taptime>0)
		{
			taptime++;
			// The camera moves opposite to the mouse at 28 pixels per world unit: dragging 56
			// pixels right moves it 2 units left, then the result is clamped to x 0..8 and y
			// -1..0.
			Camera.main.transform.position= cameraCurrent-((Input.mousePosition-mouseMove)/(28));
			Vector3 npos=Camera.main.transform.position;
			npos.x=Mathf.Max(npos.x,0);
			npos.x=Mathf.Min(npos.x,8);
			npos.y=Mathf.Max(npos.y,-1);
			npos.y=Mathf.Min(npos.y,0);
			Camera.main.transform.position=npos;
		}
		// A release counts as a tap when taptime is 2 to 14, that is, within 12 frames after the
		// press frame.
		if (Input.GetMouseButtonUp (0) && !FoodCanvas.enabled && !SchoolCanvas.enabled) {
			if (taptime>1&&taptime<15)
			{
				tap=true;
			}
			taptime=0;
		}
		// Building taps are ignored while IsOverUI or InOutAbout holds "True"; both texts must
		// parse as booleans.
		if (Physics.Raycast(ray, out hitter, 1000) && Convert.ToBoolean(IsOverUI.text).Equals(false) && Convert.ToBoolean(InOutAbout.text).Equals(false)) {
			// School opens from hour 8 to hour 20 inclusive; any other hour shows the closed
			// notice.
			if (hitter.collider.name == "School" && tap == true && hours >= 8 && hours <= 20)
			{

				SchoolCanvas.enabled = true;
			}
			else if (hitter.collider.name == "School" && tap == true)
			{
				WeAreClosed=0;
				WeAreClosedCanvas.enabled = true;
			}

			if (hitter.collider.name == "Restaurant" && tap ==true )
			{
				FoodCanvas.enabled = true;
			}
			if (hitter.collider.name == "REstate" && tap == true )
			{
				// Opening the office always starts on the low tier panel.
				RECanvas.enabled = true;
				RElowCanvas.enabled=true;
				REmidCanvas.enabled=false;
				REvilCanvas.enabled=false;
				if(home!=2)
					REBuyCanvas.enabled = true;
				else
					REBuyCanvas.enabled = false;
			}
			if (hitter.collider.name == "Gym" && tap == true) {
				// The gym needs 5 money and a home above 1. Starting fadeFrames at 75 loads scene
				// 6 after 26 more frames instead of 100.
				if(Money>=5&&home>1)
				{
					fadeFrames=75;
					leaving=true;
					leaveto=6;
					Money-=5;
				}
				else
				{
					CanvasNoGym.enabled=true;
					WeAreClosed=0;
				}
			
			}
			// Work has no conditions and loads scene 7 after the same shortened wait.
			if (hitter.collider.name == "Work" && tap == true) {
				fadeFrames=75;
				leaving=true;
				leaveto=7;

			}
		}
		// The tick fires when the frame count times the latest frame time reaches 0.25. At a
		// steady 60 frames per second that is 15 frames, so an in-game minute passes in about one
		// real second.
		seconds += 1;
		if (seconds * Time.deltaTime >= 0.25)
		{
			quarterTicks++;
			if (quarterTicks>=4)
			{
				quarterTicks=0;
				minutes++;
				// Per minute Sick rises 0.1 and the other needs about 1/60, so Sad, Thirsty and
				// Hungry climb about 1 point per in-game hour and Sick 6.
				Sick+=0.1f;
				Sad+=0.016666f;
				Thirsty+=0.016666f;
				Hungry+=0.016666f;

				if (minutes >= 60) 
				{ 
					minutes = 0; 
					hours += 1;
				}
				// Subtracting 24 rather than zeroing keeps hours pushed past midnight by classes:
				// 25 becomes 1.
				if (hours >= 24) 
				{ 
					hours -= 24; 
					days += 1;
					ClassesToday = 0;
					// home 1 earns 10 a day and never pays rent; home 4 pays none either.
					if(home==1)
					{
						Money += 10;
					}
					DaysDue += 1;
					// Rent for home 2 or 3 is checked each day once 7 days have passed; if money
					// falls short, the fade starts toward scene 1.
					if(home!=1&&home!=4&&DaysDue>=7)
					{
						if(Money>=Due)
						{
							DaysDue=0;
							Money -= Due;
						}
						else
						{
							animator.SetBool ("Blacking", true);
							fadeFrames=0;
							leaveto=1;
							leaving=true;
						}
					}
				}
				// Clock, days and home are saved only on minute ticks; the stats below are saved
				// on every quarter tick.
				PlayerPrefs.SetInt ("Hours", hours);
				PlayerPrefs.SetInt ("Minutes", minutes);
				PlayerPrefs.SetInt ("Days", days);
				PlayerPrefs.SetFloat ("Sick", Sick);
				PlayerPrefs.SetFloat ("Sad", Sad);
				PlayerPrefs.SetFloat ("Thirsty", Thirsty);
				PlayerPrefs.SetFloat ("Hungry", Hungry);
				PlayerPrefs.SetInt("Home",home);
			}
			
			seconds = 0;
			WeAreClosed ++;
			PlayerPrefs.SetFloat ("Sad", Sad);
			PlayerPrefs.SetFloat ("Sick", Sick);
			PlayerPrefs.SetFloat ("Hungry", Hungry);
			PlayerPrefs.SetFloat ("Thirsty", Thirsty);
			PlayerPrefs.SetInt ("Due",Due);
			PlayerPrefs.SetInt ("DaysDue",DaysDue);
			PlayerPrefs.SetInt ("Money",Money);
			PlayerPrefs.SetInt ("Knowledge", Knowledge);
			PlayerPrefs.SetInt ("Math", Math);
			PlayerPrefs.SetInt ("VehicleDrive", VehicleDrive);
			PlayerPrefs.SetInt ("Physics", Physicss);
			PlayerPrefs.SetInt ("Chemstry", Chemstry);
			PlayerPrefs.SetInt ("Biology", Biology);
			PlayerPrefs.SetInt ("Art", Art);
			PlayerPrefs.SetInt ("Law", Law);
			PlayerPrefs.SetInt ("Geography", Geography);
			PlayerPrefs.SetInt ("Geology", Geology);
			PlayerPrefs.SetInt ("Mechanics", Mechanics);
			PlayerPrefs.SetInt ("History", History);
			PlayerPrefs.SetInt ("Programming", Programming);
			PlayerPrefs.SetInt ("Networks", Networks);
			PlayerPrefs.SetInt ("Economics", Economics);
			PlayerPrefs.SetInt ("ClassesToday", ClassesToday);
			PlayerPrefs.SetInt ("Experience", Experience);
			PlayerPrefs.SetInt ("Spent", Spent);
			PlayerPrefs.SetInt ("DaysWorked", DaysWorked);
			// Days left are 7 minus DaysDue, so a purchase shows 7.
			if(home!=1&&home!=4)
				QualTitle.text = "Days Until Due:" + (7-DaysDue).ToString() + "\nAmount Due: " + Due.ToString();
			else
				QualTitle.text = "No Rent";
			textMoney.text="$"+ Money.ToString ();
			ClassesTaken.text="Classes Taken : ("+ClassesToday.ToString()+"/3)";
			QualDesc.text = "Knowledge:" + Knowledge + "\nMath:" + Math +"\nPhysics:"+Physicss+"\nChemstry:"+Chemstry+"\nBiology:"+Biology
				+"\nArt:"+Art+"\nLaw:"+Law+"\nGeography:"+Geography+"\nGeology:"+Geology+"\nMechanics:"+Mechanics+"\nHistory:"+History+"\nProgramming:"+Programming
				+"\nNetworks:"+Networks+"\nEconomics:"+Economics+"\nClasses Today:"+ClassesToday+"/3"+"\nExperience:"+Experience+"\nDriving Exp:"+VehicleDrive+"\nStrength:"+Strength+"\nSpent:"+Spent+"\nDays Worked:"+DaysWorked;
			// A saved revives value below -5 shows Immortal; any positive value shows the number
			// of lives.
			if(PlayerPrefs.GetInt("revives")<-5)
				QualDesc.text+="\nImmortal";
			if(PlayerPrefs.GetInt("revives")>0.5f)
				QualDesc.text+="\nHas "+PlayerPrefs.GetInt("revives")+" lives";

			// Hides every notice canvas 7 quarter ticks after WeAreClosed was last reset.
			if (WeAreClosed > 6)
			{
				WeAreClosedCanvas.enabled=false;
				NoMoneyCanvas.enabled=false;
				CanvasNoClasses.enabled=false;
				CanvasNoGym.enabled=false;
				RENOCanvas.enabled=false;
				WeAreClosed=0;
			}
		}
		// The "00" format pads both fields, so 9 hours 5 minutes shows "09:05".
		Clock.text = hours.ToString("00") + ":" + minutes.ToString("00");
		// The leaveto check keeps this from restarting the fade every frame, which would reset
		// fadeFrames and never reach the load.
		if (Sick >= 100 && Hungry >= 100 && Thirsty >= 100 && Sad >= 100 && leaveto != 8) {
			animator.SetBool ("Blacking", true);
			fadeFrames=0;
			leaveto=8;
			leaving=true;
		}
		// Clearing tap here limits a tap to this one frame's building checks.
		tap = false;
	}
}
