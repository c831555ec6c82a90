using UnityEngine;
using Xunit;

public class DrawTests
{
    [Fact]
    public void AWildOpensTheColourPickerAndTheChosenColourIsThePiles()
    {
        Table table = Cards.Seated(2, "Green_5");
        Player one = table.Seat("one");
        GameObject wild = Cards.Give(one, "Wild_Card");
        FrameLoop.Settle();
        table.Click(one, wild);
        Assert.True(table.manager.ColorPicker.activeSelf);

        Assert.True(table.Press(one, "Red"));
        FrameLoop.Settle();
        Assert.False(table.manager.ColorPicker.activeSelf);
        Assert.Equal("Red", table.pile.cards[1].GetComponent<Highlight>().suit);
        Assert.Equal(Color.red, table.pile.cards[1].GetComponent<Renderer>().material.color);
        Assert.Equal("Red", table.manager.currentcolor);
        Assert.Equal("three", table.manager.turn);
    }

    [Fact]
    public void ADrawTwoGivesTheNextSeatTwoAndAnyOtherCardResetsTheCombo()
    {
        Table table = Cards.Seated(2, "Green_5");
        Player three = table.Seat("three");
        GameObject draw = Cards.Give(table.Seat("one"), "Green_Draw");
        GameObject answer = Cards.Give(three, "Green_3");
        FrameLoop.Settle();
        table.Click(table.Seat("one"), draw);
        FrameLoop.Settle();
        Assert.Equal(3, three.cards.Count);
        Assert.Equal(2, table.manager.Combo);

        table.Click(three, answer);
        Assert.Equal(0, table.manager.Combo);
    }

    [Fact]
    public void ADrawTwoOnASeatWithADrawCardCanBeExtendedToTheNextSeat()
    {
        Table table = Cards.Seated(2, "Green_5");
        Player one = table.Seat("one");
        Player three = table.Seat("three");
        GameObject draw = Cards.Give(one, "Green_Draw");
        Cards.Give(three, "Red_Draw");
        FrameLoop.Settle();
        table.Click(one, draw);
        Assert.True(table.manager.PlustwoE.activeSelf);
        Assert.Equal(2, table.manager.Combo);

        Assert.True(table.Press(three, "Extend"));
        FrameLoop.Settle();
        Assert.False(table.manager.PlustwoE.activeSelf);
        Assert.Equal("Red_Draw(Clone)", table.pile.cards[2].name);
        Assert.Empty(three.cards);
        Assert.Equal(4, one.cards.Count);
    }

    [Fact]
    public void TakingTheCardsAtThePromptDrawsTheComboAndResetsIt()
    {
        Table table = Cards.Seated(2, "Green_5");
        Player three = table.Seat("three");
        GameObject draw = Cards.Give(table.Seat("one"), "Green_Draw");
        Cards.Give(three, "Red_Draw");
        FrameLoop.Settle();
        table.Click(table.Seat("one"), draw);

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
        Table table = Cards.Seated(2, "Green_5");
        Player one = table.Seat("one");
        Player three = table.Seat("three");
        GameObject wild = Cards.Give(one, "Wild_Draw");
        Cards.Give(three, "Wild_Draw");
        FrameLoop.Settle();
        table.Click(one, wild);
        table.Press(one, "Blue");
        Assert.True(table.manager.PlusfourE.activeSelf);
        Assert.Equal(4, table.manager.Combo);

        Assert.True(table.Press(three, "Extend"));
        Assert.True(table.manager.ColorPicker.activeSelf);
        Assert.True(table.Press(three, "Green"));
        FrameLoop.Settle();
        Assert.Equal(8, one.cards.Count);
        Assert.Equal("Green", table.manager.currentcolor);
    }
}
