using UnityEngine;

/// <summary>
/// Health drains over time while any enemy exists, falls on wrong-colour contact and rises on
/// absorption. Reaching 0 loads the GameOver scene.
/// </summary>
public class PlayerHealth : MonoBehaviour {

    public float MaxHealth = 100.0f;
    public float CurrentHealth;//declare variables
    public float PanicMusicThreshold = 30.0f;
    public float DrainPerUpdateDuration = 1.0f;
    public float DrainPerProjectile = 1.0f;
    public float DrainPerDiffColorEnemyHit = 15.0f;
    public float GainPerAbsorbedProjectile = 1.0f;
    public float GainPerEnemyKill = 15.0f;
    public float HealthUpdateDuration = 0.5f;
    public float PauseDurationAfterAbsorb = 1.0f;
    /// <summary>
    /// Time toward the next drain tick. Absorbing sets it negative, which delays the next drain by
    /// PauseDurationAfterAbsorb.
    /// </summary>
    private float accumulator;
    public Color HealthColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public void IncreaseCurrentHealth(float hp)//function to increase health
    {
        CurrentHealth += hp;
        if (CurrentHealth > MaxHealth)
        {
            CurrentHealth = MaxHealth;//health can't go above the max health
        }

    }

    public void DecreaseCurrentHealth(float hp)//function to decrease health
    {
        CurrentHealth -= hp;
        // Clamped at 0 before GameOver loads, so the bar never shows negative health.
        if (CurrentHealth <= 0.0f)
        {
            CurrentHealth = 0.0f;
            HealthDepleted();
            Application.LoadLevel("GameOver");

        }

    }

    public void ContactedWithProjectile(bool sameColor)
    {
        // give effect function decipending on if the player has the same color or different for the projectile
        if (sameColor == true)
        {
            // E.g. with a pause of 1 and HealthUpdateDuration 0.5, the next drain comes after
            // about 1.5 s of enemy presence.
            accumulator = -PauseDurationAfterAbsorb;
            IncreaseCurrentHealth(GainPerAbsorbedProjectile);
        }

        else
        {

            DecreaseCurrentHealth(DrainPerProjectile);
        }

    }

    public void ContactedWithEnemy(bool sameColor)
    {



        // give effect function decipending on if the player has the same color or different for the enemy
        if (sameColor == true)
        {
            accumulator = -PauseDurationAfterAbsorb;
            IncreaseCurrentHealth(GainPerEnemyKill);
        }
        else
        {
            DecreaseCurrentHealth(DrainPerDiffColorEnemyHit);
        }
    }

    

    private void ResetHealth()//reset health to max health
    {

        CurrentHealth = MaxHealth;
    }
    private void ResetTimer()
    {
        accumulator = 0.0f;//time acumulator
    }

    private void HealthDepleted()
    {

       
    }

    // Use this for initialization
    void Start()
    {
        ResetTimer();
        ResetHealth();
    }

    // Update is called once per frame
    void Update()
    {

       
        // The timer runs only while at least one Enemy-tagged object exists. FindGameObjectWithTag
        // returns null when none do.
        if (GameObject.FindGameObjectWithTag("Enemy"))
        {
            accumulator += Time.deltaTime;
        }
        // The defaults drain 1 health every 0.5 s, so 100 health lasts about 50 s without
        // absorbing.
        if (accumulator > HealthUpdateDuration)//if steps are taken
        {
            DecreaseCurrentHealth(DrainPerUpdateDuration);
            // Music changes only on drain ticks, not on hits.
            if (CurrentHealth > 0.0f && CurrentHealth <= PanicMusicThreshold)
            {
                GameObject.Find("MusicController").GetComponent<DynamicMusicScript>().PlaylowhpAudioClip();
            }
            else if (CurrentHealth > PanicMusicThreshold)
            {
                GameObject.Find("MusicController").GetComponent<DynamicMusicScript>().PlayRegularAudioClip();
            }
            // Leftover time beyond HealthUpdateDuration is dropped.
            ResetTimer();
            

        }
    }
    static Texture2D _staticRectTexture;//static texture so that little info can be passed to GUI
    static GUIStyle _staticRectStyle;

    // Note that this function is only meant to be called from OnGUI() functions.
    public static void GUIDrawRect(Rect position, Color color)
    {
        // Texture and style are created once and shared. Each call repaints the single pixel with
        // the requested colour.
        if (_staticRectTexture == null)
        {
            _staticRectTexture = new Texture2D(1, 1);
        }

        if (_staticRectStyle == null)
        {
            _staticRectStyle = new GUIStyle();
        }

        _staticRectTexture.SetPixel(0, 0, color);
        _staticRectTexture.Apply();

        _staticRectStyle.normal.background = _staticRectTexture;

        GUI.Box(position, GUIContent.none, _staticRectStyle);
    }

    void OnGUI()
    {
        const int BarHeight = 20;
        // Fraction of max health: 45 / 100 gives a bar 0.45 of (Screen.width - 200) wide.
        float BarWidth = CurrentHealth / MaxHealth;
        if (BarWidth < 0.0f)
        {
            BarWidth = 0.0f;
        }
        // The bar starts 170 px from the left and sits 10 px above the bottom edge.
        GUIDrawRect(new Rect(170, Screen.height - BarHeight - 10, (Screen.width - 200) * BarWidth, BarHeight), HealthColor);
    }
}
