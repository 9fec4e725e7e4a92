/*
 * Drives the home scene. A game clock advances one minute per real second and raises the four
 * needs Sick, Sad, Thirsty and Hungry, which are loaded from PlayerPrefs, kept within 0 to 100,
 * drawn as bar widths and saved back every game minute. Mouse drags pan the camera, and short taps
 * on the Fridge or Bed objects open the food message or the sleep panel. Each new day grants money
 * or collects weekly rent, and a scene change is always started by setting the animator's Blacking
 * flag together with fadeFrames, leaving and leaveto.
 */
using UnityEngine.UI;
using UnityEngine;

public class FlatLow : MonoBehaviour {
    public Text isOverUI;
    Animator animator;
    RaycastHit hitter;
    public int taptime;
    int hours, minutes,seconds,days;
    public Text Clock;
    public Image Sadd,Thirstyy,Hungryy,Sickk;
    public Button SleepButton, HomeButton, WorldButton,ExitSleepButton;
    public Text isThereFood;
    public Canvas CanvasSleep;
    public Dropdown sleephours;
    public int ValueFood,foodTime;
    Vector3 cameraCurrent, cameraMove, mouseMove;
    float Sick,Hungry,Thirsty,Sad;
    int asleep;
 
    public Canvas CanvasZZZ,CanvasHelp;
    public Image ImageFade;
    
