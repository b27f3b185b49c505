/*
 * In Awake, replaces RevivePosition with this object's direct children in hierarchy order, so any
 * Inspector-assigned array is discarded, and exposes the component as a static Instance.
 */
using UnityEngine;

public class RevivePositionControl : MonoBehaviour
{
    public static RevivePositionControl Instance;
    [Header("所有的复活点")]
    public Transform[] RevivePosition;
    private void Awake()
    {
        Instance = this;
        RevivePosition = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            RevivePosition[i] = transform.GetChild(i);
        }
    }

    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
}
