using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	[Fact]
	public void PauseButtonTogglesTime() {
		Time.timeScale = 1;
		var button = new GameObject("btnPause");
		button.AddComponent<btnPause>();
		button.SendMessage("OnClick");
		Assert.Equal(0, Time.timeScale);
		button.SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
	}
}
