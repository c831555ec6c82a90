/*
 * Runs one networked player in a card game built on Mirror. Each player object claims a seat
 * ("one" to "four") by a Command that fans out to every client, where it records itself in the
 * shared GameManager. Each frame it copies the seat references from GameManager and, on the local
 * player, moves the other players to fixed positions around the table. Cards are made from random
 * suit and number names loaded from Resources and laid out after short delays. Playing a card goes
 * Command, then ClientRpc, which lowers the hand count, advances turns, hands any draw-two or
 * draw-four stack to GameManager and stacks the card on the shared PileS array at its pos index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mirror;

/// <summary>
/// One instance per connected player; the seat fields mirror GameManager so each client knows all
/// players.
/// </summary>
public class Player : NetworkBehaviour
{
    /// <summary>
    /// Enum names are joined to form resource names, e.g. Green + numb._7 gives "ONU/Green_7", and
    /// are compared as strings with Highlight.suit.
    /// </summary>
    private enum suit
    {
        Green,
        Red,
        Yellow,
        Blue,
        Wild
    }

    /// <summary>
    /// Appended to "Wild" to name the two wild prefabs.
    /// </summary>
    private enum wild
    {
        _Card,
        _Draw
    }
    /// <summary>
    /// Order matters: casting Random.Range(0, 13) reaches every value, while Random.Range(0, 10)
    /// reaches only _0 to _9.
    /// </summary>
    private enum numb
    {
        _0,
        _1,
        _2,
        _3,
        _4,
        _5,
        _6,
        _7,
        _8,
        _9,
        _Draw,
        _Reverse,
        _Skip
    }
    /// <summary>
    /// Card objects created locally for this player's hand; orderall lays out the first handcount
    /// entries, so it needs at least that many.
    /// </summary>
    public List<GameObject> cards;
    public GameManager GameManager;
    [SyncVar]
    public string Uname;
    /// <summary>
    /// Each Network-prefixed property here only reads and writes its field; replication comes from
    /// the [SyncVar] on the field.
    /// </summary>
    public string NetworkUname { get { return Uname; } set { Uname = value; } }
    /// <summary>
    /// Shown on other clients' displays and used as the divisor for hand spacing in order and
    /// orderall.
    /// </summary>
    [SyncVar]
    public int handcount;
    public int Networkhandcount { get { return handcount; } set { handcount = value; } }
    public GameObject deck;
    public bool playing;
    [SyncVar]
    public GameObject one;
    public GameObject Networkone { get { return one; } set { one = value; } }
    [SyncVar]
    public GameObject two;
    public GameObject Networktwo { get { return two; } set { two = value; } }
    [SyncVar]
    public GameObject three;
    public GameObject Networkthree { get { return three; } set { three = value; } }
    [SyncVar]
    public GameObject four;
    public GameObject Networkfour { get { return four; } set { four = value; } }
    [SyncVar]
    public int players = 2;
    public int Networkplayers { get { return players; } set { players = value; } }
    [SyncVar]
    public string turn;
    public string Networkturn { get { return turn; } set { turn = value; } }
    [SyncVar]
    public string next;
    public string Networknext { get { return next; } set { next = value; } }
    [SyncVar]
    public string last;
    public string Networklast { get { return last; } set { last = value; } }
    public GameObject rotate;
    /// <summary>
    /// Blocks the D key from drawing again until orderall runs after the delayed layout.
    /// </summary>
    private bool candraw = true;
    public GameObject pile;
    [SyncVar]
    public string im;
    public string Networkim { get { return im; } set { im = value; } }
    public GameObject PlayerName;
    public GameObject CardDisplay;
    void Start()
    {
    }

    /// <summary>
    /// Finds the scene objects by name, so "Manager", "Deck", "Plane" and "Pile" must exist. Only
    /// the owning client sends CmdAddPlayer, so each player registers once.
    /// </summary>
    public override void OnStartClient()
    {
        GameManager = GameObject.Find("Manager").GetComponent<GameManager>();
        deck = GameObject.Find("Deck");
        rotate = GameObject.Find("Plane");
        pile = GameObject.Find("Pile");
        if (hasAuthority)
        {
            CmdAddPlayer();
        }
    }

    /// <summary>
    /// The server only relays, so seat assignment runs on every client through the Rpc.
    /// </summary>
    [Command]
    private void CmdAddPlayer()
    {
        RpcAddplayer();
    }

    /// <summary>
    /// Seats are filled in the order one, three, two, four, judged from each client's own
    /// GameManager. Example: the first player takes "one"; the second finds one taken and three
    /// empty and takes "three", so a two-player game is seat one against seat three.
    /// </summary>
    [ClientRpc]
    private void RpcAddplayer()
    {
        if(!GameManager.Networkone)
        {
            GameManager.Addplayer(gameObject,"one");
            Networkone = gameObject;
            NetworkUname = "Player1";
            Networkim = "one";
        }
        else if(!GameManager.Networkthree)
        {
            
            // Copies the seats already taken, so this new object knows the players before it.
            Networkone = GameManager.Networkone;
            
            Networkthree = gameObject;
            GameManager.Addplayer(gameObject, "three");
            Networkim = "three";
            NetworkUname = "Player3";
        }
        else if(!GameManager.Networktwo)
        {
            
            Networkone = GameManager.Networkone;
            

            Networkthree = GameManager.Networkthree;
            
            GameManager.Addplayer(gameObject, "two");
            Networktwo = gameObject;
            Networkim = "two";
            NetworkUname = "Player2";
        }
        else if(!GameManager.Networkfour)
        {
            Networkone = GameManager.Networkone;

            Networktwo = GameManager.Networktwo;

            Networkthree = GameManager.Networkthree;
            
            
            GameManager.Addplayer(gameObject, "four");
            Networkfour = gameObject;
            Networkim = "four";
            NetworkUname = "Player4";
        }
    }

    /// <summary>
    /// Called every frame from Update. OrderPlayers runs before the refresh below, so it places
    /// players using the references from the previous frame.
    /// </summary>
    public void UpdatePlayers()
    {
        OrderPlayers();
        // Only non-null seats are copied, so a seat known here is kept even if GameManager lacks
        // it.
        if (GameManager.Networkone != null)
        {
            Networkone = GameManager.Networkone;
        }

        if (GameManager.Networkthree != null)
        {
            Networkthree = GameManager.Networkthree;
        }

        if (GameManager.Networktwo != null)
        {
            Networktwo = GameManager.Networktwo;
        }

        if (GameManager.Networkfour != null)
        {
            Networkfour = GameManager.Networkfour;
        }

        Networkplayers = GameManager.players;
    }

    /// <summary>
    /// Only the local player's object moves the others, placing them relative to its own seat. The
    /// same three coordinates are reused in every case; which seat gets which depends on im.
    /// Example: for im "one" with four players, two, four and three each take one of the three
    /// spots.
    /// </summary>
    public void OrderPlayers()
    {
        if (isLocalPlayer)
        {
            switch (im)
            {
                case "one":
                    {
                        // Cases test the highest seat present first, since seats fill one, three,
                        // two, four.
                        if(Networkfour)
                        {
                            Networktwo.transform.position = new Vector3(-0.881f, 1.671f, -41.38761f);
                            Networkfour.transform.position = new Vector3(0.747f, 1.671f, -41.38761f);
                            Networkthree.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);
                            
                        }
                        else if (Networktwo)
                        {
                            
                            Networktwo.transform.position = new Vector3(-0.881f, 1.671f, -41.38761f);
                            Networkthree.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);

                        }
                        else if (Networkthree)
                        {
                            Networkthree.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);

                        }
                        
                    }
                    break;
                case "two":
                    {
                        if (Networkfour)
                        {
                            Networkthree.transform.position = new Vector3(-0.881f, 1.671f, -41.38761f);
                            Networkfour.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);
                            Networkone.transform.position = new Vector3(0.747f, 1.671f, -41.38761f);
                        }
                        else if (Networktwo)
                        {
                            Networkthree.transform.position = new Vector3(-0.881f, 1.671f, -41.38761f);
                            Networkone.transform.position = new Vector3(0.747f, 1.671f, -41.38761f);
                        }
                        
                    }
                    break;
                case "three":
                    {
                        if (Networkfour)
                        {
                            Networktwo.transform.position = new Vector3(0.747f, 1.671f, -41.38761f);
                            Networkfour.transform.position = new Vector3(-0.881f, 1.671f, -41.38761f);
                            Networkone.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);
                        }
                        else if (Networktwo)
                        {
                            Networktwo.transform.position = new Vector3(0.747f, 1.671f, -41.38761f);
                            Networkone.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);
                        }
                        else if (Networkone)
                        {
                            Networkone.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);
                        }
                        
                    }
                    break;
                // Seat four is assigned only after one, three and two, so this branch sets all
                // three without checks.
                case "four":
                    {
                        Networkthree.transform.position = new Vector3(0.747f, 1.671f, -41.38761f);
                        Networktwo.transform.position = new Vector3(0.01147247f, 2.273f, -41.38761f);
                        Networkone.transform.position = new Vector3(-0.881f, 1.671f, -41.38761f);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Clears every seat on this player and on GameManager and resets both counts, so the next join
    /// starts again at seat one.
    /// </summary>
    public override void OnStopClient()
    {
        Networkone = null;
        Networktwo = null;
        Networkthree = null;
        Networkfour = null;
        GameManager.Networkone = null;
        GameManager.Networktwo = null;
        GameManager.Networkthree = null;
        GameManager.Networkfour = null;
        Networkplayers = 0;
        GameManager.Networkplayers = 0;
    }

    /// <summary>
    /// Same reset on the server side.
    /// </summary>
    public override void OnStopServer()
    {
        Networkone = null;
        Networktwo = null;
        Networkthree = null;
        Networkfour = null;
        GameManager.Networkone = null;
        GameManager.Networktwo = null;
        GameManager.Networkthree = null;
        GameManager.Networkfour = null;
        Networkplayers = 0;
        GameManager.Networkplayers = 0;
    }
    void Update()
    {
        // GetKey fires every frame while D is held; candraw limits this to one draw until orderall
        // sets it back.
        if (Input.GetKey(KeyCode.D) && hasAuthority && candraw == true)
        {
            candraw = false;
            Playerdraw(1);
        }    
        // P quits the application regardless of authority.
        if (Input.GetKeyDown(KeyCode.P))
        {
            Application.Quit();
        }

        UpdatePlayers();

        // Other players' displays show the synced count; the owner's display is set by the draw
        // coroutines.
        if (!hasAuthority)
        {
            CardDisplay.GetComponent<TextMesh>().text = handcount.ToString();
        }

        PlayerName.GetComponent<TextMesh>().text = Uname;
    }
    /// <summary>
    /// Lays out card i alone. x runs from pos.x - 0.4 by 0.74/handcount per card; z moves back
    /// 0.0001 per index to order overlapping cards. Example: handcount 7, i 3 gives x = pos.x - 0.4
    /// + 2.22/7, about pos.x - 0.083.
    /// </summary>
    public void order(int i)
    { 
        Vector3 pos = transform.Find("Hand").position;
        cards[i].transform.position = new Vector3(
            pos.x - 0.4f + (i * 0.74f) / handcount, 
            pos.y, 
            pos.z - (i * 0.0001f));
        cards[i].transform.eulerAngles = new Vector3(270, 0, 0);
    }

    /// <summary>
    /// Re-lays every card with the same spacing as order, so it is needed after the count changes,
    /// and it re-enables the D-key draw.
    /// </summary>
    public void orderall()
    {
        

        Vector3 pos = transform.Find("Hand").position;
        for (int i = 0; i < handcount; i++)
        {
            cards[i].transform.position = new Vector3(
            pos.x - 0.4f + (i * 0.74f) / handcount,
            pos.y,
            pos.z - (i * 0.0001f));
            cards[i].transform.eulerAngles = new Vector3(270, 0, 0);
        }
        candraw = true;

    }

    /// <summary>
    /// Used for dealing and penalty draws. Every client raises handcount at once, but only the
    /// owner makes the cards, one every 0.2 seconds.
    /// </summary>
    public void draw(int times)
    {
        if (hasAuthority)
        {
            StartCoroutine(drawwaiter(times));
        }
        Networkhandcount = handcount + times;
    }

    /// <summary>
    /// Owner-only draw; the count is raised on the server through CmdHandIncrease so the SyncVar
    /// reaches all clients.
    /// </summary>
    public void Playerdraw(int times)
    {
        if (hasAuthority)
        {
            StartCoroutine(Pdrawwaiter(times));
            CmdHandIncrease(times);
        }
    }

    /// <summary>
    /// The counter shows handcount - t + i + 1. Example: draw(7) from 0 sets handcount to 7 first,
    /// so the display counts 1 to 7 as cards arrive.
    /// </summary>
    IEnumerator drawwaiter(int t)
    {
        for (int i = 0; i < t; i++)
        {
            yield return new WaitForSeconds(0.2f);
            CardDisplay.GetComponent<TextMesh>().text = (handcount - t + i + 1).ToString();
            cards.Add(GenerateCard(gameObject));

            // Each card is placed at its own index 1.5 seconds after it is created.
            StartCoroutine(orderwaiter(cards.Count - 1));
        }

    }

    IEnumerator orderwaiter(int i)
    {
        yield return new WaitForSeconds(1.5f);
        order(i);
    }

    /// <summary>
    /// Same pacing as drawwaiter, but each card's delay ends with orderall, which also resets
    /// candraw.
    /// </summary>
    IEnumerator Pdrawwaiter(int t)
    {
        for (int i = 0; i < t; i++)
        {
            yield return new WaitForSeconds(0.2f);
            CardDisplay.GetComponent<TextMesh>().text = (handcount - t + i + 1).ToString();
            cards.Add(GenerateCard(gameObject));

            StartCoroutine(Porderwaiter(i));
        }
    }
    IEnumerator Porderwaiter(int i)
    {
        yield return new WaitForSeconds(1.5f);
        orderall();
    }

    /// <summary>
    /// chance runs 1 to 52 (Random.Range int max is exclusive): 1–12 Green, 13–24 Red, 25–36
    /// Yellow, 37–50 Blue, 51–52 Wild. Coloured cards pick any of the 13 numb values; wild picks
    /// _Card or _Draw. Example: chance 40 with index 11 loads "ONU/Blue_Reverse".
    /// </summary>
    public GameObject GenerateCard(GameObject player)
    {
        string tipe;
        string numbb;
        int chance = Random.Range(1, 53);

        if(chance <= 12 && chance >= 1)
        {
            tipe = suit.Green.ToString();
            numbb = ((numb)Random.Range(0, 13)).ToString();
        }
        else if(chance <= 24 && chance >= 13)
        {
            tipe = suit.Red.ToString();
            numbb = ((numb)Random.Range(0, 13)).ToString();
        }
        else if (chance <= 36 && chance >= 25)
        {
            tipe = suit.Yellow.ToString();
            numbb = ((numb)Random.Range(0, 13)).ToString();
        }
        else if (chance <= 50 && chance >= 37)
        {
            tipe = suit.Blue.ToString();
            numbb = ((numb)Random.Range(0, 13)).ToString();
        }
        else
        {
            tipe = suit.Wild.ToString();
            numbb = ((wild)Random.Range(0, 2)).ToString();
        }

        // Created with Instantiate under the player's Hand and not passed to NetworkServer.Spawn
        // here, then moved to the deck before its animation.
        GameObject current = Instantiate(Resources.Load("ONU/" + tipe + numbb, typeof(GameObject)), player.transform.Find("Hand")) as GameObject;
        current.transform.position = deck.transform.position;
        current.GetComponent<Animator>().Play("ToOne");

        // Owner lets other code tie the card back to this player.
        current.GetComponent<Highlight>().owner = player;
        return current;
    }

    /// <summary>
    /// Runs on the server, so the new handcount syncs to every client.
    /// </summary>
    [Command]
    public void CmdHandIncrease(int i)
    {
        Networkhandcount = handcount + i;
    }

    [Command]
    public void CmdStartGame()
    {
        RpcStartGame();
    }

    /// <summary>
    /// Runs on each client: hides the start button, deals seven to seats one and three and gives
    /// seat one the first turn.
    /// </summary>
    [ClientRpc]
    public void RpcStartGame()
    {
        GameObject.Find("StartButton").active = false;
        Networkone.GetComponent<Player>().draw(7);
        Networkthree.GetComponent<Player>().draw(7);

        // With two players both next and last are "three".
        Networkturn = "one";
        Networklast = "three";
        Networknext = "three";

        GameManager.Networkturn = "one";
        GameManager.Networklast = "three";
        GameManager.Networknext = "three";


        // Four players: turn passes from one to two, with four last. Three players keep last as
        // three and set next to two.
        if (Networkfour)
        {
            Networkplayers = 4;
            Networktwo.GetComponent<Player>().draw(7);
            Networkfour.GetComponent<Player>().draw(7);
            Networklast = "four";
            Networknext = "two";
            GameManager.Networklast = "four";
            GameManager.Networknext = "two";
        }
        else if (Networktwo)
        {
            Networkplayers = 3;
            Networktwo.GetComponent<Player>().draw(7);
            Networknext = "two";
            GameManager.Networknext = "two";
        }
    }

    /// <summary>
    /// Picks each colour equally with Random.Range(0, 4) and a number from _0 to _9 only, so this
    /// pile card is never an action or wild card.
    /// </summary>
    [Command]
    public void CmdPileGenerateCard()
    {
        string tipe;
        string numbb;
        int chance = Random.Range(0, 4);

        if (chance == 0)
        {
            tipe = suit.Green.ToString();
            numbb = ((numb)Random.Range(0, 10)).ToString();
        }
        else if (chance == 1)
        {
            tipe = suit.Red.ToString();
            numbb = ((numb)Random.Range(0, 10)).ToString();
        }
        else if (chance == 2)
        {
            tipe = suit.Yellow.ToString();
            numbb = ((numb)Random.Range(0, 10)).ToString();
        }
        else
        {
            tipe = suit.Blue.ToString();
            numbb = ((numb)Random.Range(0, 10)).ToString();
        }
        GameObject current = Instantiate(Resources.Load("ONU/" + tipe + numbb, typeof(GameObject)), pile.transform) as GameObject;
        // Spawned with the calling client as owner, then recorded at the current pile index.
        NetworkServer.Spawn(current, connectionToClient);

        pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos] = current;

        RpcPileGenerateCard(current);
    }

    /// <summary>
    /// Each client files the card at pos and then moves pos up by one; the earlier card is read
    /// only when pos is above 0.
    /// </summary>
    [ClientRpc]
    public void RpcPileGenerateCard(GameObject card)
    {
        card.transform.parent = pile.transform;

        pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos] = card;

        // The Animator is turned off before the position is set by hand.
        pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos].GetComponent<Animator>().enabled = false;

        if (pile.GetComponent<PileS>().pos != 0)
        {
            // Sits at the previous card's x and y, 0.001 lower in z, so the pile stacks.
            pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos].transform.position = new Vector3(pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos - 1].transform.position.x, pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos - 1].transform.position.y, pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos - 1].transform.position.z - 0.001f);
        }

        pile.GetComponent<PileS>().Networkpos = pile.GetComponent<PileS>().pos + 1;
        // The pile card's suit becomes the colour to match.
        GameManager.Networkcurrentcolor = card.GetComponent<Highlight>().suit;

    }

    /// <summary>
    /// Adds 4 to the carried combo for a wild draw. The chosen colour goes on Highlight before
    /// spawning, and the seat name picks the owner, with seat one as the default.
    /// </summary>
    [Command]
    public void CmdAddWildToPile(string card,string im,string colo,bool draw,int combo)
    {
        Debug.Log(card);
        GameObject curr = Instantiate(Resources.Load("ONU/" + card, typeof(GameObject)), pile.transform) as GameObject;
        int x = combo;
        if (draw)
        {
            x += 4;
        }
        curr.GetComponent<Highlight>().suit = colo;
        NetworkServer.Spawn(curr, connectionToClient);
        GameObject owner = Networkone;
        switch(im)
        {
            case "one":
                {
                    owner = Networkone;
                }
                break;

            case "two":
                {
                    owner = Networktwo;
                }
                break;
            case "three":
                {
                    owner = Networkthree;
                }
                break;
            case "four":
                {
                    owner = Networkfour;
                }
                break;
        }
        RpcAddToPile(curr, owner, draw, false, x, colo);
    }

    /// <summary>
    /// Adds 2 to combo for a draw card; e.g. combo 2 becomes 4. Passing "None" as the colour
    /// matches no case in RpcAddToPile, so the card keeps its material.
    /// </summary>
    [Command]
    public void CmdAddToPile(string card, string im, bool draw, int combo)
    {
        Debug.Log(card);
        GameObject curr = Instantiate(Resources.Load("ONU/" + card, typeof(GameObject)), pile.transform) as GameObject;
        NetworkServer.Spawn(curr, connectionToClient);
        GameObject owner = Networkone;
        switch (im)
        {
            case "one":
                {
                    owner = Networkone;
                }
                break;

            case "two":
                {
                    owner = Networktwo;
                }
                break;
            case "three":
                {
                    owner = Networkthree;
                }
                break;
            case "four":
                {
                    owner = Networkfour;
                }
                break;
        }
        int i = combo;
        if (draw)
        {
            i += 2;
        }
        RpcAddToPile(curr, owner, false, draw, i, "None");
    }

    /// <summary>
    /// Runs on every client. Only a named colour tints the card and sets its suit; then the player
    /// who played loses one from handcount.
    /// </summary>
    [ClientRpc]
    public void RpcAddToPile(GameObject card, GameObject im, bool plusfour, bool plustwo, int combo, string colo)
    {
        switch(colo)
        {
            case "Yellow":
                {
                    card.GetComponent<Renderer>().material.color = Color.yellow;
                    card.GetComponent<Highlight>().suit = "Yellow";
                }
                break;
            case "Red":
                {
                    card.GetComponent<Renderer>().material.color = Color.red;
                    card.GetComponent<Highlight>().suit = "Red";
                }
                break;
            case "Blue":
                {
                    card.GetComponent<Renderer>().material.color = Color.blue;
                    card.GetComponent<Highlight>().suit = "Blue";
                }
                break;
            case "Green":
                {
                    card.GetComponent<Renderer>().material.color = Color.green;
                    card.GetComponent<Highlight>().suit = "Green";
                }
                break;

        }
        im.GetComponent<Player>().Networkhandcount = im.GetComponent<Player>().handcount - 1;

        // hasAuthority here refers to this Player object, so only its owning client re-lays the
        // player's hand.
        if (hasAuthority)
        {
            im.GetComponent<Player>().orderall();
        }
        im.GetComponent<Player>().CardDisplay.GetComponent<TextMesh>().text = im.GetComponent<Player>().handcount.ToString();

        if (card.GetComponent<Highlight>().numb == numb._Reverse.ToString())
        {
            GameManager.Reverse();
        }
        // Skip calls NextTurn once here and once below, so turn moves twice.
        if (card.GetComponent<Highlight>().numb == numb._Skip.ToString())
        {
            GameManager.NextTurn();
        }
        GameManager.NextTurn();
        
        // The draw checks run after the turn has moved on. With no draw card the stack ends and
        // Combo goes to 0.
        if (plusfour)
        {
            Debug.Log("Plus 4");
            GameManager.checkPlusFour(combo);
        }
        else if (plustwo)
        {
            Debug.Log("Plus 2");
            GameManager.checkPlusTwo(combo);
        }
        else
        {
            GameManager.NetworkCombo = 0;
        }

        // Same stacking as RpcPileGenerateCard; the pile becomes the owner so the card is no
        // longer tied to a player.
        card.transform.parent = pile.transform;
        card.GetComponent<Highlight>().owner = pile;

        pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos] = card;

        pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos].GetComponent<Animator>().enabled = false;

        if (pile.GetComponent<PileS>().pos != 0)
        {
            pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos].transform.position = new Vector3(pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos - 1].transform.position.x, pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos - 1].transform.position.y, pile.GetComponent<PileS>().cards[pile.GetComponent<PileS>().pos - 1].transform.position.z - 0.001f);
        }

        pile.GetComponent<PileS>().Networkpos = pile.GetComponent<PileS>().pos + 1;
    }

    /// <summary>
    /// Only the local player checks its hand. The first wild _Draw found opens GameManager's prompt
    /// to add to the stack; if none is found the player draws combo cards, e.g. combo 4 draws 4,
    /// and Combo is reset.
    /// </summary>
    public void checkPlusFour(int combo)
    {
        if (isLocalPlayer)
        {
            bool flag = false;
            foreach(GameObject card in cards)
            {
                if (card.GetComponent<Highlight>().suit == suit.Wild.ToString())
                {
                    if (card.GetComponent<Highlight>().numb == wild._Draw.ToString())
                    {
                        GameManager.ExtendFourPrompt(card, gameObject, combo);
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag)
            {
                draw(combo);
                GameManager.NetworkCombo = 0;
            }
        }
    }

    /// <summary>
    /// Wild draw cards also have numb "_Draw", so the suit test keeps them out; any coloured _Draw
    /// can extend the stack, otherwise combo cards are drawn.
    /// </summary>
    public void checkPlusTwo(int combo)
    {
        if (isLocalPlayer)
        {
            bool flag = false;
            foreach (GameObject card in cards)
            {
                if (card.GetComponent<Highlight>().suit != suit.Wild.ToString() && card.GetComponent<Highlight>().numb == numb._Draw.ToString())
                {
                    GameManager.ExtendTwoPrompt(card, gameObject, combo);
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                draw(combo);
                GameManager.NetworkCombo = 0;
            }
        }
    }

}
