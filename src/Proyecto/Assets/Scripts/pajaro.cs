using UnityEngine;

public class pajaro : MonoBehaviour
{
    Rigidbody2D rb;
    public GameObject pajarofly;

    public float speed =4.0f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(-speed,0);
        // The spawned bird runs Start as well, so birds keep coming every 4 seconds at height
        // -3.5.
        Invoke("PajaroCreationOne",4.0f);
      
    }

    void PajaroCreationOne ()
    {

        Instantiate(pajarofly, new Vector2(15f, -3.5f), Quaternion.identity);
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
