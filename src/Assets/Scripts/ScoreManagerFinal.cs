/*
 * Shows the score in a text, adds a point for each collision with a berry-tagged object, and ends
 * the round on a pajaro-tagged one. Ending the round shows the game-over canvas, enables the retry
 * button and sets Time.timeScale to 0. Each frame, Update checks the milestone scores 5, 10 and 15
 * and shows a matching label. Once the score moves past a milestone, a hide coroutine clears the
 * labels in turn. Continue loads build index 3 and resumes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class ScoreManagerFinal : MonoBehaviour
{
    public TextMeshProUGUI scoreText;
    public Canvas gameOver;
    public int score;
    public TextMeshProUGUI showScore;
    public TextMeshProUGUI Great;
    public TextMeshProUGUI Fantastic;
    public TextMeshProUGUI Wonderful;

    public Button trye;

    public float time= 5f;

    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is global and survives scene loads, so it is reset here in case the
        // previous round ended at 0.
        Time.timeScale=1;
        scoreText.text=score.ToString()+ " POINTS";
        gameOver.GetComponent<Canvas>().enabled=false;
        trye.GetComponent<Button>().enabled=false;
        Great.GetComponent<TextMeshProUGUI>().enabled=false;
        Wonderful.GetComponent<TextMeshProUGUI>().enabled=false;
        Fantastic.GetComponent<TextMeshProUGUI>().enabled=false;
    }
    public void Continue()
    {
        SceneManager.LoadScene(3);
        Time.timeScale=1;
    }

    // Update is called once per frame
    void Update()
    {
        // Branch order matters here, because while Great is still shown the later checks are
        // skipped. At score 6 Great is still enabled, so hide starts and clears it after 0.5 s;
        // only after that can score 10 reach its own branch.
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
        }
        else if(score==15)
        {
            Fantastic.GetComponent<TextMeshProUGUI>().enabled=true;
        }else if(Fantastic.GetComponent<TextMeshProUGUI>().enabled)
        {
            StartCoroutine(hide());
        }
    }


      IEnumerator hide()
        {
            yield return new WaitForSeconds(0.5f);
            Great.GetComponent<TextMeshProUGUI>().enabled=false;
            yield return new WaitForSeconds(0.5f);
            Wonderful.GetComponent<TextMeshProUGUI>().enabled=false;
            yield return new WaitForSeconds(0.5f);
            Fantastic.GetComponent<TextMeshProUGUI>().enabled=false;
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
