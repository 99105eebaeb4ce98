using UnityEngine;

public class BrickChild : MonoBehaviour
{
    public Brick brick;
    [SerializeField]
    int vec = 1;
    private void OnTriggerStay(Collider col)
    {
        // Objects with any of these four tags are ignored.
        if (col.gameObject.tag == "ShootLineImage" || col.gameObject.tag == "ChildCollider" || col.gameObject.tag == "ShootBall" || col.gameObject.tag == "BrickChild")
        {
            return;
        }
        if (col.gameObject == brick.gameObject)
        {
            return;
        }
        // A child of the same brick is skipped, so one brick's parts never report hits on each
        // other.
        BrickChild bc = col.gameObject.GetComponent<BrickChild>();
        if (bc != null && bc.brick == brick)
        {
            return;
        }
        brick.ChildHitCall(vec);
    }
    /// <summary>
    /// Applies the same filters as OnTriggerStay to non-trigger contacts, every physics step while
    /// contact lasts.
    /// </summary>
    private void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "ShootLineImage" || col.gameObject.tag == "ChildCollider" || col.gameObject.tag == "ShootBall" || col.gameObject.tag == "BrickChild")
        {
            return;
        }
        if (col.gameObject == brick.gameObject)
        {
            return;
        }
        BrickChild bc = col.gameObject.GetComponent<BrickChild>();
        if (bc != null && bc.brick == brick)
        {
            return;
        }
        brick.ChildHitCall(vec);
    }
}
