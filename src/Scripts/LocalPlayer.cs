/*
 * Handles the local player's input: pressing D calls orderall on the hand, and every frame each
 * card in the hand is set highlightable.
 */
using UnityEngine;

public class LocalPlayer : MonoBehaviour
{
    public GameObject me;

    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            me.GetComponent<Player>().orderall();
        }

        foreach(GameObject x in me.GetComponent<Player>().cards)
        {
            if (x.GetComponent<Highlight>().highlightable == false)
            {
                x.GetComponent<Highlight>().highlightable = true;
            }
        }

    }
}
