/*
 * Checks wilds, draw twos and wild draw fours: Played seats "one" and "three" over a Green 5 and
 * clicks seat one's card, then each test answers the colour picker or the prompts through
 * Table.Press, settling frames between steps and checking panels, pile, hands, turn and Combo.
 */
using UnityEngine;
using Xunit;

public class DrawTests
{
    // Seat one plays that card on a Green 5 while seat three holds the other.
    static Table Played(string card, string held)
    {
        // Two seats join as one and three, so seat three always plays after seat one.
        Table table = Cards.Seated(2, "Green_5");
        GameObject played = Cards.Give(table.Seat("one"), card);
        Cards.Give(table.Seat("three"), held);
        // Settling before the click lets the hands mark which cards are playable, since a click on
        // an unmarked card is ignored.
        FrameLoop.Settle();
        table.Click(table.Seat("one"), played);
        return table;
    }

    [Fact]
    public void AWildOpensTheColourPickerAndTheChosenColourIsThePiles()
    {
        Table table = Played("Wild_Card", "Red_1");
        Assert.True(table.manager.ColorPicker.activeSelf);

        Assert.True(table.Press(table.Seat("one"), "Red"));
        FrameLoop.Settle();
        Assert.False(table.manager.ColorPicker.activeSelf);
        // Index 0 holds the Green 5, so index 1 is the wild just played, now carrying the chosen
        // suit and colour.
        Assert.Equal("Red", table.pile.cards[1].GetComponent<Highlight>().suit);
        Assert.Equal(Color.red, table.pile.cards[1].GetComponent<Renderer>().material.color);
        Assert.Equal("Red", table.manager.currentcolor);
        Assert.Equal("three", table.manager.turn);
    }

    [Fact]
    public void ADrawTwoMakesASeatWithoutADrawTwoDrawTwoLaidOutAndEndsTheCombo()
    {
        // Seat three holds no Green or Red draw two, so no prompt opens and it draws at once: 1 +
        // 2 = 3 cards, the last laid flat.
        Table table = Played("Green_Draw", "Wild_Draw");
        Player three = table.Seat("three");
        FrameLoop.Settle();
        Assert.False(table.manager.PlustwoE.activeSelf);
        Assert.Equal(3, three.cards.Count);
        Assert.Equal(new Vector3(270, 0, 0), three.cards[2].transform.eulerAngles);

        // Seat one emptied its hand, so ending with 2 rather than 4 shows the earlier combo was
        // reset.
        GameObject answer = Cards.Give(three, "Green_Draw");
        FrameLoop.Settle();
        table.Click(three, answer);
        FrameLoop.Settle();
        Assert.Equal(2, table.Seat("one").cards.Count);
    }

    [Fact]
    public void ADrawTwoOnASeatWithADrawCardCanBeExtendedToTheNextSeat()
    {
        Table table = Played("Green_Draw", "Red_Draw");
        Assert.True(table.manager.PlustwoE.activeSelf);

        // Extending plays three's Red_Draw as pile index 2 and passes 2 + 2 = 4 cards to seat one.
        Assert.True(table.Press(table.Seat("three"), "Extend"));
        FrameLoop.Settle();
        Assert.False(table.manager.PlustwoE.activeSelf);
        Assert.Equal("Red_Draw(Clone)", table.pile.cards[2].name);
        Assert.Empty(table.Seat("three").cards);
        Assert.Equal(4, table.Seat("one").cards.Count);
    }

    [Fact]
    public void TakingTheCardsAtThePromptDrawsTheComboAndResetsIt()
    {
        Table table = Played("Green_Draw", "Red_Draw");
        Player three = table.Seat("three");

        // Taking draws the two cards for three: 1 + 2 = 3.
        Assert.True(table.Press(three, "Take"));
        FrameLoop.Settle();
        Assert.False(table.manager.PlustwoE.activeSelf);
        Assert.Equal(3, three.cards.Count);
        Assert.Equal("3", three.CardDisplay.GetComponent<TextMesh>().text);
        Assert.Equal(0, table.manager.Combo);
    }

    [Fact]
    public void AWildDrawFourLeadsThroughThePromptAndTheColourPickerToEight()
    {
        // Seat one's Blue sets up a Combo of 4; three's extension opens the picker again, and one
        // ends with 4 + 4 = 8.
        Table table = Played("Wild_Draw", "Wild_Draw");
        table.Press(table.Seat("one"), "Blue");
        Assert.True(table.manager.PlusfourE.activeSelf);
        Assert.Equal(4, table.manager.Combo);

        Assert.True(table.Press(table.Seat("three"), "Extend"));
        Assert.True(table.manager.ColorPicker.activeSelf);
        Assert.True(table.Press(table.Seat("three"), "Green"));
        FrameLoop.Settle();
        Assert.Equal(8, table.Seat("one").cards.Count);
        Assert.Equal("Green", table.manager.currentcolor);
        Assert.Equal(0, table.manager.Combo);
    }
}
