/*
 * Fails the race when this object touches a "Finish" or "Floor" trigger. It takes one saved life,
 * freezes the car tagged "Player", turns off its RCC_CarControllerV3 and shows FailedPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SingleRaceCras : MonoBehaviour
{
    public GameObject FailedPanel;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Finish"))
        {
            
            StartCoroutine("Fail");
            
        }
        if (other.gameObject.CompareTag("Floor"))
        {
            
            StartCoroutine("Fail");

        }
    }

    IEnumerator Fail()
    {
                // One crash fails once, however many triggers the car's colliders enter.
                if (!enabled) yield break;
                // Clearing enabled lets the guard above stop every later trigger, since Unity
                // still sends trigger messages to disabled scripts.
                enabled = false;
                int Lives = PlayerPrefs.GetInt("Live");
                Lives -= 1;
                PlayerPrefs.SetInt("Live", Lives);
        
                
                GameObject.FindWithTag("Player").GetComponent<RCC_CarControllerV3>().enabled = false;
                GameObject.FindWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;
                FailedPanel.SetActive(true);

        yield return null;
      


    }

}
