/*
 * When this car's collider enters a trigger tagged Finish, it sets a PlayerPrefs flag and locks
 * the player's Rigidbody so it neither moves nor turns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CompScriptRacingCars : MonoBehaviour
{
    public GameObject player;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Finish"))
        {
            // The coroutine is started by its method name, so renaming Fail would break this call.
            StartCoroutine("Fail");
        }
    }
    IEnumerator Fail()
    {
        Time.timeScale = 1f;
            PlayerPrefs.SetInt("CompetitatorCars", 1);
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePosition;
        player.GetComponent<Rigidbody>().isKinematic = true;
        yield break;
    }
}
