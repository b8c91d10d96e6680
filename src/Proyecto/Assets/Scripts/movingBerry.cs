using UnityEngine;

public class movingBerrt : MonoBehaviour
{
    public GameObject berryq;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



}
