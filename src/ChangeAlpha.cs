using UnityEngine;

public class ChangeAlpha : MonoBehaviour
{
  

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void   ChangeAlphe()
    {
        if(GetComponent<Renderer>()!=null)
        {
            // .material gives this renderer its own material copy, so other users of the shared
            // material are unaffected; the tint resets to white at 20% alpha.
            GetComponent<Renderer>().material.color =new Color(1.0f,1.0f,1.0f,0.2f);
        }
    }
    public void ResetAlphe()
    {
        if (GetComponent<Renderer>() != null)
        {
            GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
    }
}
