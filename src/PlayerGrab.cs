/*
 * Casts a ray from the screen center along the camera's forward direction, up to grabRange, when a
 * button is pressed. On Fire1 it acts on the hit object's tag: it grabs Grabbable objects, starts
 * or quits the game, or passes door, wheel and send clicks to the parent Microwave or Fridge.
 * Fire2 turns the wheels back. A held object is made kinematic and snapped to rayEnd until Fire1
 * is released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerGrab : MonoBehaviour
{
    public Transform rayEnd;

    private Camera fpsCam;

    [SerializeField]
    private bool grabbed;

    private GameObject grabbedObject;
    public float grabRange = 50f;

    void Start()
    {
        // The Camera is looked for on this object first, then on its parents.
        fpsCam = GetComponentInParent<Camera>();
    }

    void Update()
    {
        // This runs before input handling, so a newly grabbed object starts following rayEnd on
        // the next frame.
        if(grabbedObject != null){
            grabbedObject.transform.position = rayEnd.transform.position;
        }
    
        // The !grabbed guard blocks every click, buttons included, while something is held.
        if(Input.GetButtonDown("Fire1") && !grabbed)
        {
            Vector3 rayCenterOrigin = fpsCam.ViewportToWorldPoint(new Vector3(.5f, .5f, 0));
        	RaycastHit hit;

            if(Physics.Raycast(rayCenterOrigin, fpsCam.transform.forward, out hit, grabRange))
            {
                if(hit.collider.gameObject.tag=="StartGame"){
                    SceneManager.LoadScene("Main");
                }
                if(hit.collider.gameObject.tag == "Grabbable")
                {
                    grabbed = true;
                    grabbedObject = hit.collider.gameObject;
                    grabbedObject.GetComponent<Rigidbody>().isKinematic = true;
                }
                if(hit.collider.gameObject.tag=="OpenButton"){
                    hit.collider.gameObject.GetComponentInParent<Microwave>().OpenCloseDoor();
                }

                // BigWheel adds 100 and LittleWheel adds 10; each click also turns the wheel 37
                // degrees, so its rotation follows the count.
                if(hit.collider.gameObject.tag=="BigWheel"){
                    hit.collider.gameObject.GetComponentInParent<Microwave>().Timer(100);
                    hit.collider.gameObject.transform.Rotate(Vector3.forward * 37);
                }

                if(hit.collider.gameObject.tag=="LittleWheel"){
                    hit.collider.gameObject.GetComponentInParent<Microwave>().Timer(10);
                    hit.collider.gameObject.transform.Rotate(Vector3.forward * 37);
                }

                if(hit.collider.gameObject.tag=="SendButton"){
                    hit.collider.gameObject.GetComponentInParent<Microwave>().CheckItemNumber();
                }

                if(hit.collider.gameObject.tag=="FridgeDoor"){
                    
                    hit.collider.gameObject.GetComponentInParent<Fridge>().OpenCloseDoor();
                    Debug.Log("Hola");
                }

                if(hit.collider.gameObject.tag=="Finish"){
                    Application.Quit();
                }
            }

            
        }
        if(Input.GetButtonDown("Fire2") && !grabbed)
        {
            Vector3 rayCenterOrigin = fpsCam.ViewportToWorldPoint(new Vector3(.5f, .5f, 0));
        	RaycastHit hit;

            if(Physics.Raycast(rayCenterOrigin, fpsCam.transform.forward, out hit, grabRange))
            {
                

                // This mirrors the Fire1 wheel cases by subtracting the same amounts and rotating
                // back; starting from 0, one click here gives -100.
                if(hit.collider.gameObject.tag=="BigWheel"){
                    hit.collider.gameObject.GetComponentInParent<Microwave>().Timer(-100);
                    hit.collider.gameObject.transform.Rotate(Vector3.forward * -37);
                }

                if(hit.collider.gameObject.tag=="LittleWheel"){
                    hit.collider.gameObject.GetComponentInParent<Microwave>().Timer(-10);
                    hit.collider.gameObject.transform.Rotate(Vector3.forward * -37);
                }
            }
        }
        

        if(Input.GetButtonUp("Fire1") && grabbed)
        {
            // Releasing Fire1 hands the object back to physics at the spot where it was held.
            grabbedObject.GetComponent<Rigidbody>().isKinematic = false;
            grabbedObject = null;
            grabbed = false;
        }
    }
    
}
