/*
 * Checks seats: join order and names, their placing around seat one, the camera, quitting with P,
 * the Deck dealing to a seat, and LocalPlayer's hand.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SeatTests
{
    [Fact]
    public void SeatsJoinAsOneThreeTwoFourAndAreCounted()
    {
        Table table = new Table();
        // The seat order is one, three, two, four, and each name takes its number from its seat.
        string[] seats = { "one", "three", "two", "four" };
        string[] names = { "Player1", "Player3", "Player2", "Player4" };
        for (int i = 0; i < 4; i++)
        {
            Player player = table.Join();
            Assert.Equal(seats[i], player.im);
            Assert.Equal(names[i], player.Uname);
        }
        GameManager manager = table.manager;
        // The manager's slots hold the seats in join order.
        Assert.Equal(new GameObject[] { manager.one, manager.three, manager.two, manager.four }, table.seats.ConvertAll(p => p.gameObject));
        Assert.Equal(4, manager.players);
    }

    [Fact]
    public void SeatOnePlacesTheOthersAroundItAndTheCameraFollowsASeat()
    {
        Table table = new Table();
        for (int i = 0; i < 4; i++)
        {
            table.Join();
        }
        FrameLoop.Settle();
        // The camera ends up under the last seat to join.
        Assert.Same(table.seats[3].transform, Camera.main.transform.parent);

        table.Seat("one").OrderPlayers();
        Assert.Equal(new Vector3(-0.881f, 1.671f, -41.38761f), table.Seat("two").transform.position);
        Assert.Equal(new Vector3(0.01147247f, 2.273f, -41.38761f), table.Seat("three").transform.position);
        Assert.Equal(new Vector3(0.747f, 1.671f, -41.38761f), table.Seat("four").transform.position);
    }

    [Fact]
    public void PQuitsAndTheHostsStopClearsTheSeats()
    {
        StringWriter output = new StringWriter();
        // Two seats join, show prints, seat three presses P and a third join follows; from the
        // host's stop on, the output shows no players and no names.
        Program.Play(new StringReader("join\njoin\nshow\nkey three P\njoin\n"), output);

        string text = output.ToString();
        string stop = text.Substring(text.IndexOf("the host stops"));
        Assert.Contains("players 2\n", text);
        Assert.DoesNotContain("Player2", text);
        Assert.StartsWith("the host stops\nplayers 0\n", stop);
        Assert.DoesNotContain("Player", stop);
    }

    [Fact]
    public void DeckDealsEveryNumberWithTheSeatsAnimationAndCountsIt()
    {
        Table table = new Table();
        Player one = table.Join();
        Player three = table.Join();
        // The Deck is found by name, and its seat slots are set by hand.
        Deck deck = GameObject.Find("Deck").GetComponent<Deck>();
        deck.one = one.gameObject;
        deck.three = three.gameObject;

        GameObject card = deck.GenerateCard(three.gameObject);

        // A card dealt to seat three plays its "ToThree" state, sits under that seat and raises
        // its handcount.
        Assert.Equal("ToThree", card.GetComponent<Animator>().state);
        Assert.Same(three.transform, card.transform.parent);
        Assert.Equal(1, three.handcount);

        // A fixed seed keeps the 200 draws repeatable, and both the first and the last numb
        // appear.
        Random.InitState(1);
        List<string> numbs = new List<string>();
        for (int i = 0; i < 200; i++)
        {
            numbs.Add(deck.GenerateCard(one.gameObject).GetComponent<Highlight>().numb);
        }
        Assert.Contains("_0", numbs);
        Assert.Contains("_Skip", numbs);
    }

    [Fact]
    public void LocalPlayerKeepsItsSeatsCardsClickableAndLaysOutOnD()
    {
        Table table = Cards.Seated(2, "Green_5");
        GameObject card = Cards.Give(table.Seat("one"), "Red_1");
        LocalPlayer local = new GameObject("LocalPlayer").AddComponent<LocalPlayer>();
        local.me = table.Seat("one").gameObject;
        FrameLoop.Settle();
        // Red_1 matches nothing on a Green 5, yet stays playable because LocalPlayer keeps its
        // seat's cards clickable.
        Assert.True(Cards.Playable(card));

        // D goes to the LocalPlayer's own object, and one frame lays the card flat.
        Input.Press(KeyCode.D, local.gameObject);
        FrameLoop.Frame();
        Assert.Equal(new Vector3(270, 0, 0), card.transform.eulerAngles);
    }
}
