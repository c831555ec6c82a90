/*
 * Checks starting a game and ordinary play: four seats being dealt, which cards are playable and
 * when, the D key drawing for one seat, and the pile restarting when full; each test builds a
 * Table and settles frames so the scripts run before asserting.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void StartDealsPutsANumberCardOnThePileAndGivesSeatOneTheTurn()
    {
        Table table = new Table();
        for (int i = 0; i < 4; i++)
        {
            table.Join();
        }
        FrameLoop.Settle();
        // seats[0] is the host and seat one.
        Assert.True(table.Press(table.seats[0], "StartButton"));
        FrameLoop.Settle();

        Assert.Null(GameObject.Find("StartButton"));
        Assert.True(table.manager.gamestarted);
        Assert.Equal("one", table.manager.turn);
        int[] dealt = { 7, 7, 7, 7 };
        for (int i = 0; i < 4; i++)
        {
            Player seat = table.seats[i];
            Assert.Equal(dealt[i], seat.cards.Count);
            Assert.Equal(dealt[i].ToString(), seat.CardDisplay.GetComponent<TextMesh>().text);
            // The last dealt card of each hand is laid flat at 270 degrees.
            Assert.Equal(new Vector3(270, 0, 0), seat.cards[dealt[i] - 1].transform.eulerAngles);
        }
        Assert.Equal(1, table.pile.pos);
        Highlight top = table.pile.cards[0].GetComponent<Highlight>();
        // The opening pile card is always a number card, and its suit becomes the current colour.
        Assert.Matches("^_[0-9]$", top.numb);
        Assert.Equal(top.suit, table.manager.currentcolor);
    }

    [Fact]
    public void MatchingCardsArePlayedInTurn()
    {
        Table table = Cards.Seated(2, "Green_5");
        Player one = table.Seat("one");
        Player three = table.Seat("three");
        GameObject card = Cards.Give(one, "Green_7");
        GameObject answer = Cards.Give(three, "Red_7");
        FrameLoop.Settle();

        table.Point(one, card);
        // Pointing at a playable card turns it yellow.
        Assert.Equal(Color.yellow, card.GetComponent<Renderer>().material.color);
        table.Click(one, card);
        FrameLoop.Settle();
        Assert.Equal(2, table.pile.pos);
        Assert.Empty(one.cards);
        Assert.Equal("0", one.CardDisplay.GetComponent<TextMesh>().text);
        // With two seats the turn passes from one to three and back.
        Assert.Equal("three", table.manager.turn);

        table.Click(three, answer);
        FrameLoop.Settle();
        Assert.Equal(3, table.pile.pos);
        Assert.Equal("one", table.manager.turn);
    }

    [Fact]
    public void OnlyMatchingCardsArePlayableAndOnlyInTurn()
    {
        Table table = Cards.Seated(2, "Green_5");
        Player one = table.Seat("one");
        Player three = table.Seat("three");
        // Green_1 matches by colour, Red_5 by number and the wild always; Red_1 matches neither.
        GameObject colour = Cards.Give(one, "Green_1");
        GameObject number = Cards.Give(one, "Red_5");
        GameObject wild = Cards.Give(one, "Wild_Card");
        GameObject none = Cards.Give(one, "Red_1");
        GameObject early = Cards.Give(three, "Green_9");
        FrameLoop.Settle();
        Assert.True(Cards.Playable(colour));
        Assert.True(Cards.Playable(number));
        Assert.True(Cards.Playable(wild));
        Assert.False(Cards.Playable(none));

        table.Point(one, none);
        // An unplayable card stays white under the pointer.
        Assert.Equal(Color.white, none.GetComponent<Renderer>().material.color);
        table.Click(one, none);
        // Neither the unplayable card nor three's out-of-turn card reaches the pile, and both
        // hands keep their cards.
        table.Click(three, early);
        FrameLoop.Settle();
        Assert.Equal(1, table.pile.pos);
        Assert.Equal(4, one.cards.Count);
        Assert.Single(three.cards);

        table.Click(one, colour);
        FrameLoop.Settle();
        // A card on the pile is no longer playable.
        Assert.False(Cards.Playable(table.pile.cards[1]));
    }

    [Fact]
    public void DDrawsOneCardForThatSeatOnlyAndLaysOutTheHand()
    {
        Table table = Cards.Seated(2, "Green_5");
        // D goes to seat one's object, so only seat one draws.
        table.Press(table.Seat("one"), KeyCode.D);
        FrameLoop.Settle();

        Player one = table.Seat("one");
        Assert.Single(one.cards);
        Assert.Equal(1, one.handcount);
        Assert.Equal(new Vector3(270, 0, 0), one.cards[0].transform.eulerAngles);
        Assert.Empty(table.Seat("three").cards);
    }

    [Fact]
    public void AFullPileIsClearedAndRestartedWithANewCard()
    {
        Table table = Cards.Seated(2, "Green_5");
        // Indices 1 to 99 are filled by hand and pos set to 100 to make the pile full.
        GameObject[] old = new GameObject[100];
        old[0] = table.pile.cards[0];
        for (int i = 1; i < 100; i++)
        {
            old[i] = Cards.Make("Red_2", table.pile.transform);
            table.pile.cards[i] = old[i];
        }
        table.pile.pos = 100;
        // A single frame is enough for the pile to clear and deal a new first card.
        FrameLoop.Frame();

        Assert.Equal(1, table.pile.pos);
        Assert.NotSame(old[0], table.pile.cards[0]);
        for (int i = 1; i < 100; i++)
        {
            // == is used so that a destroyed card counts as null.
            Assert.True(old[i] == null);
        }
        Assert.Equal(table.pile.cards[0].GetComponent<Highlight>().suit, table.manager.currentcolor);
    }
}
