using UnityEngine;

/// <summary>
/// Drives the day clock, lighting, one special-event roll each day, and the end-of-day spending and
/// income.
/// </summary>
public class DayNightCycle : MonoBehaviour
{

    public GUISkin skin;

    public Light sunLight;

    public PlayerController player;

    public JunkSpawner spawner;

    // day end
    public float secondsPerDay = 180;       // about 3 minutes per day
    public float timeOfDay = 0;
    public int dayNumber = 1;

    public bool dayComplete = false;

    public bool specialEventCheckDone = false;

    // key data points to show user during day
    public int moneySpend = 0;

    // for special events
    public GameObject[] specialEvents;
    public float specialEventChance = 0.33f;

    public AudioClip dayDoneSound;

    void OnGUI()
    {

        // advanced guiTools matrix for managing different aspect ratios
        float scale = Screen.height / 1000f;
        GUI.matrix = Matrix4x4.TRS(new Vector3(Screen.width / 2, Screen.height / 2, 0), Quaternion.identity, new Vector3(scale, scale, 1));

		// box guis
		if (skin)
		{
			GUI.skin = skin;
		}
		else
		{
			Debug.Log("GUI skin object missing.");
		}

		// lets convert time of day to 12 hour clock format and display it
		int displayHours = (int) (timeOfDay / secondsPerDay * 12 + 7);          // start at 7 am
		int displayHours12hour = (displayHours%12);
		// An hour value of 12 shows as "12pm" rather than "0pm".
		string displayAMPM = (displayHours12hour==0?"12":""+displayHours12hour) + (displayHours>=12?"pm":"am");

		// show time of day, background box slightly larger than the label
		GUI.Label(new Rect(475 - 10, -485, 320, 80), "", "textArea");
		GUI.Label(new Rect(475, -475, 300, 60), "Day " + dayNumber + ", " + displayAMPM, "RightLabel");

		// show day end overlay
		if (dayComplete)
		{
			GUI.Label (new Rect (-500 - 10, -100 - 10, 1000 + 20, 260), "", "textArea");
			if (moneySpend > 0)
			{
				GUI.Label (new Rect (-500, -100, 1000, 60), "At night, a compulsion to buy more stuff takes hold.", "CenterLabel");
				GUI.Label (new Rect (-500, -40, 1000, 60), "You spent " + moneySpend.ToString ("C0") + " on more junk.", "CenterLabel");
			}
			else
			{
				GUI.Label (new Rect (-500, -100, 1000, 60), "You have no money to buy new junk tonight.", "CenterLabel");
				GUI.Label (new Rect (-500, -40, 1000, 60), "That's probably for the best.", "CenterLabel");
			}
			GUI.Label (new Rect (-500, +80, 1000, 60), "You earned $100 from work today.", "CenterLabel");
			if (GUI.Button (new Rect (-150, 200, 300, 100), "Next Day"))
			{
				// go to the next day
				timeOfDay = 0;
				dayNumber++;
				dayComplete = false;
				
				// re-enable special event checking for next day
				specialEventCheckDone = false;

				// Clearing dayComplete while the clock is back at 0 keeps the end-of-day block
				// from firing again.
				Time.timeScale = 1;
			}
		}
	}

    // Update is called once per frame
    private void Update()
    {
        // start timer
        timeOfDay += Time.deltaTime;

        // Sun moves across the sky
        sunLight.transform.localRotation = GetDayRotation();             // Rotate 140 degrees over the day to simulate an arc over the sky, starting at 20 degrees above horizon.
        RenderSettings.ambientLight = GetDayLightAmbientColor();

        // Colour subtly changes to emphasize sunset and sunrise.
        light.color = GetSunColor();

        // only one special check per day
        if ((!specialEventCheckDone) && (timeOfDay >= (secondsPerDay * 0.5f)))
        {
            if (Random.value < specialEventChance)
            {
                // don't do the basement event the first day since the player lacks the keys yet
                int eventIdx = Random.Range(0, dayNumber <= 1 ? specialEvents.Length - 1 : specialEvents.Length);
                Instantiate(specialEvents[eventIdx]);
            }
            specialEventCheckDone = true;
        }

        // Time.timeScale is set to 0 below, so timeOfDay stays frozen past secondsPerDay until
        // Next Day is pressed.
        if (timeOfDay >= secondsPerDay && !dayComplete)  // the later condition prevents a pico-second loop of completions from triggering multiple awards.
        {
	        AudioSource.PlayClipAtPoint (dayDoneSound, Vector3.zero, 1f);

            // pause game between days
            Time.timeScale = 0f;

            // overlay day end screen
            dayComplete = true;

            // hoarding behaviour
            // a random percentage of money is spent on more junk
            float spendingFactor = Random.Range(0.1f, 0.9f);
            // The amount is truncated, so money below about 2 can spend 0 and skip spawning.
            moneySpend = (int)(player.money * spendingFactor);

            if (moneySpend > 0)
            {
                int accumulatedScore = spawner.SpawnByValue(moneySpend);
                player.money -= moneySpend;
                // Spawned clutter subtracts the score of the items spawned, and the spawner can
                // overshoot moneySpend.
                player.score -= accumulatedScore;
                player.SetGameMessage("New clutter reduces score by " + accumulatedScore);
            }

            // daily earnings from work
            player.money += 100;
        }
    }

    // The sun arcs across the sky over the course of the day.
    private Quaternion GetDayRotation()
    {
        return Quaternion.Euler(20.0f + (140.0f * (timeOfDay / secondsPerDay)), 330, 0);
    }

    // ambient light fluctuates around day and night
    private Color GetDayLightAmbientColor()
    {
        float normalized = timeOfDay / secondsPerDay;
        // This runs 1 at dawn, 0 at midday and 1 at dusk, so the colours peak at the middle of the
        // day.
        float partial = Mathf.Abs(normalized * 2 - 1);
        Color morningColor = new Color(0.25f, 0.25f, 0.15f);
        Color nightColor = new Color(0.0625f, 0.0625f, 0.125f);
        return Color.Lerp(morningColor, nightColor, partial);
    }

    // sunlight fluctuates around day and night
    private Color GetSunColor()
    {
        float normalized = timeOfDay / secondsPerDay;
        float partial =	Mathf.Abs(normalized*2 - 1);
        Color morningColor = new Color(1f, 1f, 0.85f);
        Color nightColor = new Color(1f, 0.75f, 0.75f);
        return Color.Lerp(morningColor, nightColor, partial);
    }
}
