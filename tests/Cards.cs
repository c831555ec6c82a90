using UnityEngine;

// Cards from the prefabs, and a table set for play without the random deal.
static class Cards
{
    public static GameObject Make(string name, Transform parent)
    {
        return (GameObject)Object.Instantiate(Resources.Load("ONU/" + name, typeof(GameObject)), parent);
    }

    // A card into a seat's hand, as its draw puts it there.
    public static GameObject Give(Player seat, string name)
    {
        // No animation runs, and handcount rises by one per card, so the hand is set at once.
        GameObject card = Make(name, seat.transform.Find("Hand"));
        card.GetComponent<Highlight>().owner = seat.gameObject;
        seat.cards.Add(card);
        seat.handcount = seat.handcount + 1;
        return card;
    }

    // Seats joined, seat one to play, and that card on the pile.
    public static Table Seated(int seats, string top)
    {
        Table table = new Table();
        for (int i = 0; i < seats; i++)
        {
            table.Join();
        }
        // turn is set on the manager alone. The top card goes through RpcPileGenerateCard, so pos
        // and the current colour are set as in play.
        table.manager.turn = "one";
        table.seats[0].RpcPileGenerateCard(Make(top, table.pile.transform));
        FrameLoop.Settle();
        return table;
    }

    public static bool Playable(GameObject card)
    {
        return card.GetComponent<Highlight>().highlightable;
    }
}
