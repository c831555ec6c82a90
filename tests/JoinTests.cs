using Xunit;

public class JoinTests
{
    [Fact]
    public void SeatsJoinAsOneThenThree()
    {
        Table table = new Table();
        Player first = table.Join();
        Player second = table.Join();

        Assert.Equal("one", first.im);
        Assert.Equal("Player1", first.Uname);
        Assert.Equal("three", second.im);
        Assert.Equal("Player3", second.Uname);
        Assert.Same(first.gameObject, table.manager.one);
        Assert.Same(second.gameObject, table.manager.three);
    }
}
