/*
 * Decides each frame whether this card can be played onto the pile, tints it yellow on hover while
 * playable, and on a click during its owner's turn hands it to the GameManager. highlightable is
 * recomputed from matchtopile on every Update, so a value set from outside lasts only until this
 * card's next Update.
 */
using UnityEngine;
using Mirror;

public class Highlight : MonoBehaviour
{
    public bool highlightable;
    public GameObject owner;
    public GameManager manager;
    public PileS pile;
    public string suit;
    public string numb;
    public string wild;

    void Start()
    {
        manager = GameObject.Find("Manager").GetComponent<GameManager>();
        pile = GameObject.Find("Pile").GetComponent<PileS>();

        


    }

    void Update()
    {
        if(matchtopile() == true)
        {
            highlightable = true;
        } else
        {
            highlightable = false;
        }

        

        

    }

    /// <summary>
    /// A card whose owner is the pile never matches. Any other card matches on equal suit or equal
    /// numb with the pile's current card, so a Red 5 fits on a Blue 5, and a Wild matches anything.
    /// </summary>
    public bool matchtopile()
    {
        bool match = false;

        if(owner != pile.gameObject)
        {
            if (suit == pile.currentcard.GetComponent<Highlight>().suit || numb == pile.currentcard.GetComponent<Highlight>().numb || suit == "Wild")
            {
                match = true;
            }
        }

        return match;

    }

    void OnMouseEnter()
    {
        if (highlightable)
        {
            GetComponent<Renderer>().material.color = Color.yellow;
        }
    }
    void OnMouseExit()
    {
        if (highlightable)
        {
            GetComponent<Renderer>().material.color = Color.white;
        }
    }

    void OnMouseDown()
    {
        if (highlightable == true && manager.turn == owner.GetComponent<Player>().im)
        {
            // Ordinary cards go straight to the pile and set the synced colour to their suit,
            // while a Wild leaves the colour choice to WildColorPick.
            if(suit != "Wild")
            {
                manager.AddToPile(gameObject, owner);

                manager.Networkcurrentcolor = suit;
            }

            if (suit == "Wild")
            {
                manager.WildColorPick(gameObject, owner);

               
            }

        }
        
    }
}
