/*
 * Checks that damage depends on which material attacks and which is hit, and that an unknown name
 * gives -1.
 */
using Xunit;

public class CMaterialTableTests
{
	[Fact]
	public void DamageIsLookedUpByAttackerRowAndTargetColumn()
	{
		CMaterialTable table = new CMaterialTable();
		table.Init();
		int stone = table.GetIDByName("stone");
		int paper = table.GetIDByName("papper");
		Assert.Equal(3f, table.GetDamage(stone, paper));
		Assert.Equal(0f, table.GetDamage(paper, stone));
		Assert.Equal(-1, table.GetIDByName("glass"));
	}
}