    bool tap;
    bool leaving;
    int leaveto,fadeFrames;
    int home;
    // Use this for initialization
    void Start () {
       CanvasSleep.enabled = false;
       CanvasZZZ.enabled = false;
        animator = GetComponent<Animator>();
        SleepButton.onClick.AddListener(Sleep);
        ExitSleepButton.onClick.AddListener(ExitSleep);
        HomeButton.onClick.AddListener(GoHome);
        WorldButton.onClick.AddListener(SeeWorld);
      
        taptime = 0;
        // The clock and needs continue from the values saved by the last minute tick.
        hours = PlayerPrefs.GetInt("Hours");
        minutes = PlayerPrefs.GetInt("Minutes");
        days = PlayerPrefs.GetInt("Days");
        Sick = PlayerPrefs.GetFloat("Sick");
        Sad = PlayerPrefs.GetFloat("Sad");
        Thirsty = PlayerPrefs.GetFloat("Thirsty");
        Hungry = PlayerPrefs.GetFloat("Hungry");
        home = PlayerPrefs.GetInt("Home");
        // A Home of 0 marks a new game: 50 money is granted, and the first minute tick saves Home
        // as 1, so the grant is not repeated.
        if (home == 0) {
            home = 1;
            PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+50);
        }
    
    }
    void ExitSleep() {
       CanvasSleep.enabled = false;
    }
    void SeeWorld() {
        // Fades out and loads scene 5 once fadeFrames passes 100.
        animator.SetBool("Blacking", true);
        fadeFrames = 0;
        leaving = true;
        leaveto = 5;
    }
    
    void GoHome() {
        // Fades without leaving; Update clears Blacking after 100 frames.
        animator.SetBool("Blacking", true);
        fadeFrames = 0;
        leaving = false;
    }
    void Sleep() {
        CanvasSleep.enabled = false;
        // Dropdown index 0 means one hour. Hours can pass 24 here, and the day rollover happens at
        // the next minute tick.
        hours += sleephours.value+1;
        if (sleephours.value > 0) {
             // Only sleeps of two hours or more heal: index 3 means 4 hours and removes 40 Sick.
             Sick -= 10 * (sleephours.value + 1);
            }
        CanvasZZZ.enabled = true;
        asleep = 0;
        Sick = Mathf.Max(Sick, 0);
    }
    // Update is called once per frame
    void Update () {
        Sad = Mathf.Max(Sad, 0);
        Sad = Mathf.Min(Sad, 100);
        Hungry = Mathf.Max(Hungry, 0);
        Hungry = Mathf.Min(Hungry, 100);
        Thirsty = Mathf.Max(Thirsty, 0);
        Thirsty = Mathf.Min(Thirsty, 100);
        Sick = Mathf.Max(Sick, 0);
        Sick = Mathf.Min(Sick, 100);
        // Scale is value / 200, so a full need of 100 gives an x scale of 0.5.
        Sickk.transform.localScale = new Vector3(Sick/200, Sickk.transform.localScale.y, Sickk.transform.localScale.z);
        Hungryy.transform.localScale = new Vector3(Hungry / 200, Hungryy.transform.localScale.y, Hungryy.transform.localScale.z);
        Thirstyy.transform.localScale = new Vector3(Thirsty / 200, Thirstyy.transform.localScale.y, Thirstyy.transform.localScale.z);
        Sadd.transform.localScale = new Vector3(Sad / 200, Sadd.transform.localScale.y, Sadd.transform.localScale.z);
        Ray rayToMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
        // fadeFrames counts frames from a fade start; after 100 frames either the scene loads or
        // the fade is cleared.
        fadeFrames++;
        if (!leaving && fadeFrames > 100) {
            animator.SetBool("Blacking", false);
            fadeFrames = 0;
        }
        if (leaving && fadeFrames > 100 ) {
            Application.LoadLevel(leaveto);
        }
        // A press starts a drag only when no panel, fade image or UI element is under the pointer;
        // isOverUI must read True or False for Convert.ToBoolean.
        if (Input.GetMouseButtonDown(0) && !CanvasZZZ.enabled && !CanvasHelp.enabled && !ImageFade.enabled && !CanvasSleep.enabled && !System.Convert.ToBoolean(isOverUI.text)) {
            taptime++;
            cameraCurrent = Camera.main.transform.position;
            mouseMove = Input.mousePosition;
        }
        if (taptime > 0) {
            taptime++;
            // Dragging 28 pixels moves the camera one unit the other way; the result is then held
            // to x in [-6, 8] and y in [-1, 0].
            Camera.main.transform.position = cameraCurrent - (Input.mousePosition - mouseMove) / 28f;
            Vector3 loc = Camera.main.transform.position;
            loc.x = Mathf.Max(loc.x,-6);
            loc.x = Mathf.Min(loc.x, 8);
            loc.y = Mathf.Max(loc.y,-1);
            loc.y = Mathf.Min(loc.y,0);
            Camera.main.transform.position = loc;
        }
        if (Input.GetMouseButtonUp(0)) {
            // The press frame already brings taptime to 2 and each later frame adds one, so a
            // release within 12 frames counts as a tap, however far the pointer moved.
            if (taptime > 1 && taptime < 15) {
                tap = true;
            }
            taptime = 0;
        }
        if (Physics.Raycast(rayToMouse,out hitter,1000)) {
            if (hitter.collider.name == "Fridge" && tap) {
                foodTime = 0;
                isThereFood.enabled = true;
            }
            if (hitter.collider.name == "Bed" && tap) {
                CanvasSleep.enabled = true;
            }
        }
        seconds++;
        asleep++;
        // The ZZZ panel opened by Sleep hides after 90 frames.
        if (asleep > 90) {
            asleep = 0;
            CanvasZZZ.enabled = false;
        }
        // seconds counts frames; it rolls over when frames times the current frame duration
        // reaches one second, about 60 frames at 60 fps.
        if (seconds * Time.deltaTime >= 1) {
            seconds = 0;
            minutes++;
             // Sick rises six times faster than the other needs: 6 per game hour against about 1.
             Sick += 0.1f;
             Sad += 0.016666f;
             Thirsty += 0.016666f;
             Hungry += 0.016666f;
            if (minutes >= 60) {
                minutes = 0;
                hours++;
            }
            if (hours >= 24) {
                hours -= 24;
                days++;
                PlayerPrefs.SetInt("ClassesToday",0);
                // Home 1 earns 10 money a day. Homes other than 1 and 4 pay Due once DaysDue
                // reaches 7, or fade out to scene 1 if Money is short.
                if (home == 1) {
                    PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")+10);
                }
                PlayerPrefs.SetInt("DaysDue",PlayerPrefs.GetInt("DaysDue")+1);
                if (home != 1 && home != 4) {
                if (PlayerPrefs.GetInt("DaysDue") >= 7) {
                    if (PlayerPrefs.GetInt("Money") >= PlayerPrefs.GetInt("Due")) {
                        PlayerPrefs.SetInt("DaysDue",0);
                        PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money")-PlayerPrefs.GetInt("Due"));
                    }
                    else {
                        animator.SetBool("Blacking", true);
                        fadeFrames = 0;
                        leaveto = 1;
                        leaving = true;
                    }
                }
                }
            }
            PlayerPrefs.SetInt("Hours",hours);
            PlayerPrefs.SetInt("Minutes",minutes);
            PlayerPrefs.SetInt("Days",days);
            PlayerPrefs.SetFloat("Sick",Sick);
            PlayerPrefs.SetFloat("Sad",Sad);
            PlayerPrefs.SetFloat("Thirsty",Thirsty);
            PlayerPrefs.SetFloat("Hungry",Hungry);
           // A saved Home of 1 is never overwritten here.
           if (PlayerPrefs.GetInt("Home") != 1) {
            PlayerPrefs.SetInt("Home",home);
           }
            
        }
       // Death needs all four needs at 100. Checking leaveto != 8 starts the fade to scene 8 only
       // once instead of every frame.
       if (Sick >= 100 && Hungry >= 100 && Thirsty >= 100 && Sad >= 100 && leaveto != 8) {
            animator.SetBool("Blacking", true);
            fadeFrames = 0;
            leaveto = 8;
            leaving = true;
       }
        Clock.text = hours.ToString("00")+":"+minutes.ToString("00");
        foodTime++;
        // The food message opened by a Fridge tap hides after 60 frames.
        if (foodTime > 60) {
            foodTime = 0;
            isThereFood.enabled= false;
        }
       tap = false; //Tap detection can only be true for 1 frame.
    }
}
