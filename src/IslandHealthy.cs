/*
 * Player health with a shield rule. While the player is red or blue, any hit above 1 only turns
 * them back to normal and blocks damage for 0.1 s. Other hits, including the 1-point timed drain,
 * cost health, gated by the invulnerability timer. Reaching zero runs the base class's zero-health
 * action.
 */
using UnityEngine;

public class IslandHealthy : SimpleHealth
{
    private bool isCanDamage = true;

    public override void Damage(int amount)
    {
        if (isInvincible || !isCanDamage) return;

        // Example: Damage(2) on a red character sets normal and keeps health; the same call on the
        // normal character with health 3 leaves 1.
        if (amount > 1 && CharacterManager.getCurrentCharacter() != CharacterManager.Character.normal)
        {
            CharacterManager.setCurrentCharacter(CharacterManager.Character.normal);
            CharacterManager.changeCharacterUI(transform.gameObject, CharacterManager.Character.normal);
            // The 0.1 s lock stops the same contact from also taking health right after the swap.
            isCanDamage = false;
            Invoke("ChangeCanDamageState", 0.1f);
        }
        else
        {
            if (invulnerableTimer <= 0.0f)
            {

                int pre = health;
                // Mathf.Abs makes a negative amount hurt as well.
                health -= Mathf.Abs(amount);
                if (health <= 0)
                {
                    health = 0;
                }
                if (healthBar != null)
                {
                    healthBar.AnimateHealthChange(pre, health);
                }
                if (health <= 0)
                {
                    DoZeroHealthAction();
                }
                // The timer is reset only when health is actually taken.
                invulnerableTimer = invulnerableTime;
            }
        }
    }

    private void ChangeCanDamageState()
    {
        isCanDamage = true;
    }

    /// <summary>
    /// A fruit gives one life back, up to maxHealth.
    /// </summary>
    public void addALife()
    {
        int pre = health;
        health = Mathf.Min(health + 1, maxHealth);
        if (healthBar != null)
        {
            healthBar.AnimateHealthChange(pre, health);
        }
    }

    /// <summary>
    /// Sent by DoZeroHealthAction: the run ends.
    /// </summary>
    void Died()
    {
        GameCommonVar.getGameManager().OnCharacterDied();
    }
}
