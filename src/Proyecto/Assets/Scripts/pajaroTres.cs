/*
 * Moves this bird left at a fixed speed and drives a timed sequence. A counter rises once per
 * second of scaled time, and more birds are spawned at x 5 on set seconds. At 80 seconds a win
 * panel with two texts appears and time is paused. Touching the object named Player or raya, or
 * being clicked, destroys this bird.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;


public class pajaroTres : MonoBehaviour
{
    Rigidbody2D rb;
    public GameObject pajarofly;
    protected float Timer ;
    float progress = 0;
    public float speed = 2.0f;

    public Canvas PanelCanvas;
    public TextMeshProUGUI Congratulations;
    public TextMeshProUGUI YouAre;

    // Start is called before the first frame update
    void Start()
    {
        PanelCanvas.GetComponent<Canvas>().enabled = false;
        Congratulations.GetComponent<TextMeshProUGUI>().enabled = false;
        YouAre.GetComponent<TextMeshProUGUI>().enabled = false;
        // Runs on the win text, so the spawns and the win go on once this bird is destroyed.
        Congratulations.StartCoroutine(SpawnTimer());

        rb = GetComponent<Rigidbody2D>();
        rb.velocity=new Vector2(-speed,0);

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Counts whole seconds in a float; increments of 1 stay exact, so the == checks match. Spawns
    /// come at 1, 10, 20, 30, 40 and 60 s. After 80 s, the timeScale of 0 keeps the next wait from
    /// ending, so the loop goes no further.
    /// </summary>
    IEnumerator SpawnTimer()
    {
        for (; ; )
        {
            yield return new WaitForSeconds(1.0f);
            progress++;
            if (progress == 1.0f)
            {
                // If pajarofly carries this script, each spawned bird starts its own timer too.
                Instantiate(pajarofly, new Vector2(5f, -2f), Quaternion.identity);
            }
                if (progress == 10.0f)
            {
                Instantiate(pajarofly, new Vector2(5f, -4f), Quaternion.identity);
            }
                if (progress == 20.0f)
            {
                Instantiate(pajarofly, new Vector2(5f, 0f), Quaternion.identity);
            }
            if (progress == 30.0f)
            {
                Instantiate(pajarofly, new Vector2(5f, 2f), Quaternion.identity);
            }
            if (progress == 40.0f)
            {
                Instantiate(pajarofly, new Vector2(5f, 4f), Quaternion.identity);
            }
            
            if (progress == 60.0f)
            {
                // A random height between the two bounds, unlike the fixed heights above.
                float numy = Random.Range(1.0f, -4.0f);
                Instantiate(pajarofly, new Vector2(5f, numy), Quaternion.identity);
            }
             if (progress == 80.0f)
            {
                PanelCanvas.GetComponent<Canvas>().enabled = true;
                Congratulations.GetComponent<TextMeshProUGUI>().enabled = true;
                YouAre.GetComponent<TextMeshProUGUI>().enabled = true;
        
                Time.timeScale=0;
            }

        }
    }
    void OnCollisionEnter2D(Collision2D collition){
        if(collition.gameObject.name=="Player" || collition.gameObject.name=="raya"){
          Destroy(gameObject);
        }
    }

    void OnMouseDown() {
        Destroy(gameObject);
    }
    void PajaroCreationOne ()
    {
    }
}
