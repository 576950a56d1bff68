/*
 * Each frame, moves a meteor right and down at speeds scaled by StatesSpeed.BASE_WEIGHTED_SPEED.
 * When it reaches a random stop height, it plays the explosion sound and spawns the explosion
 * prefab 0.05 below itself under the play view. It then destroys itself. Start plays the drop
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class effect_meteor : MonoBehaviour
{
    public float x_speed;
    public float y_speed;

    public GameObject explosion;

    private float finishPosY;
    // Use this for initialization
    void Start()
    {
        SoundManager.Instance.ActiveSkillMeteorDrop();
        x_speed = 5.0f * StatesSpeed.BASE_WEIGHTED_SPEED;
        y_speed = 10.0f * StatesSpeed.BASE_WEIGHTED_SPEED;
        // The stop height is drawn once, between 2.5 and 3.2.
        finishPosY = Random.Range(2.5f, 3.2f);
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position = new Vector3(this.transform.position.x + x_speed * Time.deltaTime,
                                                     this.transform.position.y - y_speed * Time.deltaTime,
                                                     this.transform.position.z);
        // Fires on the first frame when y is within 0.01 above the stop height or below it. A
        // large frame step can therefore land the meteor under that height.
        if ((this.transform.position.y - finishPosY) <= 0.01)
        {
            SoundManager.Instance.ActiveSkillMeteorExplosion();
            Instantiate(explosion, new Vector3(this.transform.position.x,
                                                                this.transform.position.y - 0.05f,
                                                                this.transform.position.z),
                                                                Quaternion.identity,
                                                                Manager_StagePlay.Instance.PlayView.transform);
            Destroy(this.gameObject);
        }
    }
}
