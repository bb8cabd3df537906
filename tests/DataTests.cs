using data;
using main;
using Xunit;

public class DataTests
{
	static AppData Load()
	{
		AppData apdat = AppData.GetInstance();
		apdat.LoadTables();
		return apdat;
	}

	[Fact]
	public void TablesLoadWithTheSizesTheCodeIndexes()
	{
		AppData apdat = Load();
		Assert.True(apdat.food_.Length >= 72);
		Assert.Equal(48, apdat.guest_.Length);
		Assert.Equal(6, apdat.generation_.Length);
		Assert.True(AppData.talks_.Length >= 368);
		Assert.True(apdat.manualTexts_.Length >= 17);
		Assert.True(apdat.resCom_.img.Length >= 270);
	}
}
