using Xunit;

public class SmokeTests
{
	[Fact]
	public void StringTableNamesAnIdByItself()
	{
		Assert.Equal("S389097398", StringTable.Get(-389097398));
		Assert.Equal(StringTable.Get(-389097398), StringTable.bih(-389097398));
	}
}
