/*
 * Each frame raises the sprite by a step that grows by 0.05 per second and fades its alpha from 1
 * at 0.5 per second. The sprite is destroyed after about two seconds, or sooner if it passes y =
 * 9.
 */
using UnityEngine;

public class ExplosionBaloon : MonoBehaviour
{
    float acceleration;

    float alpha = 1f;

    void Start()
    {
    }

    void Update()
    {
        acceleration += 0.05f * Time.deltaTime;

        transform.position = new Vector3(transform.position.x, transform.position.y + acceleration, transform.position.z);
        
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, alpha);

        alpha -= 0.5f * Time.deltaTime;

        if ((transform.position.y > 9) || (alpha < 0))
        {
            Destroy(gameObject);
        }
    }
}
