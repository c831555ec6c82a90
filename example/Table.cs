// The table as ONU's Unity scene holds it, built in code: the camera, the Manager with its
// panels, the Pile, the Deck, the Plane, the START button, the card prefabs, and the seats that
// join. It also plays the host's mouse and keys for each seat.
using System.Collections.Generic;
using System.Text;
using Mirror;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole table in its constructor, lets a caller add seats with Join, and acts for any
/// seat through Point, Click and Press; each of these first makes that seat's connection the
/// current client, so the scripts it triggers run as that seat.
/// </summary>
public class Table
{
    public GameManager manager;
    public PileS pile;
    public List<Player> seats = new List<Player>();
    /// <summary>
    /// The card each seat is pointing at, kept per seat so that one seat's hover never ends
    /// another's; Point uses it to send the old card its exit before the new card's enter, and Show
    /// uses it to mark that card.
    /// </summary>
    Dictionary<Player, GameObject> pointed = new Dictionary<Player, GameObject>();

    /// <summary>
    /// Joined as suit plus numb these give prefab names such as "Green_0" or "Blue_Skip"; 4 suits
    /// times 13 numbs make 52 coloured prefabs.
    /// </summary>
    static string[] suits = { "Green", "Red", "Yellow", "Blue" };
    static string[] numbs = { "_0", "_1", "_2", "_3", "_4", "_5", "_6", "_7", "_8", "_9", "_Draw", "_Reverse", "_Skip" };

