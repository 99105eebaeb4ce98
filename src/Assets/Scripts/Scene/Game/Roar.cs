/*
 * Moves a projectile in a straight line toward the MovingBar found at spawn. It is removed once it
 * drops below y -4.5 or touches an object tagged MovingBar.
 */
using UnityEngine;

public class Roar : MonoBehaviour
{
    public bool jellyBallFlg;
    public bool sporeFlg;
    [SerializeField]
    private float movingSpeed = 2f;
    /// <summary>
    /// Default heading when the scene has no MovingBar.
    /// </summary>
    private Vector3 moveVec = Vector3.down;

    private void Start()
    {
        //バーに向かって飛ぶ
        MovingBar movingBar = FindObjectOfType<MovingBar>();
        if (movingBar != null)
        {
            // The direction is fixed here once, so later bar movement is not followed.
            moveVec = (movingBar.transform.position - transform.position).normalized;
        }
    }

    private void Update()
    {
        transform.position += moveVec * movingSpeed * Time.deltaTime;

        if (transform.position.y < -4.5f)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "MovingBar")
        {
            Destroy(gameObject);
        }
    }
}
