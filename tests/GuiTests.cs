/*
 * Tests for the GUI scripts, driven through the controls GUI records each frame. A control is
 * found by its kind and text, clicked with Host.Click, or given characters with Input.Type. A
 * further frame is run wherever the result appears only when the controls are drawn again.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class GuiTests : SceneTest
{
	/// <summary>
	/// Matches the exact text and returns null when no control of that kind shows it.
	/// </summary>
	static GUIControl Find(string kind, string text) { return GUI.controls.FirstOrDefault(c => c.kind == kind && c.text == text); }

	/// <summary>
	/// Clicks the field to focus it, queues the characters, and runs a frame so the field takes
	/// them in.
	/// </summary>
	static void Type(GUIControl field, string characters)
	{
		Host.Click(field);
		Input.Type(characters);
		Host.Frame();
	}

	[Fact]
	public void TheBetaOverDialogQuitsOnOk()
	{
		Add<BetaOver>("beta");
		Host.Frame();
		Assert.NotNull(Find("Window", "BETA has expired!"));
		Assert.Contains(GUI.controls, c => c.kind == "Label" && c.text.StartsWith("Thank you"));
		Assert.False(Host.HasQuit);
		Host.Click(Find("Button", "OK"));
		Assert.True(Host.HasQuit);
	}

	[Fact]
	public void RegistrationTakesTheFieldsThenStartsTheGame()
	{
		bool built = false;
		Host.AddScene("Level1", () => built = true);
		UserRegistration reg = Add<UserRegistration>("reg");
		reg.levelName = "Level1";
		Host.Frame();
		Assert.NotNull(Find("Window", "Please Enter Registration Details:"));
		// The default code is 24 characters long, five groups of 4 plus 4 dashes, so 24 backspaces
		// clear it before the new code is typed.
		Type(Find("TextField", "0000-0000-0000-0000-0000"), new string('\b', 24) + "ABCD-1234");
		// The placeholder address is 19 characters long. The new text is 14 + 40 = 54 characters,
		// and only the first 50 are expected to be kept.
		Type(Find("TextField", "player@mail.example"), new string('\b', 19) + "me@example.org" + new string('x', 40));
		Assert.Equal("ABCD-1234", reg.actCode);
		Assert.Equal(("me@example.org" + new string('x', 40)).Substring(0, 50), reg.emailAddress);
		Host.Click(Find("Button", "Register Game.inst..."));
		Host.Frame();
		Assert.NotNull(Find("Window", "Thank You, This Is Registered!"));
		Assert.False(built);
		Host.Click(Find("Button", "Start Game"));
		Assert.True(built);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ToolbarTabsShowTheirBoxes()
	{
		Toolbar bar = Add<Toolbar>("toolbar");
		bar.icons = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		Host.Frame();
		// Three icons give three Toolbar controls. Clicking the one labelled 2 should replace Tab
		// One with Tab Three.
		Assert.Equal(3, GUI.controls.Count(c => c.kind == "Toolbar"));
		Assert.NotNull(Find("Box", "Tab One"));
		Host.Click(Find("Toolbar", "2"));
		Assert.NotNull(Find("Box", "Tab Three"));
		Assert.Null(Find("Box", "Tab One"));
	}

	[Fact]
	public void TheClickerButtonsAndTheTextFieldSetTheText()
	{
		GUITester tester = Add<GUITester>("tester");
		tester.clickerText = "";
		Host.Frame();
		// The two clicker buttons have no distinct text to search by, so they are picked by their
		// x positions, 20 and 242.
		Host.Click(GUI.controls.First(c => c.kind == "Button" && c.rect.x == 20));
		Assert.Equal("left", tester.clickerText);
		Host.Click(GUI.controls.First(c => c.kind == "Button" && c.rect.x == 242));
		Assert.Equal("right", tester.clickerText);
		Host.Frame();
		Assert.NotNull(Find("Label", "right"));
		// Five backspaces erase right, which is 5 letters, before middle is typed.
		Type(Find("TextField", "right"), "\b\b\b\b\bmiddle");
		Assert.Equal("middle", tester.clickerText);
	}

	[Fact]
	public void TheFpsLabelShowsWhenTheGameAsksForIt()
	{
		Game game = NewGame();
		game.pbsShowFPS = true;
		Add<FramesPerSecond>("fps");
		// After one second the label is expected to read FPS: 50. Once pbsShowFPS is cleared, no
		// FPS label may be drawn.
		Host.Run(1);
		Assert.NotNull(Find("Label", "FPS: 50"));
		game.pbsShowFPS = false;
		Host.Frame();
		Assert.DoesNotContain(GUI.controls, c => c.text != null && c.text.StartsWith("FPS"));
	}
}
