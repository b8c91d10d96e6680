using UnityEngine;

public class movingBerry : MonoBehaviour
{
    /// <summary>
    /// Holds a prefab reference only; the other methods are empty.
    /// </summary>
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
