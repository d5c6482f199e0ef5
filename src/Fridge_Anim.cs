/*
 * Fires the Open trigger on this object's Animator each time Fire1 is pressed, wherever the player
 * is looking.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fridge_Anim : MonoBehaviour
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
            anim.SetTrigger("Open");
        }
    }
}
