/*
 * Adds one to manager.score whenever an Enemy-tagged collider enters this trigger.
 */
using UnityEngine;

public class pointColiderScript : MonoBehaviour {


    public GameManager manager;

    void OnTriggerEnter(Collider other)
    {

        Debug.Log(other.tag);
        if (other.tag == "Enemy")
        {

            manager.score++;

        }

    }
}
