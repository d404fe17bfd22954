using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static GameObject[] Shapes() => GameObject.scene.Where(obj => obj.active && obj.GetComponent<Collider>() != null).ToArray();
	/// <summary>
	/// The click lands at x 0 and the named shape's y. The raycast returns the first active
	/// collider within 2 units, so it can pick another shape that lies close by. Single throws
	/// unless exactly one active shape has that name.
	/// </summary>
	static void Click(int sides) => Player.Frame("0 " + Shapes().Single(obj => obj.name == sides.ToString()).transform.position.y);

	[Fact]
	public void OctagonGoesUpALevel()
	{
		Game game = Player.Load();
		Player.Frame("5 5");
		Click(8);
		Assert.Equal("10", game.scoretxt.text);
		Assert.Equal(new[] { "3", "8" }, Shapes().Select(obj => obj.name).Order());
	}

	[Fact]
	public void OtherShapeEndsTheGame()
	{
		// This clears the file-backed high score so the later "high : 10" check sees only this
		// game's score.
		PlayerPrefs.SetInt("highscore", 0);
		Game game = Player.Load();
		Click(8);
		Click(3);
		Assert.Empty(Shapes());
		Assert.True(game.deadtext.active);
		Player.Frame("9 9");
		Assert.False(game.deadtext.active);
		Assert.Single(Shapes());
		Assert.Equal("high : 10", Player.Load().highscoretxt.text);
	}

	[Fact]
	public void ShapesTurnByTheirSpeed()
	{
		Player.Load().level = 2;
		Click(8);
		GameObject shape = Shapes()[0];
		float before = shape.transform.rotation.angle;
		// The sleep makes the next frame's deltaTime at least 0.02 s, which the range check relies
		// on.
		System.Threading.Thread.Sleep(20);
		Player.Frame("");
		Assert.InRange(Time.deltaTime, 0.02f, 1);
		Assert.Equal((before + 360*shape.GetComponent<Rotate>().RPS*Time.deltaTime) % 360, shape.transform.rotation.angle, 3);
	}

	[Fact]
	public void PastTheListedLevels()
	{
		Player.Load().level = 6;
		for(int i = 0; i < 20; i++)
		{
			Click(8);
			Assert.InRange(Shapes().Length, 3, 6);
		}
	}

	[Fact]
	public void EscapeQuits()
	{
		Player.Load();
		Assert.True(Player.Frame("0 0"));
		Assert.False(Player.Frame("esc"));
	}
}
