/*
 * A projectile that rises at movingSpeed units per second. It destroys itself when it touches an
 * object tagged "Brick", by either a collision or a trigger.
 */
using UnityEngine;

public class DropItemShot : MonoBehaviour 
{
	public GameObject normalEffect;
    public GameObject specialEffect;

    public float movingSpeed = 5f;
    private void Update()
    {
        float s = movingSpeed * Time.deltaTime;
        transform.position = new Vector3(transform.position.x, transform.position.y + s, transform.position.z);
    }

    private void OnCollisionEnter(Collision col)
    {
        this.OtherHit(col.gameObject);
    }

    private void OnTriggerEnter( Collider col )
    {
        this.OtherHit(col.gameObject);
    }

    /// <summary>
    /// Only the shot is destroyed here; this method does nothing to the brick it hit.
    /// </summary>
    private void OtherHit(GameObject go)
    {
        if (go.tag == "Brick")
        {
            Destroy(gameObject);
        }
    }
}
