using System.Collections.Generic;
using bririlin.unity.ui;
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
			Language.SetLanguageCode("ja-JP");
			apdat.sysSave_.ints[AppData.CONFIG_SAVE[5]] = 0;
		}
	}

	[Fact]
	public void AnEffectShowsAfterItsDelayRisesAndEndsFadedOut()
	{
		AppData apdat = AppData.GetInstance();
		Graphics g = new Graphics();
		// as the job change does: after 2 frames, 5 px up in 6 frames, fading 4 frames later
		apdat.AddEffectMDevFinish(2, 6, 4, 99, 161000, -2000, 333, 161000, 7);
		List<int> ys = new List<int>();
		for (int i = 0; i < 12; i++)
		{
			apdat.UpdateEffectSubWin();
			g.Reset();
			apdat.DrawEffectSubWin(g);
			List<DrawnText> texts = g.GetTexts();
			ys.Add(texts.Count == 0 ? -1 : texts[0].y);
			if (texts.Count > 0) Assert.Equal("+7", texts[0].text);
		}
		Assert.Equal(new[] {-1, -1}, ys.GetRange(0, 2));
		Assert.True(ys[2] < 161 && ys[7] < ys[2]);
		Assert.Equal(-1, ys[11]);
	}
}
