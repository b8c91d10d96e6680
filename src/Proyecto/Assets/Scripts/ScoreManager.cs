/*
 * Runs the first stage's score: berry-tagged collisions add a point to the shown total. A
 * pajaro-tagged collision shows the game-over canvas, enables retry and pauses time. Update shows
 * Great at 5 and Wonderful at 10, hiding each through a coroutine once the score moves on. At 15
 * it shows the congratulations text and next-stage canvas and pauses. Continue loads build index 1
 * with time restored, and NextStage loads index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class ScoreManager : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    public Canvas gameOver;
    public Canvas Nstage;
    int score;
    public  TextMeshProUGUI showScore;
    public TextMeshProUGUI Great;
    public TextMeshProUGUI Wonderful;
    public Button trye;
    public Button Next;
    public  TextMeshProUGUI Congrats;

    public float time= 5f;

    // Start is called before the first frame update
    void Start()

    {
        // Unlike the other score scripts, Start leaves Time.timeScale as it is, so Continue sets
        // it back to 1 itself.
        scoreText.text=score.ToString()+ " POINTS";
        gameOver.GetComponent<Canvas>().enabled=false;
        trye.GetComponent<Button>().enabled=false;
        Great.GetComponent<TextMeshProUGUI>().enabled=false;
        Wonderful.GetComponent<TextMeshProUGUI>().enabled=false;
        Next.GetComponent<Button>().enabled=false;
        Congrats.GetComponent<TextMeshProUGUI>().enabled=false;
        Nstage.GetComponent<Canvas>().enabled=false;
    }
    public void Continue()
    {
        SceneManager.LoadScene(1);
        Time.timeScale=1;
    }
    public void NextStage()
    {
        // Time.timeScale is still 0 from the score-15 branch and carries into the loaded scene.
        SceneManager.LoadScene(2);
    }

    // Update is called once per frame
    void Update()
    {
        if(score==5)
        {
           
            Great.GetComponent<TextMeshProUGUI>().enabled=true;
        }else if(Great.GetComponent<TextMeshProUGUI>().enabled)
        {
            StartCoroutine(hide());
        }else if(score==10)
        {
            Wonderful.GetComponent<TextMeshProUGUI>().enabled=true;
        }
        else if(Wonderful.GetComponent<TextMeshProUGUI>().enabled)
        {
            StartCoroutine(hide());
        }else if(score==15)
        {            
            // Reached at 15 only when neither label is showing; with no Fantastic label here, 15
            // is this stage's goal.
            Congrats.GetComponent<TextMeshProUGUI>().enabled=true;
            Next.GetComponent<Button>().enabled=true;
            Nstage.GetComponent<Canvas>().enabled=true;
            Time.timeScale=0;
        }

    }
      IEnumerator hide()
        {
            yield return new WaitForSeconds(0.5f);
            Great.GetComponent<TextMeshProUGUI>().enabled=false;
            yield return new WaitForSeconds(0.5f);
            Wonderful.GetComponent<TextMeshProUGUI>().enabled=false;
        }

    public void AddPoint()
    {
        score++;
        scoreText.text=score.ToString()+ " POINTS";
    }

    void OnCollisionEnter2D(Collision2D collition){
        if(collition.gameObject.tag=="berry"){
            AddPoint();
        }
        if(collition.gameObject.tag=="pajaro"){
            gameOver.GetComponent<Canvas>().enabled=true;
            trye.GetComponent<Button>().enabled = true;
            showScore.text=score.ToString()+ " POINTS";
            Time.timeScale=0;           
        }
    }
}
