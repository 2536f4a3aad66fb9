using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void CreditsShowAndEscapeSlidesBack() {
		Game.Start();
		Game.Run("press DownArrow", "press DownArrow", "press DownArrow", "press Return", "wait 45");
		Assert.Contains("Credits", Game.Find("guiText").GetComponent<GUIText>().text);
		Assert.Equal(-4, Game.Find("buttonBack").transform.position.y, 2);
		Game.Run("press Escape", "wait 45");
		Assert.Equal(-14, Game.Find("buttonBack").transform.position.y, 2);
	}
}
