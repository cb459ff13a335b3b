/*
 * Builds a flat strip mesh along a Bezier curve whose control points are the child objects that
 * carry BezierCurveRailNode, in hierarchy order. CheckMesh runs on Awake and Reset. It syncs _node
 * with those children, samples nBezierCurveCount + 1 curve points, then either builds a new mesh
 * or only moves the existing vertices. Each curve point gives two vertices, pushed fRailWidth to
 * either side along a perpendicular taken in the local XY plane. The node helpers rename the
 * children node_0, node_1 and so on to match their indices.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]

public class BezierCurveRail : MonoBehaviour
{
	//Node = 베지어 곡선을 그릴 때 기준으로 삼는 위치를 지닌 게임 객체
	private GameObject[] _node;
	public int nodeCount { get { return _node.Length; } }

	//Bezier Curve 계산에 사용되는 정점 정보
	private Vector3[] _vecBezierCurvePoint;
	public Vector3[] vecBezierCurvePoint { get { return _vecBezierCurvePoint; } }

	//Bezier Curve 정점의 갯수 (이 값이 높을수록 곡선은 부드럽게 그려짐)
	private int _nBezierCurveCount = 20;
	/// <summary>
	/// Clamped to at least 1 so MakeBezierCurvePoint() never divides by zero. A value of 20 gives
	/// 21 curve points, 42 vertices and 20 quads.
	/// </summary>
	public int nBezierCurveCount
	{
		get { return _nBezierCurveCount; }
		set
		{
			if (value < 1) _nBezierCurveCount = 1;
			else _nBezierCurveCount = value;
		}
	}

	//곡선 위의 정점의 좌우로 벌어지는 길이
	public float fRailWidth = 3f;

	void Awake()
	{
		//각 값을 초기화 해준다.
		CheckMesh();
	}

	void Reset()
	{
		//Component가 부착된 시점에 NodeObject를 만들어준다.
		AddChildNode("node_0");
		AddChildNode("node_1");

		//NodeObject의 위치를 옮겨준다.
		_node[0].transform.localPosition = Vector3.zero;
		// This default pair gives a straight rail 100 units long, running down local Y.
		_node[1].transform.localPosition = new Vector3 (0f, -100f, 0f);

		//각 값을 초기화 해준다.
		CheckMesh();
	}

	public void CheckMesh()
	{
		CheckChildNode(); //구성 노드가 바뀐것을 체크하여 노드셋 갱신

		//베지어 곡선 정점 정보 계산
		MakeBezierCurvePoint();

		MeshFilter comMeshFilter = GetComponent<MeshFilter>();

		//Mesh 정보 설정 (Mesh가 비어있는 상태 혹은 정점 개수가 원하는 값과 같지 않다면, 새로 짜준다.)
		if (comMeshFilter.sharedMesh == null || comMeshFilter.sharedMesh.vertexCount != (_nBezierCurveCount + 1) * 2)
			_MakeMesh(_vecBezierCurvePoint);
		else
			_EditMesh(_vecBezierCurvePoint);
	}

	public void AddChildNode(string strObjectName)
	{
		GameObject objNew;

		// Only direct children are searched by name, so an existing child with this name is reused
		// instead of being duplicated.
		Transform trsExist = transform.FindChild(strObjectName);

		if (trsExist != null)
		{
			objNew = trsExist.gameObject;
		}
		else
		{
			objNew = new GameObject(strObjectName, typeof(BezierCurveRailNode));
			objNew.transform.parent = transform;

			// A new node starts at the last node's local position. Being the newest child, it
			// becomes the last control point.
			if (_node != null && _node.Length != 0) objNew.transform.localPosition = _node[_node.Length - 1].transform.localPosition;
		}

		ResetChildNode();
	}

	public void RemoveChildNode(string strObjectName)
	{
		GameObject objRemove;

		Transform trsExist = transform.FindChild(strObjectName);

		if (trsExist == null) return;

		objRemove = trsExist.gameObject;

		// The object is destroyed immediately, so the GetComponentsInChildren call in
		// ResetChildNode no longer sees it.
		DestroyImmediate(objRemove);

		ResetChildNode();
	}

	public void CheckChildNode()
	{
		BezierCurveRailNode[] comNodes;

		comNodes = GetComponentsInChildren<BezierCurveRailNode>();

		//현재 구성된 노드셋과 실제 존재하는 노드셋의 개수가 다르다면, 노드셋을 갱신하여 다시 구성
		if (_node == null || _node.Length != comNodes.Length)
			ResetChildNode();
	}

	public void ResetChildNode()
	{
		BezierCurveRailNode[] comNodes;

		// Without arguments this skips inactive objects, so a node that is inactive at this point
		// is left out of the curve.
		comNodes = GetComponentsInChildren<BezierCurveRailNode>();

		_node = new GameObject[comNodes.Length];

		for (int i = 0; i < comNodes.Length; i++)
		{
			_node[i] = comNodes[i].gameObject;
			// Renaming keeps each name equal to its index, which AddChildNode and RemoveChildNode
			// rely on when they look children up by name.
			comNodes[i].gameObject.name = string.Format("node_{0}", i);
		}
	}

	public void MakeBezierCurvePoint()
	{
		MakeBezierCurvePoint(_nBezierCurveCount);
	}

	public void MakeBezierCurvePoint(int nCount)
	{
		// nCount + 1 points include both ends. For example, nCount 20 samples t = 0, 0.05, … up to
		// 1.
		_vecBezierCurvePoint = new Vector3[nCount + 1];

		//베지어 곡선을 만들 기준이 되는 제어점 정보를 가져온다.
		Vector3[] vecNodePosition = new Vector3[_node.Length];
		for (int i = 0; i < _node.Length; i++)
		{
			// Local positions keep the curve in the same space as this object's mesh vertices.
			vecNodePosition[i] = _node[i].transform.localPosition;
		}

		//지정된 정점의 갯수(nCount) 만큼 정점을 계산
		for(int i = 0; i <= nCount; i ++)
		{
			_vecBezierCurvePoint[i] = _BezierCurvePoint((float)i / nCount, vecNodePosition);
		}
	}

	void _MakeMesh(Vector3[] vecBezierCurve)
	{
		// Two vertices per curve point: even indices sit on the +perpendicular side and odd
		// indices on the opposite side.
		Vector3[] vecVertex = new Vector3[vecBezierCurve.Length * 2];
		Vector2[] vecUV = new Vector2[vecBezierCurve.Length * 2];

		_CalBezierCurveVertex(vecBezierCurve, ref vecVertex);

		// UVs end up following vertex index mod 4. Pairs at even curve points get v = 0 and pairs
		// at odd points get v = 1, with u = 0 on even indices and u = 1 on odd ones. The texture
		// therefore spans each segment once, flipping direction on alternate segments. With 21
		// points the block loop fills indices up to 39 and the tail loop writes 39 to 41 with the
		// same pattern.
		vecUV[0] = new Vector2(0f, 0f);
		vecUV[1] = new Vector2(1f, 0f);
		vecUV[2] = new Vector2(0f, 1f);
		vecUV[3] = new Vector2(1f, 1f);

		int nLastUVIndex = 0;

		for(int i = 2 ; i < vecBezierCurve.Length - 1 ; i += 2)
		{
			vecUV[i * 2] = new Vector2(0f, 0f);
			vecUV[i * 2 + 1] = new Vector2(1f, 0f);
			vecUV[i * 2 + 2] = new Vector2(0f, 1f);
			vecUV[i * 2 + 3] = new Vector2(1f, 1f);
			nLastUVIndex = i * 2 + 3;
		}

		for(int i = nLastUVIndex ; i < vecVertex.Length; i ++)
		{
			if (i % 4 == 0) vecUV[i] = new Vector2(0f, 0f);
			else if (i % 4 == 1) vecUV[i] = new Vector2(1f, 0f);
			else if (i % 4 == 2) vecUV[i] = new Vector2(0f, 1f);
			else if (i % 4 == 3) vecUV[i] = new Vector2(1f, 1f);
		}

		int[] nTriangles = new int[(vecBezierCurve.Length - 1) * 6];

		for (int i = 0; i < vecBezierCurve.Length - 1; i++)
		{
			// Segment i joins vertices 2i, 2i+1, 2i+2 and 2i+3 with two triangles. For i = 0 these
			// are (0,2,1) and (2,3,1). Twenty segments need 120 indices.
			nTriangles[i * 6] = i * 2;
			nTriangles[i * 6 + 1] = i * 2 + 2;
			nTriangles[i * 6 + 2] = i * 2 + 1;

			nTriangles[i * 6 + 3] = i * 2 + 2;
			nTriangles[i * 6 + 4] = i * 2 + 3;
			nTriangles[i * 6 + 5] = i * 2 + 1;
		}

		MeshFilter comMeshFilter = GetComponent<MeshFilter>();
		// A fresh Mesh replaces the shared one, so any count change starts from a clean mesh.
		comMeshFilter.sharedMesh = new Mesh();

		comMeshFilter.sharedMesh.vertices = vecVertex;
		comMeshFilter.sharedMesh.triangles = nTriangles;
		comMeshFilter.sharedMesh.uv = vecUV;
		comMeshFilter.sharedMesh.name = "BezierCurveRail";
	}

	void _EditMesh(Vector3[] vecBezierCurve)
	{
		MeshFilter comMeshFilter = GetComponent<MeshFilter>();

		// Mesh.vertices hands back a copy, so the edited array must be assigned back below.
		Vector3[] vecVertex = comMeshFilter.sharedMesh.vertices;

		_CalBezierCurveVertex(vecBezierCurve, ref vecVertex);

		comMeshFilter.sharedMesh.vertices = vecVertex;
	}


	void _CalBezierCurveVertex(Vector3[] vecBezierCurve,ref Vector3[] vecVertex)
	{
		if (vecBezierCurve == null || vecVertex == null)
			return;

		//주어진 곡선 상에서의 꼬임 정도를 구한다. (곡선 정점 사이의 각도)
		Vector3 vecRight;
		// The start point has only one neighbouring segment, so its perpendicular comes from that
		// segment alone. The end point below is handled the same way.
		vecRight = _CalVectorRightAngle(vecBezierCurve[0], vecBezierCurve[1]);

		vecVertex[0] = vecBezierCurve[0] + vecRight * fRailWidth;
		vecVertex[1] = vecBezierCurve[0] - vecRight * fRailWidth;

		for(int i = 1 ; i < vecBezierCurve.Length - 1 ; i ++)
		{
			Vector3 vecRight1 = _CalVectorRightAngle(vecBezierCurve[i - 1], vecBezierCurve[i]);
			Vector3 vecRight2 = _CalVectorRightAngle(vecBezierCurve[i], vecBezierCurve[i + 1]);
			// The two perpendiculars are averaged without renormalizing, so the strip narrows at
			// bends. For example, (1,0) and (0,1) average to (0.5,0.5), which has length about
			// 0.707, giving an offset of about 0.707 × fRailWidth.
			vecVertex[i * 2]     = vecBezierCurve[i] + (vecRight1 + vecRight2) * 0.5f * fRailWidth;
			vecVertex[i * 2 + 1] = vecBezierCurve[i] - (vecRight1 + vecRight2) * 0.5f * fRailWidth;
		}

		vecRight = _CalVectorRightAngle(vecBezierCurve[vecBezierCurve.Length - 2], vecBezierCurve[vecBezierCurve.Length - 1]);

		vecVertex[vecVertex.Length - 2] = vecBezierCurve[vecBezierCurve.Length - 1] + vecRight * fRailWidth;
		vecVertex[vecVertex.Length - 1] = vecBezierCurve[vecBezierCurve.Length - 1] - vecRight * fRailWidth;
	}

	//시작점과 끝점 사이의 직각벡터 구하기 (왼쪽)
	Vector2 _CalVectorRightAngle(Vector2 vecStart, Vector2 vecEnd)
	{
		// The Vector3 arguments convert to Vector2 and lose z, and the result gets z = 0. The
		// direction is rotated a quarter turn counter-clockwise. For the default nodes (0,0) to
		// (0,-100), the result is (100,0), normalized to (1,0). If the two points coincide,
		// normalizing gives zero and both side vertices collapse onto the curve point.
		Vector2 vecResult;

		vecResult.x = -vecEnd.y + vecStart.y;
		vecResult.y = vecEnd.x - vecStart.x;

		return vecResult.normalized;
	}

	//Bezier Curve 계산
	Vector3 _BezierCurvePoint(float fTime, Vector3[] vecNodes)
	{
		// De Casteljau's method: each level lerps neighbouring pairs until two remain. With nodes
		// A, B, C at t = 0.5 the result is A/4 + B/2 + C/4. With fewer than two nodes every point
		// is zero.
		if (vecNodes.Length < 2) return Vector3.zero;
		else if (vecNodes.Length == 2) return Vector3.Lerp(vecNodes[0], vecNodes[1], fTime);

		Vector3[] vecInterpolationNode = new Vector3[vecNodes.Length - 1];

		for (int i = 0; i < vecNodes.Length - 1; i++)
		{
			vecInterpolationNode[i] = Vector3.Lerp(vecNodes[i], vecNodes[i + 1], fTime);
		}

		return _BezierCurvePoint(fTime, vecInterpolationNode);
	}

	/// <summary>
	/// Public because BezierCurveRailNode calls it. It draws radius-1 spheres at the world
	/// positions of active nodes.
	/// </summary>
	public void OnDrawGizmos()
	{
		if (_node == null) return;

		for (int i = 0; i < _node.Length; i++)
		{
			Gizmos.color = new Color(1f, 0f, 0f, 0.45f);

			if (_node[i].activeSelf) Gizmos.DrawSphere(_node[i].transform.position, 1f);
		}
	}

	void OnDrawGizmosSelected()
	{
		if (_node == null) return;

		for (int i = 0; i < _node.Length; i++)
		{
			Gizmos.color = new Color(1f, 0f, 0f, 0.45f);

			// Selection draws the same spheres at radius 1.5.
			if (_node[i].activeSelf) Gizmos.DrawSphere(_node[i].transform.position, 1.5f);
		}
	}
}
