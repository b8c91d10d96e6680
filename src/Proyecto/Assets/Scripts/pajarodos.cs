using UnityEngine;

public class pajarodos : MonoBehaviour
{
    Rigidbody2D pajarohue;
    public GameObject pajaroflydosk;

    public float speedy =4.0f;
    
    // Start is called before the first frame update
    void Start()
    {
        pajarohue = GetComponent<Rigidbody2D>();
        pajarohue.velocity=new Vector2(-speedy,0);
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
