using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes each image jump along y = start + h * t * (1 - t), peaking h / 4 above start at t = 0.5. t
/// advances jumpingTime per second and wraps at 1, so by default a jump lasts 10 seconds and peaks
/// 2.5 units high.
/// </summary>
public class JumpingBear : MonoBehaviour
{
    public GameObject[] images;

    public float jumpingHeight = 10f;

    public float jumpingTime = 0.1f;

    public float jumpingDelay = 0.5f;

    public float[] times;

    float startPosY;

    // Use this for initialization
    void Start()
    {
        float randomOffset = Random.value;

        startPosY = this.transform.position.y;

        times = new float[images.Length];

        for (int i = 0; i < times.Length; i++)
        {
            // Image i starts i * jumpingDelay plus a shared random offset below zero, and stays
            // still until its t turns positive.
            times[i] = -i * jumpingDelay - randomOffset;
        }
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < images.Length; i++)
        {
            times[i] += Time.deltaTime * jumpingTime;

            if (times[i] > 1)
            {
                times[i] -= 1f;
            }

            if (times[i] >= 0)
            {
                Vector3 pos = images[i].transform.position;

                // The jump height is measured from this object's starting height, not from each
                // image's own.
                float actY = startPosY - jumpingHeight * times[i] * times[i] + jumpingHeight * times[i];

                images[i].transform.position = new Vector3(pos.x, actY, pos.z);
            }
        }
    }
}
