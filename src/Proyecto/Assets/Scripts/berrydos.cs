using UnityEngine;

public class berrydos : MonoBehaviour
{
    Rigidbody2D rb;
    public GameObject berrydosk;

    public float speedo=3.0f;
    

    // Start is called before the first frame update
    void Start()
    {
        rb=GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(-speedo,0);
                        // Every clone schedules the next one, so berries keep arriving every 6
                        // seconds at height 1.5.
                        Invoke("BerryCreation",6.0f);
        
    }

    void BerryCreation()
    {
            Instantiate(berrydosk, new Vector2(15f, 1.5f), Quaternion.identity);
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
