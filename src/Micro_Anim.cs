/*
 * Drives the microwave Animator from raw input checked each frame: Fire1 fires the Button trigger
 * and Fire2 fires the Door trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Micro_Anim : MonoBehaviour
{
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire1")){
            Debug.Log("Hola");
            anim.SetTrigger("Button");
        }
                if(Input.GetButtonDown("Fire2")){
            Debug.Log("Hola");
            anim.SetTrigger("Door");
        }
    }

}
