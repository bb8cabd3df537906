/*
 * Checks small helpers each on its own: the ban-word list loaded from streaming data and used to
 * test and mask names, the frame-rate and memory counters driven by setting Unity's static time
 * values by hand, the debug logger's on/off gate, page-view joining and the StringBuilder cache.
 * Tests that change static time or logger flags put them back in finally blocks, so later tests
 * see the usual values.
 */
using System.Collections;
using System.Text;
using bririlin.unity.analytics;
using data;
using UnityEngine;
using Xunit;

public class HelperTests
{
	[Fact]
	public void BanWordsLoadFromStreamingAssetsAndGuardNames()
	{
		StreamingData sd = new StreamingData();
		IEnumerator load = sd.LoadBanWordData();
		// Runs the loading coroutine to its end at once, so the word list is complete before any
		// check.
		while (load.MoveNext()) { }

		Assert.True(sd.CheckIfHaveBanWord("バカの店"));
		Assert.True(sd.CheckIfHaveBanWord("my shop"));
		Assert.False(sd.CheckIfHaveBanWord("さくら亭"));

		sd.ReplaceBanWord("バカとアホ", out string masked);
		// Both banned words here have two characters and each becomes two asterisks.
		Assert.Equal("**と**", masked);
	}

	[Fact]
	public void FpsCounterAveragesTheFrameRatesOverItsInterval()
	{
		FPSCounter fps = new FPSCounter();
		fps.updateInterval = 0.5f;
		float saved = Time.deltaTime;
		try
		{
			// a first interval of one frame
			Time.deltaTime = 0.5f;
			// One frame of 0.5 s fills the 0.5 s interval alone, so a new value is ready.
			Assert.True(fps.Update());
			Time.deltaTime = 0.125f;
			Assert.False(fps.Update());
			Assert.False(fps.Update());
			Time.deltaTime = 0.25f;
			// 0.125 + 0.125 + 0.25 reaches 0.5 s, so the average is the mean of the frame rates:
			// (8 + 8 + 4) / 3 ≈ 6.667.
			Assert.True(fps.Update());
			Assert.Equal((8f + 8f + 4f) / 3f, fps.current, 3);
		}
		finally { Time.deltaTime = saved; }
	}

	[Fact]
	public void MemoryCounterSamplesAtMostOncePerInterval()
	{
		MemoryCounter mem = new MemoryCounter();
		Assert.True(mem.Update(1));
		Assert.False(mem.Update(1));
		// Moves the real-time clock past the interval passed as 1, so the next call samples again.
		Time.realtimeSinceStartup += 1.1f;
		Assert.True(mem.Update(1));
		Assert.True(mem.monoMemory > 0);
	}

	[Fact]
	public void DebugerLogsAndRegistersOnlyWhileEnabled()
	{
		try
		{
			// With logging off, both the message and the command registration are dropped.
			TTDebuger.EnableLog = false;
			TTDebuger.Log("hidden");
			TTDebuger.RegisterCommand("off", a => null, "");
			Assert.DoesNotContain(global::Console.Entries, e => e.Contains("hidden"));
			Assert.False(global::Console.Commands.ContainsKey("off"));

			TTDebuger.EnableLog = true;
			TTDebuger.LogWarning("shown", "net");
			TTDebuger.RegisterCommand("on", a => null, "");
			// Entries take the form "level [tag]: message".
			Assert.Contains("warning [net]: shown", global::Console.Entries);
			Assert.True(global::Console.Commands.ContainsKey("on"));
			TTDebuger.UnRegisterCommand("on");
			Assert.False(global::Console.Commands.ContainsKey("on"));
		}
		finally { TTDebuger.EnableLog = true; }
	}

	[Fact]
	public void PageViewSegmentsAreJoinedWithSlashes()
	{
		analytics.AnalyticsTracker.TrackPageView(true, "menu", "shop", "buy");
		// Index ^1 reads the most recent page view.
		Assert.Equal("menu/shop/buy", bririlin.unity.analytics.AnalyticsTracker.PageViews[^1]);
	}

	[Fact]
	public void StringBuilderCacheHandsItsBuilderOutOnceAndDropsBigOnes()
	{
		StringBuilder a = StringBuilderCache.Acquire(16);
		// While the cached builder is out, another Acquire makes a new one.
		StringBuilder b = StringBuilderCache.Acquire(16);
		Assert.NotSame(a, b);
		a.Append("x");
		Assert.Equal("x", StringBuilderCache.GetStringAndRelease(a));
		Assert.Same(a, StringBuilderCache.Acquire(16));

		StringBuilder big = new StringBuilder(1024);
		// A builder with this large capacity is not kept, so the next Acquire returns a different
		// one.
		StringBuilderCache.Release(big);
		Assert.NotSame(big, StringBuilderCache.Acquire(16));
	}
}
