/*
 * Same drift as the balloon effect, but alpha falls at 1.0 per second, so the sprite is gone after
 * about one second, or sooner above y = 9.
 */
using UnityEngine;

public class ExplosionBear : MonoBehaviour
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

        alpha -= 1.0f * Time.deltaTime;

        if ((transform.position.y > 9) || (alpha < 0))
        {
            Destroy(gameObject);
        }
    }
}
