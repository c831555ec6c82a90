/*
 * Holds the shared table state for up to four seats and steers play from it. Seats are filled by
 * Addplayer, StartGame opens the game at seat "one", and NextTurn moves the turn string around the
 * seats using the player count and the reversed flag. Every frame CurrentTurn recolours the seats
 * to show whose turn it is. Draw cards first open a prompt that parks the card and its owner in
 * tempCard and tempOwner; a later button method then plays the card or calls drawCombo. Outgoing
 * actions are sent as commands on the local client's Player.
 */
using System.Collections.Generic;
using Mirror;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : NetworkBehaviour
{
    //SyncVar (Network Variable) 
    [SyncVar]
    //Player List 
    public GameObject one;
    /// <summary>
    /// Each Network property reads and writes its field directly; the field itself carries the
    /// SyncVar attribute.
    /// </summary>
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
    /// <summary>
    /// Raised by one in every Addplayer call and read by NextTurn, which only has branches for 2, 3
    /// and 4.
    /// </summary>
    [SyncVar]
    public int players = 0;
    public int Networkplayers { get { return players; } set { players = value; } }

    //Turn Tracker
    [SyncVar]
    public string turn;
    public string Networkturn { get { return turn; } set { turn = value; } }
    /// <summary>
    /// next and last hold seat names and are set only by NextTurn: next is the seat after turn in
    /// the current direction, and last is the seat that just played.
    /// </summary>
    [SyncVar]
    public string next;
    public string Networknext { get { return next; } set { next = value; } }
    [SyncVar]
    public string last;
    public string Networklast { get { return last; } set { last = value; } }

    //Public Objects
    public GameObject rotate;
    public GameObject pile;
    /// <summary>
    /// Reset to the local client's Player in OnStartClient, StartGame, AddToPile and each Pick
    /// method; RefreshPile uses whatever value is already stored.
    /// </summary>
    public Player PlayerManager;

    //Sync Vars
    [SyncVar]
    public bool gamestarted;
    [SyncVar]
    public bool reversed;
    [SyncVar]
    public string currentcolor;
    public string Networkcurrentcolor { get { return currentcolor; } set { currentcolor = value; } }
    [SyncVar]
    public int Combo;
    public int NetworkCombo { get { return Combo; } set { Combo = value; } }

    //UI Objects
    public GameObject ColorPicker;
    public GameObject PlusfourE;
    public GameObject PlustwoE;

    //Enums
    enum suit { Green, Red, Yellow, Blue, Wild};
    enum numb { _0, _1, _2, _3, _4, _5, _6, _7, _8, _9, _Draw, _Reverse, _Skip };
    enum wild { _Card, _Draw};

    //Private Vars
    private GameObject tempCard;
    private GameObject tempOwner;

    //Initialization Functions
    void Start()
    {
       
    }
    public override void OnStartClient()
    {
        // NetworkClient.connection.identity is the local player object, so PlayerManager becomes
        // this client's Player rather than another seat's.
        var obj = NetworkClient.connection.identity;
        //Ovrwrite player manager variable to client player
        PlayerManager = obj.GetComponent<Player>();

    }

    //Adds Players to slots above
    public void Addplayer(GameObject player,string pos)
    {
        // A pos other than the four seat names stores no player, but players is still raised
        // below.
        if(pos == "one")
        {
            one = player;
        }
        else if(pos == "two")
        {
            two = player;
        }
        else if(pos == "three")
        {
            three = player;
        }
        else if(pos == "four")
        {
            four = player;
        }
        
        player.GetComponent<Player>().UpdatePlayers();
        players = players + 1;
    }

    //Starts Game When START is Clicked
    //Called From Play Script
    public void StartGame()
    {
        var obj = NetworkClient.connection.identity;
        //Ovrwrite player manager variable to client player
        PlayerManager = obj.GetComponent<Player>();

        // The start command goes out before the first pile card is requested, and turn is set to
        // "one" afterwards, so seat one opens.
        PlayerManager.CmdStartGame();

        PlayerManager.CmdPileGenerateCard();
        gamestarted = true;
        turn = "one";
    }
    
    //Called From Play Script
    public void RefreshPile()
    {
        PlayerManager.CmdPileGenerateCard();
    }

    // Update is called once per frame
    void Update()
    {



        CurrentTurn();
    }

    //Updated every frame to match ingame turn
    public void CurrentTurn()
    {
        // Colours child 0 of child 1 of the seat whose turn it is yellow and the other seats
        // white. Case "one" checks every other seat for null, but "two" and "four" access seats
        // one and three without a check. A null or unknown turn, as before StartGame, matches no
        // case and changes nothing.
        switch (turn)
            {
                case "one":
                one.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.yellow;
                if (two)
                {
                    two.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                }
                if(three)
                {
                    three.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                }
                if (four)
                {
                    four.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                } 
                break;
                case "two":
                two.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.yellow;
                one.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                three.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                if (four)
                {
                    four.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                }
                break;
                case "three":
                three.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.yellow;
                one.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                if (two)
                {
                    two.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                }
                if (four)
                {
                    four.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                }
                break;
                case "four":
                four.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.yellow;
                two.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                one.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                three.transform.GetChild(1).transform.GetChild(0).GetComponent<Renderer>().material.color = Color.white;
                break;
            }
    }

    public void checkPlusFour(int combo)
    {
        // The combo is stored first so later prompts and drawCombo can read it. It is then
        // forwarded only to the Player whose seat matches turn.
        Combo = combo;     
        switch (turn)
        {
            case "one":
                one.GetComponent<Player>().checkPlusFour(combo);
                break;
            case "two":
                two.GetComponent<Player>().checkPlusFour(combo);
                break;
            case "three":
                three.GetComponent<Player>().checkPlusFour(combo);
                break;
            case "four":
                four.GetComponent<Player>().checkPlusFour(combo);
                break;
        }
    }

    public void checkPlusTwo(int combo)
    {
        Combo = combo;
        // Uses the same routing as checkPlusFour but asks the current player about a draw-two
        // stack.
        switch (turn)
        {
            case "one":
                one.GetComponent<Player>().checkPlusTwo(combo);
                break;
            case "two":
                two.GetComponent<Player>().checkPlusTwo(combo);
                break;
            case "three":
                three.GetComponent<Player>().checkPlusTwo(combo);
                break;
            case "four":
                four.GetComponent<Player>().checkPlusTwo(combo);
                break;
        }
    }

    //Adds cards to the pile
    public void AddToPile(GameObject card,GameObject owner)
    {
        var obj = NetworkClient.connection.identity;
        //Overwrites Player Maanger to Generator
        PlayerManager = obj.GetComponent<Player>();

        //Adds and sends the card name to add it to the players pile [in the server inside the player code "cmd" is used]
        var nameStr = card.name;
        //Removes "(Clone)" from its original name so that it finds the shader it needs to change it to and for other things
        var noClone = nameStr.Replace("(Clone)", "");

        // For example, "Red_Draw(Clone)" becomes "Red_Draw". drawFour is raised when the card's
        // numb equals "_Draw", the text nameof gives for numb._Draw.
        bool drawFour = false;
        if (card.GetComponent<Highlight>().numb == nameof(numb._Draw))
        {
            drawFour = true;
        }

        // The name is read and the command is sent before the card is dropped from the owner's
        // list and destroyed.
        PlayerManager.CmdAddToPile(noClone, owner.GetComponent<Player>().im, drawFour,Combo);
        //Remove card from player
        owner.GetComponent<Player>().cards.Remove(card);
        Destroy(card);
    }

    //Rotates the objects with script Rotate
    public void Reverse()
    {
        // The visual direction and the reversed flag flip together, so NextTurn's order matches
        // the rotation.
        rotate.GetComponent<Rotate>().changeDirection();
        reversed = !reversed;
    }

    //Ways to check if someone got any draw combos
    public void WildColorPick(GameObject card,GameObject owner)
    {
        // Only shows the picker and parks the card; nothing is played until a Pick method runs.
        ColorPicker.SetActive(true);
        tempCard = card;
        tempOwner = owner;
    }

    public void ExtendFourPrompt(GameObject card, GameObject owner,int combo)
    {
        // Shows the draw-four prompt. Its answers are ExtendWildColor, which moves on to the
        // colour picker, or drawCombo.
        PlusfourE.SetActive(true);
        tempCard = card;
        tempOwner = owner;
        Combo = combo;
        
    }

    public void ExtendTwoPrompt(GameObject card, GameObject owner, int combo)
    {
        // Shows the draw-two prompt. Its answers are ExtendDrawTwo or drawCombo.
        PlustwoE.SetActive(true);
        tempCard = card;
        tempOwner = owner;
        Combo = combo;
    }
    
    public void ExtendWildColor()
    {
        PlusfourE.SetActive(false);
        // Reuses the parked card and owner for the colour choice.
        WildColorPick(tempCard, tempOwner);
    }

    public void ExtendDrawTwo()
    {
        PlustwoE.SetActive(false);
        AddToPile(tempCard, tempOwner);
        // AddToPile destroys tempCard, but Unity defers destruction to the end of the frame, so
        // reading its suit here still works.
        currentcolor = tempCard.GetComponent<Highlight>().suit;
    }

    public void drawCombo()
    {
        PlusfourE.SetActive(false);
        PlustwoE.SetActive(false);
        ColorPicker.SetActive(false);
        // tempOwner must have been set by an earlier prompt. The owner draws Combo cards, then
        // Combo is reset to 0 so the next stack starts fresh.
        tempOwner.GetComponent<Player>().draw(Combo);
        Combo = 0;
    }

    //Inside ColorPicker Colors are set
    public void PickYellow()
    {
        ColorPicker.SetActive(false);
        var obj = NetworkClient.connection.identity;
        //Overwrites Player Manager
        PlayerManager = obj.GetComponent<Player>();

        // Unlike AddToPile, the card is removed and destroyed before the command is sent, so its
        // name and draw flag are read first; tempOwner stays valid for the command.
        var nameStr = tempCard.name;
        //Removes "(Clone)" from its original name so that it finds the shader it needs to change it to and for other things
        var noClone = nameStr.Replace("(Clone)", "");

        bool drawFour = false;
        // Here the wild field is tested against "_Draw", which marks a wild draw-four.
        if (tempCard.GetComponent<Highlight>().wild == nameof(wild._Draw))
        {
            drawFour = true;
        }

        //Remove card from player
        tempOwner.GetComponent<Player>().cards.Remove(tempCard);
        Destroy(tempCard);
        // The colour is sent as the literal "Yellow", which matches suit.Yellow's name.
        PlayerManager.CmdAddWildToPile(noClone, tempOwner.GetComponent<Player>().im, "Yellow", drawFour,Combo);
    }

    public void PickRed()
    {
        // Same steps as PickYellow, sending "Red".
        ColorPicker.SetActive(false);
        var obj = NetworkClient.connection.identity;
        //Overwrites Player Manager
        PlayerManager = obj.GetComponent<Player>();

        var nameStr = tempCard.name;
        //Removes "(Clone)" from its original name so that it finds the shader it needs to change it to and for other things
        var noClone = nameStr.Replace("(Clone)", "");

        bool drawFour = false;
        if (tempCard.GetComponent<Highlight>().wild == nameof(wild._Draw))
        {
            drawFour = true;
        }

        tempOwner.GetComponent<Player>().cards.Remove(tempCard);
        Destroy(tempCard);
        PlayerManager.CmdAddWildToPile(noClone, tempOwner.GetComponent<Player>().im, "Red", drawFour,Combo);
    }

    public void PickBlue()
    {
        // Same steps as PickYellow, sending "Blue".
        ColorPicker.SetActive(false);
        var obj = NetworkClient.connection.identity;
        //Overwrites Player Manager
        PlayerManager = obj.GetComponent<Player>();

        var nameStr = tempCard.name;
        //Removes "(Clone)" from its original name so that it finds the shader it needs to change it to and for other things
        var noClone = nameStr.Replace("(Clone)", "");

        bool drawFour = false;
        if (tempCard.GetComponent<Highlight>().wild == nameof(wild._Draw))
        {
            drawFour = true;
        }

        tempOwner.GetComponent<Player>().cards.Remove(tempCard);
        Destroy(tempCard);
        PlayerManager.CmdAddWildToPile(noClone, tempOwner.GetComponent<Player>().im, "Blue", drawFour,Combo);
    }

    public void PickGreen()
    {
        // Same steps as PickYellow, sending "Green".
        ColorPicker.SetActive(false);
        var obj = NetworkClient.connection.identity;
        //Overwrites Player Manager
        PlayerManager = obj.GetComponent<Player>();

        var nameStr = tempCard.name;
        //Removes "(Clone)" from its original name so that it finds the shader it needs to change it to and for other things
        var noClone = nameStr.Replace("(Clone)", "");

        bool drawFour = false;
        if (tempCard.GetComponent<Highlight>().wild == nameof(wild._Draw))
        {
            drawFour = true;
        }

        tempOwner.GetComponent<Player>().cards.Remove(tempCard);
        Destroy(tempCard);
        PlayerManager.CmdAddWildToPile(noClone, tempOwner.GetComponent<Player>().im, "Green", drawFour,Combo);
    }

    public void NextTurn()
    {
        //Manages who's turn it is
        if (!reversed)
        {
            switch (turn)
            {
                case "one":
                    if (players == 4)
                    {
                        turn = "two";
                        next = "three";
                        last = "one";
                    }
                    else if (players== 3)
                    {
                        turn = "two";
                        next = "three";
                        last = "one";

                    }
                    else if (players== 2)
                    {
                        // With two players the seats are one and three, so next and last are both
                        // "one".
                        turn = "three";
                        next = "one";
                        last = "one";
                    }
                    break;
                case "two":
                    if (players == 4)
                    {
                        turn = "three";
                        next = "four";
                        last = "two";

                    }
                    else if (players == 3)
                    {
                        turn = "three";
                        next = "one";
                        last = "two";

                    }
                    break;
                case "three":
                    if (players == 4)
                    {
                        turn = "four";
                        next = "one";
                        last = "three";
                    }
                    else if (players == 3)
                    {
                        turn = "one";
                        next = "two";
                        last = "three";

                    }
                    else if (players == 2)
                    {
                        turn = "one";
                        next = "three";
                        last = "three";
                    }
                    break;
                case "four":
                    // Case four sets the values without checking players.
                    turn = "one";
                    next = "two";
                    last = "four";
                    break;

            }
        }
        else if (reversed)
        {
            // In reverse, 4 players go one, four, three, two; 3 players go one, three, two.
            switch (turn)
            {
                case "one":
                    if (players == 4)
                    {
                        turn = "four";
                        next = "three";
                        last = "one";
                    }
                    else if (players == 3)
                    {
                        turn = "three";
                        next = "two";
                        last = "one";
                    }
                    else if (players == 2)
                    {
                        // Two-player play alternates one and three in either direction, so these
                        // values match the forward case.
                        turn = "three";
                        next = "one";
                        last = "one";
                    }
                    break;
                case "two":
                    if (players == 4)
                    {
                        turn = "one";
                        next = "four";
                        last = "two";
                    }
                    else if (players == 3)
                    {
                        turn = "one";
                        next = "three";
                        last = "two";
                    }
                    break;
                case "three":
                    if (players == 4)
                    {
                        turn = "two";
                        next = "one";
                        last = "three";
                    }
                    else if (players == 3)
                    {
                        turn = "two";
                        next = "one";
                        last = "three";
                    }
                    else if (players == 2)
                    {
                        turn = "one";
                        next = "three";
                        last = "three";
                    }
                    break;
                case "four":
                    turn = "three";
                    next = "two";
                    last = "four";
                    break;
            }
        }
    }
}
