using UnityEngine;
using UnityEngine.SceneManagement;

public class Microw_Button_Rota : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire1")){
            Debug.Log("Hola");
            // Every Fire1 click turns this object 37 degrees, whatever the player aims at.
            transform.Rotate(Vector3.forward * 37);
        }
    }
}
