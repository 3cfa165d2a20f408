using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchTests
{
	[Fact]
	public void Builds() { Assert.Equal(2.05f, GlobalVars.Ggame_ver); }
}
