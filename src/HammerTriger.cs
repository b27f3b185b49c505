/*
 * When a collider tagged Obstacle enters this trigger, enables this object's Animator, calls
 * Play(0) on it and starts a coroutine that disables the Animator again 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HammerTriger : MonoBehaviour
{
    private Animator Rift;
    // Start is called before the first frame update
    void Start()
    {
        Rift = GetComponent<Animator>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Obstacle")
        {
            Debug.Log("碰撞到裂痕");
            Rift.enabled = true;
            Rift.Play(0);
            // Stopping the named coroutine first restarts the 1.5-second timer on each repeated
            // hit.
            StopCoroutine("DelayFinshAnimation");
            StartCoroutine("DelayFinshAnimation");
        }
      
    }

    IEnumerator DelayFinshAnimation()
    {
        yield return new WaitForSeconds(1.5f);
        Rift.enabled = false;
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
