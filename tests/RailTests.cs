/*
 * Checks that BezierCurveRail builds a strip mesh on Reset and rebuilds it from its child nodes
 * when a node is added, moved or removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RailTests : GameTest
{
	[Fact]
	public void ResetBuildsMeshAndNodesReshapeIt()
	{
		var rail = Make<BezierCurveRail>();
		rail.SendMessage("Reset");
		Mesh m = rail.GetComponent<MeshFilter>().sharedMesh;
		// The 42 vertices are 21 pairs; 20 quads of two triangles each give the 120 indices.
		Assert.Equal(42, m.vertices.Length);
		Assert.Equal(120, m.triangles.Length);
		Assert.Equal(new[] { 38, 40, 39, 40, 41, 39 }, m.triangles.Skip(114));
		for (int i = 0; i < 42; i++)
			Assert.True(m.uv[i] == new Vector2(i % 2, i % 4 / 2), "uv " + i);
		Assert.True(m.vertices[20] == new Vector3(3, -50, 0) && m.vertices[41] == new Vector3(-3, -100, 0));

		rail.AddChildNode("extra");
		Assert.Equal(3, rail.nodeCount);
		rail.transform.FindChild("node_2").localPosition = new Vector3(100, -100, 0);
		rail.CheckMesh();
		Vector3[] v = rail.GetComponent<MeshFilter>().sharedMesh.vertices;
		Assert.True((v[20] + v[21]) / 2 == new Vector3(25, -75, 0));
		Assert.True(rail.vecBezierCurvePoint[20] == new Vector3(100, -100, 0));

		rail.RemoveChildNode("node_2");
		rail.CheckMesh();
		Assert.Equal(2, rail.nodeCount);
		Assert.True(rail.GetComponent<MeshFilter>().sharedMesh.vertices[20] == new Vector3(3, -50, 0));
	}
}
