/*
 * Keeps a fridge door's open flag and fires the parent Animator's Open trigger whenever PlayerGrab
 * calls OpenCloseDoor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fridge : MonoBehaviour
{
    private bool doorOpen;
    private Animator anim;
    
   void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

        public void OpenCloseDoor()
    {
        // Both branches fire the same trigger, so only the stored flag tells opening from closing.
        if(doorOpen)
        {
            GetComponentInParent<Animator>().SetTrigger("Open");
            doorOpen = false;
        }
        else
        {
            GetComponentInParent<Animator>().SetTrigger("Open");
            doorOpen = true;
        }
    }

}
