/*
 * Spawns one random coloured card for a given player. It picks a colour and a value, loads the
 * prefab named after them from Resources under "ONU/", and parents the copy to the player. It then
 * starts the copy at this deck's position, plays the animation for the player's seat and raises
 * that player's hand count.
 */
using Mirror;
using UnityEngine;

public class Deck : MonoBehaviour
{
    public GameObject one;
    public GameObject two;
    public GameObject three;
    public GameObject four;

    enum suit { Green, Red, Yellow, Blue, Wild };
    enum numb { _0, _1, _2, _3, _4, _5, _6, _7, _8, _9, _Draw, _Reverse, _Skip };
    enum wild { _Card, _Draw };
    // Start is called before the first frame update
    void Start()
    {


        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public GameObject GenerateCard(GameObject player)
    {
        string temp;
        // Random.Range with ints excludes the maximum, so colorchance runs from 1 to 49. Green,
        // Red and Yellow get 12 values each and Blue gets the last 13; Wild is never produced
        // here.
        int colorchance = Random.Range(1, 50);
        string numbtemp;
        if (colorchance >= 1 && colorchance <= 12)
        {
            temp = suit.Green.ToString();
            // Range(0, 13) gives 0 to 12, which covers all thirteen numb values.
            numbtemp = ((numb)Random.Range(0, 13)).ToString();
        }
        else if (colorchance >= 13 && colorchance <= 24)
        {
            temp = suit.Red.ToString();
            numbtemp = ((numb)Random.Range(0, 13)).ToString();
        }
        else if (colorchance >= 25 && colorchance <= 36)
        {
            temp = suit.Yellow.ToString();
            numbtemp = ((numb)Random.Range(0, 13)).ToString();
        }
        else
        {
            temp = suit.Blue.ToString();
            numbtemp = ((numb)Random.Range(0, 13)).ToString();
        }
        // For example, Yellow with value 11 loads "ONU/Yellow_Reverse".
        GameObject g = (GameObject)Instantiate(Resources.Load("ONU/" + temp + numbtemp, typeof(GameObject)), player.transform);
        g.transform.position = transform.position;

        




        // A player that matches no seat gets no animation, but its hand count is still raised.
        if(player == one)
        {
            g.GetComponent<Animator>().Play("ToOne");
        }
        else if(player == two)
        {
            g.GetComponent<Animator>().Play("ToTwo");
        }
        else if (player == three)
        {
            g.GetComponent<Animator>().Play("ToThree");
        }
        else if (player == four)
        {
            g.GetComponent<Animator>().Play("ToFour");
        }

        player.GetComponent<Player>().handcount++;

        return g;
    }

}
