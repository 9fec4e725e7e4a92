/*
 * Runs a job screen for a life-simulation game in Unity, keeping all player state in PlayerPrefs.
 * Tapping a job button shows its description and builds a list of unmet requirements in Qual; when
 * that list is empty, Apply makes the job the current one. Work pays the current job's rate,
 * adjusts the happiness bar and sets the hour to 18. Update runs every frame to save job state,
 * recompute pay and the promotion target, size the bar, pick which canvases show, hide timed
 * pop-ups, and play a rewarded ad once one is requested and ready.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WorkScript : MonoBehaviour {
	/// <summary>
	/// Qual also acts as the eligibility flag: the job handlers clear it and append one line per
	/// unmet requirement, and Execapply accepts only while it is still empty.
	/// </summary>
	public Text Qual , Desc ;
	public Text TitleQual , TitleDesc;
	/// <summary>
	/// CanvasCantApply and CanvasWorking are pop-ups that Update hides once CCounter passes 180.
	/// </summary>
	public Canvas CanvasWork, CanvasPromote , CanvasApply, CanvasCantApply , CanvasWorking;
	/// <summary>
	/// CCounter counts frames in Update; the handlers set it to 0 or -180, which gives a pop-up 181
	/// or 361 frames on screen.
	/// </summary>
	private int CCounter=0 , counter=0;
	/// <summary>
	/// Set by the ad button and cleared only when an ad is actually shown, so a request waits until
	/// the ad is ready.
	/// </summary>
	bool adRequested;
	//local values
	public int Hours;//work hours
	/// <summary>
	/// Changed by 2 per shift or skip, and compared with BHappinessMax to unlock promotion.
	/// </summary>
	public int BHappiness;//current happiness for promote bar
	public int BHappinessMax=45;// max happiness
	/// <summary>
	/// Each level multiplies both pay and the promotion target by 1.6; Apply resets it to 0.
	/// </summary>
	private int workLevel=0;
	/// <summary>
	/// Job ids 1 to 11 match the buttons and index pay; 0 means no job is held (currentwork) or
	/// nothing is selected (selectedwork).
	/// </summary>
	private int  currentwork=0 , selectedwork=0;
	/// <summary>
	/// Per-hour rate of the current job after promotions, recomputed every frame in Update.
	/// </summary>
	private double paycurrent;
	public Image BHlevel;
	public float barr;
	public Button LitterPicker,ShopKeeper , BusDriver , Programmer ,
		Admin , Banker , Conductor, Tourguide , Postman , Doctor , Lawyer;
	public Button Exit , Skip,Promote,apply,work , ShowAds;
	// money*10 :pay for hour for every work
	double[] pay = {0,1.2,3.5,5.5,14,14.5,12,10,7,5,30,50};
	/// <summary>
	/// Callback given to Advertisement.Show; only a finished ad adds 100 to the saved Money, while
	/// skipped or failed ones just log.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) {
			Debug.Log ("The ad was successfully shown.");
			PlayerPrefs.SetInt ("Money", 100 + PlayerPrefs.GetInt ("Money"));
		} else if (result == ShowResult.Skipped) {
			Debug.Log ("The ad was skipped before reaching the end.");
		} else if (result == ShowResult.Failed) {
			Debug.LogError ("The ad failed to be shown.");
		}
	}
	/// <summary>
	/// Loads the saved job state before Update starts writing it back every frame, then wires each
	/// button to its handler.
	/// </summary>
	void Start () {
		// Only flags the request; Update shows the ad once the service reports the placement
		// ready.
		ShowAds.onClick.AddListener (delegate {adRequested = true ; counter = 0;});
		currentwork =PlayerPrefs.GetInt("CurrentWork");
		BHappiness = PlayerPrefs.GetInt ("BHappiness");
		workLevel =PlayerPrefs.GetInt("workLevel");
	
		Promote.onClick.AddListener(ExecPromote);
	
		apply.onClick.AddListener(Execapply);
	
		work.onClick.AddListener (Execwork);
	
		// Loads the scene at build index 5 through the older LoadLevel API.
		Exit.onClick.AddListener(delegate{Application.LoadLevel(5);});
	
		// Skipping a shift closes the working pop-up at once and costs 2 happiness when happiness
		// is above 0.
		Skip.onClick.AddListener (delegate {CanvasWorking.enabled = false ; 
							if(BHappiness>0)BHappiness-=2;}); 
	
		LitterPicker.onClick.AddListener(ExecLitterPicker);
		
		ShopKeeper.onClick.AddListener(ExecShopKeeper);
	
		BusDriver.onClick.AddListener(ExecBusDriver);
	
		Programmer.onClick.AddListener(ExecProgrammer);
	
		Admin.onClick.AddListener(ExecAdmin);
	
		Banker.onClick.AddListener(ExecBanker);
	
		Conductor.onClick.AddListener(ExecConductor);
		
		Tourguide.onClick.AddListener(ExecTourguide);
	
		Postman.onClick.AddListener(ExecPostman);

		Doctor.onClick.AddListener(ExecDoctor);

		Lawyer.onClick.AddListener(ExecLawyer);
	}
	
	/// <summary>
	/// Happiness is not reset here, but the raised target shrinks the bar: for example, 45 of 45
	/// becomes 45 of 72 at level 1.
	/// </summary>
	void ExecPromote()
	{
		workLevel++;
	}
	
	/// <summary>
	/// Applies for selectedwork when Qual lists no missing requirements; otherwise it shows the
	/// refusal pop-up and restarts its timer.
	/// </summary>
	void Execapply()
	{
		if(Qual.text==string.Empty)
		{
			currentwork=selectedwork;
			// Switching jobs starts over at level 0 with an empty happiness bar.
			workLevel=0;
			BHappiness=0;
		}
		else
		{
			CCounter=0;
			CanvasCantApply.enabled=true;
		}
	}
	
	/// <summary>
	/// One shift: pays the current rate, changes happiness by time of day, sets the hour to 18 and
	/// adds one Experience point.
	/// </summary>
	void Execwork()
	{
		// The negative start keeps the working pop-up up for about 361 frames before Update's
		// check at 180 hides it.
		CCounter=-180;	
		CanvasWorking.enabled=true;
		// Pay is scaled by ten and rounded to a whole amount, so 1.2 gives 12.
		int money = System.Convert.ToInt32 (paycurrent*10); 
		// Example: a Programmer at level 1 earns 14 * 1.6 = 22.4 per hour, so 224 is added to
		// Money.
		PlayerPrefs.SetInt ("Money",PlayerPrefs.GetInt("Money")+money);
		// Working before hour 10 adds 2 happiness, and after hour 16 takes 2 away if any remains;
		// hours 10 to 16 leave it unchanged.
		if(PlayerPrefs.GetInt("Hours")<10) BHappiness+=2;
		if(PlayerPrefs.GetInt("Hours")>16 && BHappiness>0) BHappiness-=2;
		// Setting 18 also closes the work canvas, since Update shows it only for hours 8 to 17, so
		// only one shift fits per day.
		PlayerPrefs.SetInt("Hours",18);
		PlayerPrefs.SetInt ("Experience", PlayerPrefs.GetInt ("Experience") + 1);
	}
	
	/// <summary>
	/// Litter Picker has no requirements, so Qual stays empty and Apply always succeeds for it.
	/// </summary>
	void ExecLitterPicker()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Litter Picker";
		selectedwork = 1  ;
		Desc.text = "You Pick Garbage of the ground , any job is better than no job " +
			"\n\n\tMin pay : $12/day";
		Qual.text = string.Empty;
	}
	
	/// <summary>
	/// Each requirement handler lists only shortfalls, as the points still needed; for example,
	/// Knowledge 12 against 15 shows "Knowledge : +3". Met requirements add no line.
	/// </summary>
	void ExecShopKeeper()
	{
		selectedwork = 2 ;
		TitleQual.text = "Qualification";
		TitleDesc.text = "Shop Keeper";
		Desc.text = "You sell and buy in a local store , " +
			" good day job " +
			"\n\n\tMin Pay : $35/day";
		Qual.text =string.Empty;
		if (PlayerPrefs.GetInt ("Knowledge") < 15) 
			Qual.text = Qual.text + "\nKnowledge : +"+(15-PlayerPrefs.GetInt("Knowledge"));
		if (PlayerPrefs.GetInt ("Math") < 5) 
			Qual.text = Qual.text + "\nMath : +"+(5-PlayerPrefs.GetInt("Math"));
		if (PlayerPrefs.GetInt ("Experience") < 5) 
			Qual.text = Qual.text + "\nExperience : +"+(5-PlayerPrefs.GetInt("Experience"));

	}
	
	void ExecBusDriver()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Bus Driver";
		
		selectedwork = 3;
		Desc.text = "You Drive in the same route all day , " +
			"every day " +
			"\n\n\tMin Pay : $55/day";
		Qual.text = string.Empty;
		if (PlayerPrefs.GetInt ("Knowledge") < 30) 
			Qual.text = Qual.text + "\nKnowledge : +"+(30-PlayerPrefs.GetInt("Knowledge"));
		if (PlayerPrefs.GetInt ("Physics") < 2) 
			Qual.text = Qual.text + "\nPhysics : +"+(2-PlayerPrefs.GetInt("Physics"));
		if (PlayerPrefs.GetInt ("Geography") < 5) 
			Qual.text = Qual.text + "\nGeography : +"+(5-PlayerPrefs.GetInt("Geography"));
		if (PlayerPrefs.GetInt ("Experience") < 10) 
			Qual.text = Qual.text + "\nExperience : +"+(10-PlayerPrefs.GetInt("Experience"));
		if (PlayerPrefs.GetInt ("VehicleDrive") < 7) 
			Qual.text = Qual.text + "\nDriving Exp. : +"+(7-PlayerPrefs.GetInt("VehicleDrive"));
	}
	
	void ExecProgrammer()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Programmer";
		selectedwork = 4;
		Desc.text = "You Have to Be smart to design cutting edge programs " +
			"\n\n\tMin Pay : $140/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<66) 
			Qual.text = Qual.text + "\nKnowledge : +"+(66-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetInt("Math")<20) 
			Qual.text = Qual.text + "\nMath : +"+(20-PlayerPrefs.GetInt("Math"));
		if(PlayerPrefs.GetInt("Physics")<2) 
			Qual.text = Qual.text + "\nPhysics : +"+(2-PlayerPrefs.GetInt("Physics"));
		if(PlayerPrefs.GetInt("Programming")<20) 
			Qual.text = Qual.text + "\nProgramming : +"+(20-PlayerPrefs.GetInt("Programming"));
		if(PlayerPrefs.GetInt("Experience")<20) 
			Qual.text = Qual.text + "\nExperience : +"+(20-PlayerPrefs.GetInt("Experience"));
	}
	
	void ExecAdmin()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Network Admin";
		selectedwork = 5;
		Desc.text = "You Design and Maintain the networking Infrastructure of a leading Company " +
			"\n\n\tMin Pay : $145/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<66) 
			Qual.text = Qual.text + "\nKnowledge : +"+(66-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetInt("Math")<20) 
			Qual.text = Qual.text + "\nMath : +"+(20-PlayerPrefs.GetInt("Math"));
		if(PlayerPrefs.GetInt("Networks")<20) 
			Qual.text = Qual.text + "\nNetworks : +"+(20-PlayerPrefs.GetInt("Networks"));
		if(PlayerPrefs.GetInt("Experience")<30) 
			Qual.text = Qual.text + "\nExperience : +"+(30-PlayerPrefs.GetInt("Experience"));
	}
	
	void ExecBanker()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Banker";
		selectedwork = 6;
		Desc.text = "The Handling of money is a task of precision , so be careful what goes where! " +
			"\n\n\tMin Pay : $120/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<45) 
			Qual.text = Qual.text + "\nKnowledge : +"+(45-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetInt("Math")<30) 
			Qual.text = Qual.text + "\nMath : +"+(30-PlayerPrefs.GetInt("Math"));
		if(PlayerPrefs.GetInt("Experience")<40) 
			Qual.text = Qual.text + "\nExperience : +"+(40-PlayerPrefs.GetInt("Experience"));
	}
	
	void ExecConductor()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Train Conductor";
		selectedwork = 7;
		Desc.text = "Everyone Must have at one point dreamt of blowing the trains \"CHO..CHOOO!\" " +
"\n\n\tMin Pay : $100/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<30) 
			Qual.text = Qual.text + "\nKnowledge : +"+(30-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetInt("Math")<10) 
			Qual.text = Qual.text + "\nMath : +"+(10-PlayerPrefs.GetInt("Math"));
		if(PlayerPrefs.GetInt("Physics")<10) 
			Qual.text = Qual.text + "\nPhysics : +"+(10-PlayerPrefs.GetInt("Physics"));
		if(PlayerPrefs.GetInt("Geography")<10) 
			Qual.text = Qual.text + "\nGeography : +"+(10-PlayerPrefs.GetInt("Geography"));
		if(PlayerPrefs.GetInt("VehicleDrive")<30) 
			Qual.text = Qual.text + "\nDriving Exp. : +"+(30-PlayerPrefs.GetInt("VehicleDrive"));
		// Strength is stored as a float ten times the scale used here, so 100 meets the
		// requirement; 73 gives 7.3 and shows +3 after rounding up.
		if(PlayerPrefs.GetFloat("Strength")/10f<10) 
			Qual.text = Qual.text + "\nStrength : +"+(Mathf.CeilToInt ( 10-(PlayerPrefs.GetFloat("Strength")/10F)));
		if(PlayerPrefs.GetInt("Experience")<45) 
			Qual.text = Qual.text + "\nExperience : +"+(45-PlayerPrefs.GetInt("Experience"));
	}
	
	void ExecTourguide()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Tour Guide";
		selectedwork = 8;
		Desc.text = "You Must Have A Good History Background AND a sense of art to dazzle the tourists " +
"with the marvels of your country " +
			"\n\n\tMin Pay : $70/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<35) 
			Qual.text = Qual.text + "\nKnowledge : +"+(35-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetInt("Art")<10) 
			Qual.text = Qual.text + "\nArt : +"+(10-PlayerPrefs.GetInt("Art"));
		if(PlayerPrefs.GetInt("History")<20) 
			Qual.text = Qual.text + "\nHistory : +"+(20-PlayerPrefs.GetInt("History"));
		if(PlayerPrefs.GetInt("Experience")<20) 
			Qual.text = Qual.text + "\nExperience : +"+(20-PlayerPrefs.GetInt("Experience"));
	}
	
	void ExecPostman()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Postman";
		selectedwork = 9;
		Desc.text = "You Deliver Mail to people , Couldn't be simpler " +
			"\n\n\tMin Pay : $50/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<30) 
			Qual.text = Qual.text + "\nKnowledge : +"+(30-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetFloat("Strength")/10f<10) 
			Qual.text = Qual.text + "\nStrength : +"+(Mathf.CeilToInt ( 10-(PlayerPrefs.GetFloat("Strength")/10F)));
		if(PlayerPrefs.GetInt("Geography")<20) 
			Qual.text = Qual.text + "\nGeography : +"+(20-PlayerPrefs.GetInt("Geography"));
		if(PlayerPrefs.GetInt("Experience")<20) 
			Qual.text = Qual.text + "\nExperience : +"+(20-PlayerPrefs.GetInt("Experience"));
		if(PlayerPrefs.GetInt("VehicleDrive")<5) 
			Qual.text = Qual.text + "\nDriving Exp. : +"+(5-PlayerPrefs.GetInt("VehicleDrive"));
	}
	

	void ExecDoctor()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Doctor";
		selectedwork = 10;
		Desc.text = "You Cure People From Illness , a noble profession " +
			"\n\n\tMin Pay : $300/day";
		Qual.text = string.Empty;
		if(PlayerPrefs.GetInt("Knowledge")<66) 
			Qual.text = Qual.text + "\nKnowledge : +"+(66-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetFloat("Strength")/10f<10) 
			Qual.text = Qual.text + "\nStrength : +"+(Mathf.CeilToInt ( 10-(PlayerPrefs.GetFloat("Strength")/10F)));
		if(PlayerPrefs.GetInt("Biology")<50) 
			Qual.text = Qual.text + "\nBiology : +"+(50-PlayerPrefs.GetInt("Biology"));
		if(PlayerPrefs.GetInt("Chemstry")<10) 
			Qual.text = Qual.text + "\nChemistry : +"+(10-PlayerPrefs.GetInt("Chemstry"));

		if(PlayerPrefs.GetInt("Experience")<60) 
			Qual.text = Qual.text + "\nExperience : +"+(60-PlayerPrefs.GetInt("Experience"));

	}

	void ExecLawyer()
	{
		TitleQual.text = "Qualification";
		TitleDesc.text = "Lawyer";
		selectedwork = 11;
		Desc.text = "LAwyers earn the most and they have the power to play with law " +
			"\n\n\tMin Pay : $500/day";
		Qual.text = string.Empty;

		if(PlayerPrefs.GetInt("Knowledge")<66) 
			Qual.text = Qual.text + "\nKnowledge : +"+(66-PlayerPrefs.GetInt("Knowledge"));
		if(PlayerPrefs.GetInt("Law")<60) 
			Qual.text = Qual.text + "\nLaw : +"+(60-PlayerPrefs.GetInt("Law"));
		if(PlayerPrefs.GetInt("History")<10) 
			Qual.text = Qual.text + "\nHistory : +"+(10-PlayerPrefs.GetInt("History"));
		if(PlayerPrefs.GetInt("Experience")<60) 
			Qual.text = Qual.text + "\nExperience : +"+(60-PlayerPrefs.GetInt("Experience"));

	}
	/// <summary>
	/// Saves every frame rather than in the handlers, so a change made by any handler reaches
	/// PlayerPrefs within one frame.
	/// </summary>
	void Update () { 
		// adRequested stays true until the placement is ready, so a tap made too early still plays
		// the ad later.
		if (Advertisement.IsReady ("rewardedVideo") && adRequested) {
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
			adRequested = false;
			// Turning off the button component after one show stops further requests from this
			// button.
			ShowAds.enabled = false;
		}
		PlayerPrefs.SetInt("CurrentWork", currentwork);
		PlayerPrefs.SetInt("BHappiness", BHappiness);
		PlayerPrefs.SetInt("workLevel", workLevel);
		// Example: a Bus Driver at level 2 earns 5.5 * 2.56 = 14.08 per hour.
		paycurrent = pay [currentwork] * Mathf.Pow (1.6f, workLevel);
		// The promotion target grows by the same 1.6x per level: 45 at level 0, 72 at level 1, 115
		// at level 2.
		BHappinessMax =System.Convert.ToInt32( 45 * Mathf.Pow (1.6f, workLevel));
		CCounter++;

		barr = BHappiness;
		barr = barr / BHappinessMax;
		// The width tracks happiness over the target and is capped at 1, so extra happiness does
		// not overfill the bar.
		BHlevel.rectTransform.localScale = new Vector3(Mathf.Min(barr,1),1,1);
		// Promotion opens only when happiness reaches the target, shown by a white button; below
		// the target the button is red and turned off.
		if (BHappiness >= BHappinessMax) {
			Promote.enabled=true;
			Promote.image.color=Color.white;
		}
		else {
			Promote.enabled=false;
			Promote.image.color=Color.red;
		}


		Hours = PlayerPrefs.GetInt("Hours");
		// The work panel appears only for the job already held, and only between hours 8 and 17.
		CanvasWork.enabled =selectedwork != 0 && currentwork==selectedwork 
			&& Hours>=8 && Hours <18;
		// Promote and Apply never show together: viewing the held job shows Promote, viewing any
		// other job shows Apply, and neither shows before a job is picked.
		CanvasPromote.enabled = selectedwork != 0 && currentwork == selectedwork ;
		CanvasApply.enabled=selectedwork !=0 && currentwork!=selectedwork;
		// Both pop-ups share this one timer, so whichever handler last reset CCounter decides when
		// both close.
		if (CCounter > 180) {
			CanvasCantApply.enabled = false;
			CanvasWorking.enabled=false;
		}
	}
}
