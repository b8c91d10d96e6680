/*
 * Controls the player. Background music starts at once, and a mouse click sets an upward velocity
 * only while touching the object named rayad. Berry-tagged hits play a sound, and a pajaro-tagged
 * hit stops the music.
 */
using UnityEngine;

public class tree : MonoBehaviour
{
    public Rigidbody2D rb;
    public float jumpAmount=20f;
    bool jumping;
    [SerializeField] private AudioSource SoundBerry;
    [SerializeField] private AudioSource Bmusic;

    // Start is called before the first frame update
    void Start()
    {
        Bmusic.Play();
        
    }

    // Update is called once per frame
    void Update()
    {
       if(Input.GetMouseButtonDown(0)&& jumping){
        // Horizontal velocity is kept; only the vertical part is replaced.
        rb.velocity=new Vector2(rb.velocity.x,jumpAmount);
       } 
    }
    void OnCollisionEnter2D(Collision2D collition){
        if(collition.gameObject.name=="rayad"){
            jumping=true;
        }
        if(collition.gameObject.tag=="berry"){
          SoundBerry.Play();
        }
        if(collition.gameObject.tag=="pajaro"){
            Bmusic.Stop();
        }
    }

    void OnCollisionExit2D(Collision2D collision){
        if(collision.gameObject.name=="rayad"){
            jumping=false;
        }
    }
}
