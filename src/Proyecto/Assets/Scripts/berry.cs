using UnityEngine;

public class berry : MonoBehaviour
{
    Rigidbody2D rb;
    public GameObject berryq;

    public float speed=3.0f;
    

    // Start is called before the first frame update
    void Start()
    {
        rb=GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(-speed,0);


            // Each clone runs Start too, so a new berry appears every 4 seconds at a fixed height
            // of 2.5.
            Invoke("BerryCreation",4.0f);
        
    }

    void BerryCreation()
    {
            Instantiate(berryq, new Vector2(15f, 2.5f), Quaternion.identity);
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
