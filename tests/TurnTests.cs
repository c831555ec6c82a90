/*
 * Checks turn order and how Skip and Reverse move the turn, flip the arrow's material and Animator
 * bool, and light the current seat's marker.
 */
using UnityEngine;
using Xunit;

public class TurnTests
{
    [Theory]
    [InlineData(2, false, "one three")]
    [InlineData(3, false, "one two three")]
    [InlineData(4, false, "one two three four")]
    [InlineData(2, true, "one three")]
    [InlineData(3, true, "one three two")]
    [InlineData(4, true, "one four three two")]
    public void NextTurnGoesRoundTheSeats(int players, bool reversed, string order)
    {
        GameManager manager = new Table().manager;
        manager.players = players;
        manager.reversed = reversed;
        string[] seats = order.Split(' ');
        int n = seats.Length;
        manager.turn = seats[0];
        // n steps go once round the circle, e.g. three reversed at i = 3: turn one, next three,
        // last two.
        for (int i = 1; i <= n; i++)
        {
            manager.NextTurn();
            Assert.Equal(seats[i % n], manager.turn);
            Assert.Equal(seats[(i + 1) % n], manager.next);
            Assert.Equal(seats[i - 1], manager.last);
        }
    }

    [Fact]
    public void ReverseTurnsTheOrderAndTheArrowAndTheMarkerFollowsTheTurn()
    {
        Table table = Cards.Seated(3, "Green_5");
        GameObject card = Cards.Give(table.Seat("one"), "Green_Reverse");
        FrameLoop.Settle();
        table.Click(table.Seat("one"), card);
        FrameLoop.Settle();

        Assert.True(table.manager.reversed);
        // With three seats, Reverse from one hands the turn to three.
        Assert.Equal("three", table.manager.turn);
        Assert.True(table.manager.rotate.GetComponent<Animator>().GetBool("Clockwise"));
        // Only the seat in turn has a yellow marker.
        Assert.Equal(Color.yellow, Marker(table.Seat("three")));
        Assert.Equal(Color.white, Marker(table.Seat("one")));
        Assert.Equal(Color.white, Marker(table.Seat("two")));
    }

    [Fact]
    public void SkipPassesOverTheNextSeatAndReverseFlipsTheArrowBack()
    {
        Table table = Cards.Seated(3, "Green_5");
        Player one = table.Seat("one");
        GameObject plane = table.manager.rotate;
        Rotate arrow = plane.GetComponent<Rotate>();

        // Cards go straight to the pile with no clicks; Skip from one passes over two to three.
        one.RpcAddToPile(Cards.Make("Green_Skip", null), one.gameObject, false, false, 0, "None");
        Assert.Equal("three", table.manager.turn);

        one.RpcAddToPile(Cards.Make("Green_Reverse", null), one.gameObject, false, false, 0, "None");
        // Reverse from three sends the turn back to two and shows the counter material.
        Assert.Equal("two", table.manager.turn);
        Assert.Same(arrow.counter, plane.GetComponent<Renderer>().material);

        one.RpcAddToPile(Cards.Make("Green_Reverse", null), one.gameObject, false, false, 0, "None");
        // A second Reverse restores the order, the clock material and a false "Clockwise".
        Assert.Equal("three", table.manager.turn);
        Assert.Same(arrow.clock, plane.GetComponent<Renderer>().material);
        Assert.False(plane.GetComponent<Animator>().GetBool("Clockwise"));
    }

    static Color Marker(Player seat)
    {
        // Reads the marker the same way Show does: the second child's first child.
        return seat.transform.GetChild(1).GetChild(0).GetComponent<Renderer>().material.color;
    }
}
