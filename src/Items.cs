/*
 * Carries the itemNumber and date that Microwave compares; touching a Respawn-tagged trigger moves
 * the item to spawnPoint.
 */
using UnityEngine;

public class Items : MonoBehaviour
{
    public int itemNumber;
    public int date;
    public GameObject spawnPoint;

        private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Respawn")
        {
            transform.position = spawnPoint.transform.position;
        }

    }

}
