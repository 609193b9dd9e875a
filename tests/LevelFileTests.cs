/*
 * Checks that the level text is read into scene objects and written back: positions, rotations,
 * sizes, colours, frozen flags and device settings on load, and the current scene on save.
 * Snapshot turns the loaded objects into one string, so a save followed by a reload can be
 * compared with the scene before it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFileTests : Play {

	[Fact]
	public void LoadBuildsTheLevelTheFileDescribes () {
		Start("Level", @"<LevelData><Player x=""3"" y=""4"" /><LevelBlocks>
			<Block type=""rect"" x=""5"" y=""1"" r=""30"" w=""4"" h=""2"" color=""brown"" />
			<Ball x=""8"" y=""3"" r=""0"" w=""2"" frozen=""1"" /><Ball x=""9"" y=""3"" r=""0"" w=""1"" frozen=""0"" />
			<Booster pow=""25"" x=""12"" y=""1"" r=""0"" w=""5"" />
			<Mine x=""20"" y=""0"" pow=""150"" frozen=""1"" hasTrigger=""1"" /></LevelBlocks></LevelData>");

		Assert.Equal(new Vector3(3, 4, 0), GameObject.FindWithTag("Character").transform.position);
		Assert.Equal(new Vector3(3, 4, 0), GameObject.FindWithTag("Vehicle").transform.position);
		Transform block = GameObject.FindWithTag("Rect").transform;
		Assert.Equal("(5, 1, 0) (0, 0, 30) (4, 2, 1)", block.position + " " + block.rotation + " " + block.localScale);
		// The colour attribute becomes a material name with a capital first letter, and reading
		// renderer.material adds the instance suffix.
		Assert.Equal("Brown (Instance)", block.gameObject.renderer.material.name);
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		// A ball's w sets x and y of its scale, while z stays 0.7.
		Assert.Equal(new Vector3(2, 2, 0.7f), balls[0].transform.localScale);
		Assert.True(balls[0].rigidbody.isKinematic);
		Assert.False(balls[1].rigidbody.isKinematic);
		GameObject booster = GameObject.FindWithTag("Booster");
		Assert.Equal(25, ((Booster)booster.GetComponent("Booster")).pushPower);
		Assert.Equal(new Vector3(5, 3, 3), booster.transform.localScale);
		GameObject mine = GameObject.FindWithTag("Mine");
		Mine m = (Mine)mine.GetComponent("Mine");
		Assert.True(m.power == 150 && m.isFrozen && mine.rigidbody.isKinematic);
		Assert.NotNull(mine.GetComponent("TriggerAction"));
	}

	static string Snapshot () {
		// Objects are listed tag by tag in this order, each line giving tag, position, rotation,
		// scale, material name and frozen flag.
		return string.Join("\n", new[] { "Rect", "Ball", "Booster", "Mine" }.SelectMany(GameObject.FindGameObjectsWithTag).Select(g =>
			g.tag + " " + g.transform.position + " " + g.transform.rotation + " " + g.transform.localScale
			+ " " + (g.renderer ? g.renderer.material.name : "") + " " + (g.rigidbody ? g.rigidbody.isKinematic : false)));
	}

	[Fact]
	public void SaveWritesTheLevelAsItIsNow () {
		Start("Level", LevelXml.Replace("</LevelBlocks>", @"<Block type=""rect"" x=""7"" y=""2"" r=""45"" w=""3"" h=""1"" color=""red"" />
			<Mine x=""40"" y=""0"" pow=""80"" frozen=""1"" hasTrigger=""0"" /></LevelBlocks>"));
		// The Hip moved onto the first mine sets it off, so only the added mine with pow 80 is
		// saved; the Player line still reads 0 2, as in the level text.
		Do("move Hip 35 0", "enter Mine Hip", "step");
		string before = Snapshot();
		Do("save");

		string xml = File.ReadAllText("Level.xml");
		Assert.Contains("<Player x=\"0\" y=\"2\" />", xml);
		Assert.Single(xml.Split("<Mine").Skip(1));
		Assert.Contains("pow=\"80\" frozen=\"1\" hasTrigger=\"0\"", xml);
		Start("Level", xml);
		Assert.Equal(before, Snapshot());
	}

	[Fact]
	public void LoadRules () {
		Start("Level", @"<LevelData><Player x=""0"" y=""2"" /><LevelBlocks>
			<Ball x=""bad"" frozen=""2"" /><Booster x=""1"" />
			<Block type=""circle"" x=""1"" y=""1"" w=""1"" h=""1"" />
			<Block type=""rect"" x=""1"" w=""1"" h=""1"" color=""purple"" /><Block type=""rect"" x=""2"" w=""1"" h=""1"" color=""navy"" />
			</LevelBlocks></LevelData>");

		GameObject ball = GameObject.FindWithTag("Ball");
		// Bad or missing numbers read as 0, so the ball sits at the origin with zero width, and
		// frozen=2 is not taken as frozen.
		Assert.Equal(new Vector3(0, 0, 0.7f), ball.transform.localScale);
		Assert.Equal(Vector3.zero, ball.transform.position);
		Assert.False(ball.rigidbody.isKinematic);
		Assert.Equal(0, ((Booster)GameObject.FindWithTag("Booster").GetComponent("Booster")).pushPower);
		GameObject[] rects = GameObject.FindGameObjectsWithTag("Rect");
		// The circle block yields no Rect, and the two rects keep the file's order.
		Assert.Equal(new[] { "Purple (Instance)", "Navy (Instance)" }, rects.Select(r => r.renderer.material.name));
	}
}
