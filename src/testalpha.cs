using UnityEngine;

public class testalpha : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Tints this renderer's own material copy white at 20% alpha.
        this.GetComponent<Renderer>().material.color = new Color(1.0f,1.0f,1.0f,0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
