using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
	[Fact]
	public void ExporterWritesEveryGroupAndFormationToTheDesktopAndLogsIt()
	{
		string home = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(home, "Desktop"));
		Environment.SetEnvironmentVariable("HOME", home);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
		Host.Clear();
		for (int g = 0; g < 2; g++)
		{
			GameObject group = new GameObject("Group") { tag = "FormationGroup" };
			for (int f = 0; f <= g; f++)
			{
				GameObject formation = new GameObject("Formation") { tag = "FormationSprite" };
				formation.transform.parent = group.transform;
				formation.transform.position = new Vector3(g, f + 0.5f, 0.0f);
				formation.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 90.0f * f);
				formation.AddComponent<FormationInfo>().FormationId = 10 * g + f;
			}
		}
		new GameObject("Exporter").AddComponent<FormationExporter>().OutputFilename = "level.json";
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		Host.Frame();
		Console.SetOut(console);
		string json = "{\"formationGroups\":[{\"formations\":[{\"position\":{\"x\":0.0,\"y\":0.5,\"z\":0.0},\"rotation\":{\"x\":0.0,\"y\":0.0,\"z\":0.0},\"id\":0}]},"
			+ "{\"formations\":[{\"position\":{\"x\":1.0,\"y\":0.5,\"z\":0.0},\"rotation\":{\"x\":0.0,\"y\":0.0,\"z\":0.0},\"id\":10},"
			+ "{\"position\":{\"x\":1.0,\"y\":1.5,\"z\":0.0},\"rotation\":{\"x\":0.0,\"y\":0.0,\"z\":90.0},\"id\":11}]}]}";
		Assert.Equal(json + "\n", File.ReadAllText(Path.Combine(home, "Desktop", "level.json")));
		Assert.Contains("Level Data:" + json, log.ToString());
	}

	[Fact]
	public void GizmoLineRunsDownTheFormationsRotation()
	{
		Host.Clear();
		GameObject formation = new GameObject("Formation");
		formation.transform.position = new Vector3(1.0f, 2.0f, 0.0f);
		formation.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 90.0f);
		formation.AddComponent<FormationInfo>();
		formation.SendMessage("OnDrawGizmos");
		(Vector3 from, Vector3 to) = Host.Lines.Single();
		Assert.Equal(new Vector3(1.0f, 2.0f, 0.0f), from);
		Assert.Equal(1501.0f, to.x, 2);
		Assert.Equal(2.0f, to.y, 2);
	}
}
