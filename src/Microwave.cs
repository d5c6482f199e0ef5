/*
 * Runs the microwave delivery check. Trigger events fill two item slots, the wheels adjust a timer
 * through Timer, and CheckItemNumber pays out money when the two items share a type and the timer
 * equals their date. PlayerGrab calls the public methods from raycast clicks, and Update copies
 * the timer into the UI text each frame. Opening the door disables the box collider and empties
 * both slots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Microwave : MonoBehaviour
{
    public Text timerText;    
    public AudioClip selection;
    public AudioClip itemSent;
    public AudioClip openDoor;
    public GameObject money;
    public GameObject spawnPoint;

    private int timerN;
    [SerializeField]
    
    private GameObject item1;
    [SerializeField]
    private GameObject item2;

    private bool doorOpen;
    private AudioSource audio;


   
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void Update()
    {

        timerText.text = timerN.ToString();

    }

    
    
     public void CheckItemNumber()
    {
        audio.PlayOneShot(selection);

        // Both slots must be filled with matching itemNumber, and only item1's date is compared;
        // for example, a date of 120 needs one big-wheel click (+100) and two little-wheel clicks
        // (+20).
        if(item1 != null && item2 != null && item1.GetComponent<Items>().itemNumber == item2.GetComponent<Items>().itemNumber)
        {
            if(item1.GetComponent<Items>().date == timerN)
            {
                audio.PlayOneShot(itemSent);
                StartCoroutine(DestroyItems());
                Instantiate(money, spawnPoint.transform.position, Quaternion.identity);
            }

        }
        else
        {
            //click incorrecto
        }

        // The timer resets after every send, whether or not it matched.
        timerN = 0;
    }

    
    private void OnTriggerEnter(Collider col)
    {
        //Collider de la microhondas

        if(col.GetComponent<Items>() == null){
            return;
        }
         
        // An item entering while both slots are full is not registered.
        if(item1 == null )
        { 
            item1 = col.gameObject;
        }
        else if(item2 == null )
        {
            item2=col.gameObject;
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if(item1 != null && item1 == col.gameObject){
            item1 = null;
        }
        else if (item2 != null && item2 == col.gameObject)
        {
            item2 = null;
        }
    }

    IEnumerator DestroyItems()
    {
     
        // The slots are cleared at once so that new items can register during the two-second wait
        // before the old ones are destroyed.
        GameObject sent1 = item1, sent2 = item2;
        item1 = item2 = null;

        yield return new WaitForSeconds(2);

        Destroy(sent1);
        Destroy(sent2);
        //money time :)
    }

    public void OpenCloseDoor()
    {
        audio.PlayOneShot(openDoor);
        if(doorOpen)
        {
            GetComponentInParent<Animator>().SetTrigger("Door");
            doorOpen = false;
            gameObject.GetComponent<BoxCollider>().enabled = true;

        }
        else
        {
            GetComponentInParent<Animator>().SetTrigger("Button");
            doorOpen = true;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            item1 = item2 = null;
            
        }
    }

    public void Timer(int n){
       
        timerN = timerN + n;
    }
}
