/*
 * Tracks the player's hit points and reacts to damage. Each hit restarts the hit particle effect,
 * lowers health, plays the injured sound and refreshes the HUD bar. A fatal hit marks the player
 * dead, clears both fight animation flags, hides the HUD, logs a design event and schedules the
 * level failure. The player object is then deactivated and replaced by a ragdoll spawned at the
 * same pose, which the main camera follows.
 */
using UnityEngine;

public class HealthPlayer : MonoBehaviour
{ 

    public int health = 100;
    private Animator m_Animator;
    private PlayerFightHandler m_fightHandler;
    public GameObject ragdoll;
    /// <summary>
    /// Maximum health captured in Start, which fullHealth later restores; it stays 0 until Start
    /// has run.
    /// </summary>
    private float totalhealth;

    public ParticleSystem hitEffect;

    // Use this for initialization

    void Start()
    {
        m_Animator = GetComponent<Animator>();
        m_fightHandler = GetComponent<PlayerFightHandler>();
        // Takes the Inspector value as the maximum, so with the default 100 fullHealth restores
        // health to 100.
        totalhealth = health;
    }
    public void fullHealth()
    {
        health = (int)totalhealth;
        UpdateHealthBar();
    }
    public void ApplyDamage(int damage)
    {
        // A player already at 0 ignores further hits, so a second ragdoll is never spawned.
        if (health > 0)
        {
            // Stopping before playing restarts the effect even while a previous hit's effect is
            // still running.
            hitEffect.Stop();
            hitEffect.Play();

            // Only a strictly positive remainder survives: with health 30, damage 29 leaves 1,
            // while damage 30 or more kills.
            if (health - damage > 0)
            {
                health -= damage;
                m_fightHandler.canAttack = true;
                SingeltonBase<SoundManager>.Instance.Injured();
            }
            else
            {
                SingeltonBase<SoundManager>.Instance.Injured();
                // Clamped to 0 so health never goes negative and the equality check below matches
                // a kill exactly.
                health = 0;
                SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.playerIsAlive = false;
                GetComponent<PlayerFightHandler>().HandleisGunFight(false);
                GetComponent<PlayerFightHandler>().HandleisMeleeFight(false);
                SingeltonBase<SubMenusManager>.Instance.DisableHud();
                SingeltonBase<GameManager>.Instance.gameplayScript.crashReason = 0;
                // Log Design Events To GameAnalytics
                SingeltonBase<GAManager>.Instance.LogDesignEvent("GangsterEvent:PlayerKilled:Level" + UserPrefs.currentLevel);
                SingeltonBase<GameManager>.Instance.gameplayScript.LevelFailWithDelay();
            }
            UpdateHealthBar();
            m_Animator.SetInteger("Health", health);
            if (health == 0)
            {
                // The live player is hidden before the ragdoll appears at its last position and
                // rotation, and the camera is retargeted to that ragdoll.
                gameObject.SetActive(false);
                GameObject ragd = Instantiate(ragdoll, transform.position, transform.rotation);
                SingeltonBase<GameManager>.Instance.gameplayScript.mainCamera.GetComponent<PlayerCamera>().target = ragd.transform;
            }
        }
    }
    public void UpdateHealthBar()
    {
        SingeltonBase<GameManager>.Instance.gameplayScript.hudListner.Set_HealthBar(health);
    }
    void DeathHandling()
    {
        m_Animator.enabled = false;
        GetComponent<ThirdPersonUserControl>().enabled = false;
        GetComponent<HealthPlayer>().enabled = false;
        GetComponent<PlayerFightHandler>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
    }
}
