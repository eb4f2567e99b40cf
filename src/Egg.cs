/*
 * An egg pickup that stays a kinematic trigger until the player's HitBox touches it. It then
 * becomes a solid physics body thrown up and along +x. After 1.1 seconds its children are moved up
 * to the egg's parent and activated, and the egg is deactivated, so the contents appear wherever
 * the egg is then. OnEnable resets this state each time the egg is shown again.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class Egg : MonoBehaviour
{
    private bool checkColliderWithFloor;

    void OnEnable()
    {
        init();
    }

    void init()
    {
        checkColliderWithFloor = false;
        collider.isTrigger = true;
        rigidbody.isKinematic = true;
        rigidbody.useGravity = false;
    }

    void OnTriggerEnter(Collider other)
    {
        HitBox hitbox = other.gameObject.GetComponent<HitBox>();
        // The flag makes the launch happen only once per enable.
        if (hitbox != null && !checkColliderWithFloor)
        {
            Debug.Log("OnTriggerEnter with egg");
            rigidbody.isKinematic = false;
            rigidbody.useGravity = true;
            // An impulse of (20, 20, 0) throws the egg up and forward along +x.
            rigidbody.AddForce(new Vector3(20f, 20f, 0f), ForceMode.Impulse);
            checkColliderWithFloor = true;
            collider.isTrigger = false;
            StartCoroutine(DoEnableCollider());
        }
    }

    IEnumerator DoEnableCollider()
    {
        yield return new WaitForSeconds(1.1f);

        // The children are walked from a copy, since moving one up takes it out of the egg's list.
        foreach (Transform child in transform.Cast<Transform>().ToArray())
        {
            child.parent = transform.parent;
            child.gameObject.SetActive(true);
        }

        gameObject.SetActive(false);
    }
}
