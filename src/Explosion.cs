/*
 * Plays one explosion's sound and score popup, then destroys the object once its Animator reaches
 * a state named "Finished". The spawner calls SetPlayExplosion with a crate type code and a score;
 * CrateTnt does this for each neighbour. Nothing plays unless soundsEnabled in GlobalValues is 1
 * and soundSource is set. In that case a clip is picked for the code and played, a score sprite is
 * spawned for a nonzero score, and soundSource2 is played too if it is set.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public AudioClip soundExplosionWoodBox;
    public AudioClip soundExplosionMetalBox1;
    public AudioClip soundExplosionMetalBox2;
    public AudioClip soundExplosionConcrete;

    public AudioClip soundExplosionTNT;
    public AudioClip soundExplosionScore;
    public AudioClip soundExplosionCrane;
    public AudioClip soundExplosionGoUp;
    public AudioClip soundExplosionGoDown;
    public AudioClip soundExplosionFastRefresh;

    public AudioClip soundExplosionBear;
    public AudioClip soundExplosionDevil1;
    public AudioClip soundExplosionDevil2;
    public AudioClip soundExplosionDevil3;
    public AudioClip soundExplosionDevil4;

    public AudioClip soundExplosionMartian;
    public AudioClip soundExplosionMartianHeart;

    public AudioSource soundSource;
    public AudioSource soundSource2;

    public GameObject spriteScore;

    // Use this for initialization
    void Start()
    { }

    // Update is called once per frame
    void Update()
    {
        // Checked on animator layer 0 every frame.
        if (this.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Finished"))
        {
            Destroy(gameObject);
        }
    }

    public void SetPlayExplosion(int boxId, int score)
    {
        if ((soundSource != null) && (GlobalValues.soundsEnabled == 1))
        {
            // Codes: 1 wood, 2 and 4 first and second steel sound, 3 concrete, 10 to 17 special
            // crates, 100 bear, 101 devil. Any other code keeps the clip the source already had.
            switch (boxId)
            {
                case 1: soundSource.clip = soundExplosionWoodBox; break;
                case 2: soundSource.clip = soundExplosionMetalBox1; break;
                case 4: soundSource.clip = soundExplosionMetalBox2; break;
                case 3: soundSource.clip = soundExplosionConcrete; break;
                case 10: soundSource.clip = soundExplosionTNT; break;
                case 11: soundSource.clip = soundExplosionScore; break;
                case 12: soundSource.clip = soundExplosionGoUp; break;
                case 13: soundSource.clip = soundExplosionCrane; break;
                case 14: soundSource.clip = soundExplosionGoDown; break;
                case 15: soundSource.clip = soundExplosionFastRefresh; break;

                case 16: soundSource.clip = soundExplosionMartian; break;
                case 17: soundSource.clip = soundExplosionMartianHeart; break;

                case 100: soundSource.clip = soundExplosionBear; break;
                case 101:
                    // Range(0, 3) gives 0, 1 or 2, picking one of three devil clips.
                    int devilRandomSoundID = Random.Range(0, 3);
                    switch (devilRandomSoundID)
                    {
                        case 0: soundSource.clip = soundExplosionDevil2; break;
                        case 1: soundSource.clip = soundExplosionDevil3; break;
                        case 2: soundSource.clip = soundExplosionDevil4; break;
                    }
                    break;
            }

            soundSource.Play();

            //--- Show score sprite
            if (score != 0)
            {
                // The score popup is created inside the sound branch, so no score appears while
                // sounds are off.
                GameObject crateScore = Instantiate(spriteScore, transform.position, Quaternion.Euler(0, 0, 0)) as GameObject;

                crateScore.GetComponent<SpriteScore>().SetScore(score);
            }

            if (soundSource2 != null)
            {
                soundSource2.Play();
            }
        }
    }
}
