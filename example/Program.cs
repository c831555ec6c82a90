// The host's console: reads one command a line (typed, or piped from a file) and plays it on the
// table; after each command time runs on until every coroutine has finished.
using System.IO;
using Mirror;
using UnityEngine;

public static class Program
{
    // An optional seed makes the deal repeat.
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // A seed that is not an integer makes int.Parse throw here, before any command is
            // read; a valid seed replaces the generator behind Random.Range, so the same seed and
            // the same commands repeat the same deal.
            Random.InitState(int.Parse(args[0]));
        }
        Play(System.Console.In, System.Console.Out);
    }

    public static void Play(TextReader input, TextWriter output)
    {
        Table table = new Table();
        bool quit = false;
        // Game code that calls Application.Quit sets quit, so the loop ends before reading another
        // line; the handler is removed after the loop so a later call to Play does not keep this
        // one's flag alive.
        System.Action stop = delegate { quit = true; };
        Application.quitting += stop;
        string line;
        while (!quit && (line = input.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets runs of spaces separate words, so a line of only spaces
            // gives no words and is skipped like a line starting with '#'.
            string[] words = line.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            output.WriteLine("> " + line);
            // Each step goes through Log, so a throwing command prints its exception and the
            // session goes on; Settle still runs afterwards, letting coroutines the command
            // started before it threw finish.
            Log(output, delegate { Command(table, words, output); });
            Log(output, FrameLoop.Settle);
        }
        Application.quitting -= stop;
        output.WriteLine("the host stops");
        // Shutdown calls OnStopClient on every spawned behaviour first, then OnStopServer, before
        // the final table is printed.
        Log(output, NetworkServer.Shutdown);
        output.Write(table.Show());
    }

    // Prints an exception as Unity's console would, and goes on.
    static void Log(TextWriter output, System.Action action)
    {
        try
        {
            action();
        }
        catch (System.Exception e)
        {
            output.WriteLine(e.GetType().Name + ": " + e.Message);
            output.WriteLine(e.StackTrace);
        }
    }

    static void Command(Table table, string[] words, TextWriter output)
    {
        string command = words[0];
        if (command == "join")
        {
            // Four seats is the limit; a fifth join only prints a message.
            if (table.seats.Count == 4)
            {
                output.WriteLine("the table is full");
                return;
            }
            Player seat = table.Join();
            output.WriteLine(seat.Uname + " sits as " + seat.im);
            return;
        }
        if (command == "show")
        {
            output.Write(table.Show());
            return;
        }
        if (command == "wait" && words.Length == 2)
        {
            // The invariant culture makes "0.5" parse the same on any machine; Run(0.5) plays
            // frames while i*100 < 500, so five frames.
            FrameLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
            return;
        }
        if (command == "start")
        {
            // With no seats, the || stops before Press, so an empty table prints the message
            // instead of indexing seats[0].
            if (table.seats.Count == 0 || !table.Press(table.seats[0], "StartButton"))
            {
                output.WriteLine("no START button is shown");
            }
            return;
        }
        // Every remaining command names a seat as its second word; a one-word line that matched
        // nothing above reports an unknown command rather than a missing seat.
        Player player = words.Length > 1 ? table.Seat(words[1]) : null;
        if (player == null)
        {
            output.WriteLine(words.Length > 1 ? "no seat " + words[1] : "unknown command: " + string.Join(" ", words));
            return;
        }
        if ((command == "point" || command == "click") && words.Length == 3)
        {
            int n;
            // Cards are numbered from 1 for the user: "click Ann 2" picks cards[1]; a non-number,
            // 0 or a number past the hand's size is refused.
            if (!int.TryParse(words[2], out n) || n < 1 || n > player.cards.Count)
            {
                output.WriteLine(words[1] + " has no card " + words[2]);
            }
            else if (command == "point")
            {
                table.Point(player, player.cards[n - 1]);
            }
            else
            {
                table.Click(player, player.cards[n - 1]);
            }
        }
        else if (command == "point" && words.Length == 2)
        {
            // With no card number the point is made with a null card.
            table.Point(player, null);
        }
        else if (command == "key" && words.Length == 3 && (words[2] == "D" || words[2] == "P"))
        {
            // Only the letters D and P map to keys; any other letter falls to the unknown-command
            // branch.
            table.Press(player, words[2] == "D" ? KeyCode.D : KeyCode.P);
        }
        else if (command == "button" && words.Length == 3)
        {
            if (!table.Press(player, words[2]))
            {
                output.WriteLine("no button " + words[2] + " is shown");
            }
        }
        else
        {
            output.WriteLine("unknown command: " + string.Join(" ", words));
        }
    }
}
