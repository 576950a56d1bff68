/*
 * Drives a falling projectile that moves diagonally downward each frame once initialized. When it
 * reaches a height picked at random, it spawns an explosion under the play view and destroys
 * itself.
 */
using System;
using UnityEngine;

public class ColliderSkillYukionna : MonoBehaviour
{
    public GameObject explosion;

    public Transform[] blizzard;

    float x_speed;
    
    float y_speed;
            
    float finishPosY;

    bool IS_INIT;

    public void InitSkill( bool isPlsyer )
    {
        IS_INIT = true;
        SoundManager.Instance.ActiveSkillMeteorDrop();
        this.transform.rotation = Quaternion.identity;

        // Player casts tilt 25 degrees and drift right; enemy casts tilt -25 degrees and drift
        // left. Either way the fall speed is twice the sideways speed.
        if ( isPlsyer )
        {            
            this.transform.Rotate(0, 0, 25);
            x_speed = (5.0f) * StatesSpeed.BASE_WEIGHTED_SPEED;            
        }
        else
        {           
            this.transform.Rotate(0, 0, -25);
            x_speed = -( 5.0f ) * StatesSpeed.BASE_WEIGHTED_SPEED;            
        }
        
        y_speed = ( 10.0f ) * StatesSpeed.BASE_WEIGHTED_SPEED;       
        // The explosion height is picked per cast, between 2.25 and 3.0.
        finishPosY = UnityEngine.Random.Range(2.25f, 3.0f);        
    }

    // Update is called once per frame
    void Update()
    {
        if ( IS_INIT == false)
            return;
        
        this.transform.position = new Vector3(this.transform.position.x + x_speed * Time.deltaTime, this.transform.position.y - y_speed * Time.deltaTime, this.transform.position.z);
        // This fires on the first frame at or below finishPosY plus 0.01, so a long frame can
        // carry the projectile slightly past that height.
        if (this.transform.position.y - finishPosY <= 0.01)
        {            
            SoundManager.Instance.ActiveSkillMeteorExplosion();
            Instantiate(explosion, new Vector3(this.transform.position.x, this.transform.position.y - 0.05f, this.transform.position.z), Quaternion.identity, Singleton<Manager_StagePlay>.Instance.PlayView.transform);

            Destroy(this.gameObject);
        }
    }    
}
