using UnityEngine;

/// <summary>
/// A pickable item. Its money, sentiment and clutter values set the sale price, resistance to
/// parting and score reward.
/// </summary>
public class Junk : MonoBehaviour
{
    public string junkType;

    // don't create too much junk or the game gets too difficult, but don't create too little or the game ends too fast.
    public int money = 1;               // cash when sold
    public bool randomMoney = false;
    public int sentiment = 1000;        // how attached the owner is to the item
    public bool randomSentiment = false;
    public int clutter = 100;           // score for getting rid of it
    public float spacingHeight = 1.0f;  // how high to stack in stacker, depends on 'model'
    public int spawnWeight = 10;        // relative chance to spawn
    public int maxStackHeight = 5;      // max number of this kind of item in a stack

    public bool isSelling = false;

    public Texture icon;

    public string flavorText;

    public bool isDestroyed;

    private float lastCollisionTime;

    private void Start()
    { 
        // constant plus randomness
        if (randomMoney)
        {
            // The Inspector value is an exclusive upper bound, so randomMoney with money 1 always
            // yields 1.
            money = Random.Range(1, money);
        }
        if (randomSentiment)
        {
            sentiment = Random.Range(1, sentiment);
        }
    }

    private float sellCheckCooldown;  // don't spam the chance to sell it, once per second should be plenty.
    private void Update()
    {
	    if ((Time.timeScale > 0) && isSelling)
	    {
		    sellCheckCooldown -= Time.deltaTime;
		    if (sellCheckCooldown < 0)
		    {
			    // seller's are more likely to get rid of more valuable items, therefore random value should be
			    // between 0 and value squared before sale is made
			    if (Random.Range (0, 250000) < money * money) {
				    GetRidOfIt (money);
			    }

			    // otherwise, give it another try next cycle
			    sellCheckCooldown = 1;
		    }
	    }
    }

    public void GetRidOfIt(int soldFor)
    {
        isDestroyed = true;
	    
	    var player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
	    if (player != null) {
		    player.money += soldFor;
		    player.score += clutter;
		    // The sold message below overwrites this one when soldFor is positive.
		    player.SetGameMessage(junkType + ": " + clutter + " points.");
		    // Willingness grows by at most 1 for each disposal.
		    player.willingness += GetEffectOnWillingness(player.willingness, soldFor);
	    }
	    if (player != null && soldFor > 0)
	    {
		    player.SetGameMessage(junkType + " sold for " + soldFor.ToString("C0") + ", " + clutter + " points.");
		    player.PlayMoneySound();
	    }
	    Destroy(gameObject);
    }

    public void CleaningServiceGetRidOfIt() {
	    isDestroyed = true;

	    var player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
	    if (player != null) {
		    player.score += clutter;
	    }
	    // cleaning service does not affect willingness level

	    Destroy(gameObject);
    }

    public int GetEffectOnWillingness(int currentWillingness, int soldFor)
    {
	    int sentimentalValue = sentiment - soldFor;
	    // The item counts only when five times its sentiment minus the price is at most
	    // willingness minus 10, floored at 0. So at willingness 0, only items whose sentiment does
	    // not exceed the price qualify.
	    if ((sentimentalValue * 5) <= System.Math.Max(currentWillingness - 10, 0))
	    {
		    return 1;
	    }
	    return 0;
    }
}
