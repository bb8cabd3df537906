using form;
using main;
using bririlin.unity.ui;
using Xunit;

public class GameTests
{
	[Fact]
	public void NewGameGoesFromTheTitleToTheGameScreen()
	{
		Play.Start();
		Assert.IsType<TitleForm>(FormManager.GetInstance().GetTopForm());
		Play.NewGame("さくら亭");
		Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
		string screen = Play.Screen();
		Assert.Contains("さくら亭", screen);
		Assert.Contains("1,000,000円", screen);
		Assert.Contains("1年目 1月1日", screen);
	}
}
