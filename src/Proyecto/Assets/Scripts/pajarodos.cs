using UnityEngine;

public class pajarodos : MonoBehaviour
{
    Rigidbody2D rb;
    public GameObject pajaroflydosk;

    public float speedy =4.0f;
    
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(-speedy,0);
        // Each clone runs Start and schedules the next, so birds keep arriving every 6 seconds at
        // height 0.
        Invoke("PajaroCreationOne",6.0f);
      
    }

    void PajaroCreationOne ()
    {

        Instantiate(pajaroflydosk, new Vector2(15f, 0), Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
        void OnCollisionEnter2D(Collision2D collition){
        if(collition.gameObject.name=="Player" || collition.gameObject.name=="raya"){
          Destroy(gameObject);
        }
    }
}
