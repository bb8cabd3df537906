/*
 * Checks YEN text: Japanese shows 円, and English shows ¥ with currency setting 0 or $ with 1, so
 * 25 万円 is ¥250,000 or $2,500.
 */
using bririlin.unity.util;
using form;
using main;
using Xunit;

public class FormsTests
{
	[Fact]
	public void MoneyIsWrittenInTheCurrencySet()
	{
		AppData apdat = AppData.GetInstance();
		try
		{
			Assert.Equal("4,000円", MyFormBase.YEN("円", 4000));
			Language.SetLanguageCode("en-US");
			apdat.sysSave_.ints[AppData.CONFIG_SAVE[5]] = 0;
			Assert.Equal("¥250,000", MyFormBase.YEN("万円", 25));
			apdat.sysSave_.ints[AppData.CONFIG_SAVE[5]] = 1;
			Assert.Equal("$2,500", MyFormBase.YEN("万円", 25));
			Assert.Equal("$40", MyFormBase.YEN("円", 4000));
		}
		finally
		{
			// Restored so later tests see Japanese yen.
			Language.SetLanguageCode("ja-JP");
			apdat.sysSave_.ints[AppData.CONFIG_SAVE[5]] = 0;
		}
	}
}
