// Stand-in for the raycast platform-controller asset: the character controller, platforms, health
// and hit box as the game calls them. The controller moves by its Velocity while it is active, and
// a raised Velocity.y falls back under gravity to the height it runs at.
using UnityEngine;

public enum CollisionDirection { above, below, left, right }

public class RaycastCollider
{
    public float distance;
    public CollisionDirection direction;
}

public class RaycastCharacterController : MonoBehaviour
{
    public RaycastCollider[] feetColliders = new RaycastCollider[0];
    public bool controllerActive;
    public Vector2 Velocity;
    public float gravity = 30f;
    private float runHeight;

    void Start()
    {
        runHeight = transform.position.y;
    }

    void Update()
    {
        if (!controllerActive) return;
        Vector3 pos = transform.position;
        if (pos.y > runHeight || Velocity.y > 0) Velocity.y -= gravity * Time.deltaTime;
        pos += (Vector3)Velocity * Time.deltaTime;
        if (pos.y <= runHeight)
        {
            pos.y = runHeight;
            Velocity.y = 0;
        }
        transform.position = pos;
    }
}

public class Platform : MonoBehaviour
{
    public virtual void DoAction(RaycastCollider collider, RaycastCharacterController character)
    {
    }
}

public class CharacterHealth : MonoBehaviour
{
    public CALVIVO_HealthyUI healthBar;

    public virtual void Damage(int amount)
    {
    }
}

public class SimpleHealth : CharacterHealth
{
    public int maxHealth = 3;
    public int health;
    public bool isInvincible;
    public float invulnerableTime = 1f;
    public float invulnerableTimer;

    void Awake()
    {
        health = maxHealth;
    }

    void Update()
    {
        if (invulnerableTimer > 0) invulnerableTimer -= Time.deltaTime;
    }

    /// <summary>Tells the character's own scripts that it died.</summary>
    protected void DoZeroHealthAction()
    {
        SendMessage("Died");
    }
}

public class HitBox : MonoBehaviour
{
    public SimpleHealth simplehealth;

    public void Damage(int amount)
    {
        simplehealth.Damage(amount);
    }
}

public class TouchController : MonoBehaviour
{
    /// <summary>The touch buttons; the first is the axe button.</summary>
    public Transform[] buttons = new Transform[0];
}