    public Table()
    {
        // Static state outlives a Table, and the tests each build a new Table and run one at a
        // time, so the frame loop, the spawned list and the current connection are cleared before
        // anything is built.
        FrameLoop.Reset();
        NetworkServer.spawned.Clear();
        NetworkClient.connection = null;

        // The scene's only camera, created with no parent; a seat test expects it under the last
        // seat to join once frames have settled.
        new GameObject("Main Camera").AddComponent<Camera>();

        GameObject managerObject = new GameObject("Manager");
        // NetworkIdentity goes on before the behaviour, since NetworkServer.Spawn and
        // NetworkBehaviour.connectionToClient both look it up on the object.
        managerObject.AddComponent<NetworkIdentity>();
        manager = managerObject.AddComponent<GameManager>();

        GameObject pileObject = new GameObject("Pile");
        pileObject.AddComponent<NetworkIdentity>();
        pile = pileObject.AddComponent<PileS>();

        // The Deck gets no NetworkIdentity and is never spawned; tests find it by its name.
        new GameObject("Deck").AddComponent<Deck>();

        GameObject plane = new GameObject("Plane");
        plane.AddComponent<Renderer>();
        // Rotate gets the plane's Animator and two named materials; turn tests expect the plane's
        // Renderer to hold counter after one Reverse and clock after a second, with the Animator's
        // "Clockwise" bool giving the direction.
        Rotate arrow = plane.AddComponent<Rotate>();
        arrow.direction = plane.AddComponent<Animator>();
        arrow.clock = new Material();
        arrow.clock.name = "clock";
        arrow.counter = new Material();
        arrow.counter.name = "counter";

        manager.rotate = plane;
        manager.pile = pileObject;
        // Each prompt starts inactive, so Show reports panel none until the manager activates one.
        manager.ColorPicker = Panel("ColorPicker");
        Wire(Child(manager.ColorPicker, "Yellow"), manager.PickYellow);
        Wire(Child(manager.ColorPicker, "Red"), manager.PickRed);
        Wire(Child(manager.ColorPicker, "Blue"), manager.PickBlue);
        Wire(Child(manager.ColorPicker, "Green"), manager.PickGreen);
        manager.PlusfourE = Panel("PlusfourE");
        Wire(Child(manager.PlusfourE, "Extend"), manager.ExtendWildColor);
        // Both prompts' Take buttons call the same drawCombo and differ only in their parent
        // panel.
        Wire(Child(manager.PlusfourE, "Take"), manager.drawCombo);
        manager.PlustwoE = Panel("PlustwoE");
        Wire(Child(manager.PlustwoE, "Extend"), manager.ExtendDrawTwo);
        Wire(Child(manager.PlustwoE, "Take"), manager.drawCombo);

        // START is an active button outside any panel, pressed through Press(seat, "StartButton");
        // a play test expects it gone once the game starts.
        Wire(new GameObject("StartButton"), manager.StartGame);

        // The 52 coloured prefabs plus the two wilds below make 54, registered anew by each Table.
        foreach (string suit in suits)
        {
            foreach (string numb in numbs)
            {
                Prefab(suit, numb, null);
            }
        }
        // Only wilds set wild, to the same value as numb; coloured cards keep it null.
        Prefab("Wild", "_Card", "_Card");
        Prefab("Wild", "_Draw", "_Draw");
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static void Wire(GameObject obj, System.Action call)
    {
        obj.AddComponent<Button>().onClick.AddListener(call);
    }

    // A blank placeholder card: the Highlight's suit, numb and wild follow its name.
    static void Prefab(string suit, string numb, string wild)
    {
        // For example suit "Red" and numb "_Draw" give the name "Red_Draw", stored at
        // "ONU/Red_Draw", which is the path Cards.Make loads.
        GameObject card = new GameObject(suit + numb);
        card.AddComponent<Renderer>();
        card.AddComponent<Animator>();
        card.AddComponent<NetworkIdentity>();
        Highlight highlight = card.AddComponent<Highlight>();
        highlight.suit = suit;
        highlight.numb = numb;
        highlight.wild = wild;
        // Resources keys its entries by path, so a later Table's prefab replaces the earlier one
        // of the same name.
        Resources.Add("ONU/" + card.name, card);
    }

    // A seat joins with its own connection; the first seat is the host, on whose client the
    // Manager and the Pile then start.
    public Player Join()
    {
        GameObject obj = new GameObject("Player");
        NetworkIdentity identity = obj.AddComponent<NetworkIdentity>();
        Player player = obj.AddComponent<Player>();
        player.cards = new List<GameObject>();
        obj.AddComponent<GetCamera>();
        // The order of these children matters: Hand is found by name when cards are given, and
        // Marker must be the second child with Light as its first, since Show and the turn tests
        // read the marker colour through GetChild(1).GetChild(0).
        Child(obj, "Hand");
        Child(Child(obj, "Marker"), "Light").AddComponent<Renderer>();
        player.PlayerName = Child(obj, "Name");
        player.PlayerName.AddComponent<TextMesh>();
        player.CardDisplay = Child(obj, "Count");
        player.CardDisplay.AddComponent<TextMesh>();

        // The connection's identity is this seat's own, which makes isLocalPlayer true on this
        // object and hasAuthority true for its behaviours once Spawn records the owner.
        NetworkConnection connection = new NetworkConnection();
        connection.identity = identity;
        // Spawn runs the Player's OnStartClient at once, before the seat is added to seats.
        NetworkServer.Spawn(obj, connection);
        seats.Add(player);
        // The first seat's connection becomes the current client before the Manager and the Pile
        // spawn, so their OnStartClient runs with it; they spawn without an owner, so their
        // hasAuthority is false.
        if (seats.Count == 1)
        {
            NetworkClient.connection = connection;
            NetworkServer.Spawn(manager.gameObject);
            NetworkServer.Spawn(pile.gameObject);
        }
        return player;
    }

    public Player Seat(string im)
    {
        // Returns the first seat whose im matches, or null when none does, such as "four" at a
        // two-seat table.
        foreach (Player seat in seats)
        {
            if (seat.im == im)
            {
                return seat;
            }
        }
        return null;
    }

    public void Point(Player seat, GameObject card)
    {
        // The connection is switched before any message is sent, so the card's OnMouseExit and
        // OnMouseEnter run as this seat's client.
        NetworkClient.connection = seat.connectionToClient;
        GameObject old;
        // A card destroyed since it was pointed at tests false and gets no exit message; passing a
        // null card only ends the old hover and records null.
        if (pointed.TryGetValue(seat, out old) && old)
        {
            old.SendMessage("OnMouseExit");
        }
        pointed[seat] = card;
        if (card)
        {
            card.SendMessage("OnMouseEnter");
        }
    }

    public void Click(Player seat, GameObject card)
    {
        // Unlike Point, there is no null check here, so card must be a live object.
        NetworkClient.connection = seat.connectionToClient;
        card.SendMessage("OnMouseDown");
    }

    public void Press(Player seat, KeyCode key)
    {
        NetworkClient.connection = seat.connectionToClient;
        // Input answers GetKey true only while the running script sits on the seat's own object,
        // so a D pressed for one seat draws for that seat alone.
        Input.Press(key, seat.gameObject);
    }

    // Clicks a button that is shown; false when there is none of that name.
    public bool Press(Player seat, string button)
    {
        // The connection is switched only after the lookup succeeds, so a press that returns false
        // leaves the current seat as it was; the names Extend and Take occur under both prompts,
        // and the one clicked is whichever Find returns.
        GameObject obj = GameObject.Find(button);
        if (obj == null || obj.GetComponent<Button>() == null)
        {
            return false;
        }
        NetworkClient.connection = seat.connectionToClient;
        obj.GetComponent<Button>().onClick.Invoke();
        return true;
    }

    public string Show()
    {
        StringBuilder text = new StringBuilder();
        // The text is a "players N" line, a line of the manager's turn fields, a line with the
        // pile count, the top card and the open panel, then one line per seat.
        text.AppendLine("players " + manager.players);
        text.AppendLine("turn " + manager.turn + ", next " + manager.next + ", last " + manager.last + ", reversed " + manager.reversed + ", colour " + manager.currentcolor + ", combo " + manager.Combo);
        string panel = "none";
        // If more than one prompt is active, the last of these three is reported.
        foreach (GameObject obj in new GameObject[] { manager.ColorPicker, manager.PlusfourE, manager.PlustwoE })
        {
            if (obj.activeSelf)
            {
                panel = obj.name;
            }
        }
        text.Append("pile " + pile.pos);
        // pos counts the cards on the pile, so the top card sits at pos - 1, and at pos 0 no top
        // is printed; the suit shown is the Highlight's, which for a played wild is the chosen
        // colour, e.g. "top Wild_Card (Red)".
        if (pile.pos > 0)
        {
            GameObject top = pile.cards[pile.pos - 1];
            text.Append(", top " + Card(top) + " (" + top.GetComponent<Highlight>().suit + ")");
        }
        text.AppendLine(", panel " + panel);
        // Seats are listed in slot order one, two, three, four whatever their join order, and an
        // empty or destroyed slot is skipped.
        foreach (GameObject obj in new GameObject[] { manager.one, manager.two, manager.three, manager.four })
        {
            if (!obj)
            {
                continue;
            }
            Player seat = obj.GetComponent<Player>();
            Color marker = seat.transform.GetChild(1).GetChild(0).GetComponent<Renderer>().material.color;
            text.Append(seat.im + " " + seat.PlayerName.GetComponent<TextMesh>().text + ", count " + seat.CardDisplay.GetComponent<TextMesh>().text + ", marker " + Name(marker) + ":");
            // Cards are numbered from 1, "*" marks a playable card, and "<colour>" follows the
            // card this seat points at with its renderer colour, e.g. " 1 Green_7*<yellow>".
            for (int i = 0; i < seat.cards.Count; i++)
            {
                GameObject card = seat.cards[i];
                text.Append(" " + (i + 1) + " " + Card(card));
                if (card.GetComponent<Highlight>().highlightable)
                {
                    text.Append("*");
                }
                GameObject under;
                if (pointed.TryGetValue(seat, out under) && under == card)
                {
                    text.Append("<" + Name(card.GetComponent<Renderer>().material.color) + ">");
                }
            }
            text.AppendLine();
        }
        return text.ToString();
    }

    static string Card(GameObject card)
    {
        // Instantiated copies carry "(Clone)" after the prefab name, so "Red_Draw(Clone)" prints
        // as "Red_Draw".
        return card.name.Replace("(Clone)", "");
    }

    static string Name(Color color)
    {
        // Only an exact match with one of these five colours gets a word; anything else prints as
        // its r,g,b values, e.g. "0.5,0.5,0.5".
        string[] names = { "white", "yellow", "red", "blue", "green" };
        Color[] colors = { Color.white, Color.yellow, Color.red, Color.blue, Color.green };
        for (int i = 0; i < colors.Length; i++)
        {
            if (colors[i].Equals(color))
            {
                return names[i];
            }
        }
        return color.r + "," + color.g + "," + color.b;
    }
}
