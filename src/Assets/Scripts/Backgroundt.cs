using UnityEngine;

public class Backgroundt : MonoBehaviour
{
    public float scrollSpeed=0.1f;
    float offset;
    Material mat;
    // Start is called before the first frame update
    void Start()
    {
        mat = GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        // At the default 0.1 the texture moves 0.01 UV units per second; Time.deltaTime keeps it
        // independent of frame rate.
        offset+=Time.deltaTime*scrollSpeed/10;
        mat.SetTextureOffset("_MainTex",new Vector2(offset,0));
    }
}
