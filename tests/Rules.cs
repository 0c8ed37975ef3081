/*
 * Walks all ten levels, unlocked through the pref, and checks each level's ring count and level
 * object, and that its clock value holds after a finish, a restart, a fail, going home and going
 * on.
 */
using Xunit;

/// <summary>The per-level tables that the jobs rest on.</summary>
public class Rules : Game
{
	[Fact]
	public void EachLevelHasItsRingsClockAndObject()
	{
		Play(1, 10);
		Do("click Home", "wait 0.1");
		for (int n = 1; n <= 10; n++)
		{
			// Level 1 runs 100 seconds and the others 100 + 10n, so level 3 runs 130.
			var time = n == 1 ? 100f : 100f + 10 * n;
			Career(n);
			Assert.Equal((n + 1).ToString(), Get<UnityEngine.UI.Text>("RingsTotalText").text);
			Assert.Equal("Level" + n, LevelsOn());
			Do("enter Finish", "wait 0.2");
			Assert.Equal(time, CountDown.timer);
			Do("click Restart");
			Assert.Equal(time, CountDown.timer);
			Assert.Equal("Level" + n, LevelsOn());
			Do("enter OffRoad", "wait 0.2");
			Assert.Equal(time, CountDown.timer);
			Do("click Home", "wait 0.1");
			Assert.Equal(time, CountDown.timer);
			Assert.Equal("", LevelsOn());
			Career(n);
			Do("wait 1", "enter Finish", "wait 0.2", "click Next", "wait 0.1");
			Assert.Equal(time, CountDown.timer);
			Assert.Equal("", LevelsOn());
			Do("click Back", "click Back");
		}
	}
}
