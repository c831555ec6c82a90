/*
 * Holds the discard pile as a fixed array filled up to the synced pos. Each frame it stacks each
 * card slightly in front of the one below and publishes the top card's suit and object.
 */
using UnityEngine;
using Mirror;

public class PileS : NetworkBehaviour
{
    public GameManager manager;

    public GameObject[] cards = new GameObject[100];
    [SyncVar]public int pos;
    public int Networkpos { get { return pos; } set { pos = value; } }

    public GameObject currentcard;

    void Start()
    {
        manager = GameObject.Find("Manager").GetComponent<GameManager>();

    }

    enum suit { Green, Red, Yellow, Blue, Wild }
    enum numb { _0, _1, _2, _3, _4, _5, _6, _7, _8, _9, _Draw, _Reverse, _Skip};
    enum wild { _Card, _Draw };

    void Update()
    {

        // Once all 100 slots are full, slots 1 to 99 are destroyed and cards[0] is kept. pos then
        // resets to 0 before the manager refreshes the pile.
        if (pos == 100)
        {
            for (int i = 1; i <= 99; i++)
            {
                Destroy(cards[i]);

            }

            Networkpos = 0;

            manager.RefreshPile();
        }

        for (int i = 1; i < pos; i++)
        {
            cards[i].transform.position = new Vector3(cards[i-1].transform.position.x, cards[i - 1].transform.position.y, cards[i - 1].transform.position.z - .001f);
        }

        

        if (pos >= 1)
        {
            manager.Networkcurrentcolor = cards[pos - 1].GetComponent<Highlight>().suit;
            currentcard = cards[pos - 1];
        }

        
    }
}
