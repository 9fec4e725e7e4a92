/*
 * Runs a timed punching-bag session. Each left click that hits the collider named Bag plays a
 * sound, counts a punch, adds one to the saved Strength and tips the bag, while a countdown from
 * 15 minutes runs. Once the countdown passes zero, punching stops, a score panel appears and the
 * used energy is added to the saved Sick value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boxing : MonoBehaviour {
    public AudioSource punching;
    RaycastHit hitter;
    public GameObject Bags;
    float seconds;
    float minutes = 15;
    public Text textTime;
    public Canvas ScoreCanvas;
    public Text Scores;
    int punches = 0;
    bool scorePending = true;
    public Button EndEx;
    // Use this for initialization
    void Start () {
        // Starts the countdown's frame counter at the estimated frame rate, so the first shown
        // second lasts about one real second; each later second counts down from 60 frames.
        seconds = 1/Time.deltaTime;
        EndEx.onClick.AddListener(delegate{Application.LoadLevel(5);});
    }

    // Update is called once per frame
    void Update () {
        seconds--;
        if (seconds < 0 && minutes >= 0) {
            seconds = 60;
            minutes--;
        }
        Ray rayToMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(rayToMouse,out hitter,1000) && hitter.collider.name == "Bag" && Input.GetMouseButtonDown(0) && minutes >= 0) {
            punching.Play();
            punches++;
            Bags.transform.Rotate(new Vector3(-16,0,0));
            PlayerPrefs.SetFloat("Strength",PlayerPrefs.GetFloat("Strength")+1);
        }
        // While the bag is tilted it swings back 2 degrees per frame, so a 16-degree punch settles
        // in about eight frames.
        if (Bags.transform.localRotation.x < 0) {
            Bags.transform.Rotate(new Vector3(2,0,0));
        }
        if (minutes >= 0) {
            textTime.text = minutes.ToString("00")+":"+seconds.ToString("00");
        }
        // scorePending makes this run once; without it Sick would rise every frame after time
        // ends.
        if (minutes < 0 && scorePending) {
            // Integer division: 25 punches show Strength +2 and Used Energy 3.
            Scores.text = "Punches : "+punches+"\nStrength : +"+punches/10+"\nUsed Energy : "+(punches/10+1);
            ScoreCanvas.enabled = true;
            PlayerPrefs.SetFloat("Sick",PlayerPrefs.GetFloat("Sick")+(punches/10+1));
            scorePending = false;
        }
    }
}
