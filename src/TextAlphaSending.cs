using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using CustomLogic;

/// <summary>
/// 텍스트 우아 하게 등장하는 클래스
/// UI.Text에 붙여서 사용해야함
/// </summary>
public class TextAlphaSending : BaseMeshEffect
{
    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    Inspecter
    //-------------------------------------------------------------------
    public Text Text;



    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    상수
    //-------------------------------------------------------------------
    private const int OneSpriteVertex = 6;


    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //-------------------------------------------------------------------
    //    private 변수
    //-------------------------------------------------------------------
    private bool mIsEnd;
    private float mAlpha;
    private float mAlphaSpeed;
    private int mTextCount;

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    Get, Set 함수
    //--------------------------------------------------------------------
    public bool IsEnd()
    {
        return mIsEnd;
    }
    public void SetAlphaSpeed(float iSpeed)
    {
        mAlphaSpeed = iSpeed;
    }

    //////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    //--------------------------------------------------------------------
    //    일반 함수
    //--------------------------------------------------------------------
    /// <summary>
    /// 시작시 초기화
    /// </summary>
    public void Initialize()
    {
        mTextCount = 0;
        mAlphaSpeed = 0.3f;
        mIsEnd = false;

    }


    /// <summary>
    /// 연출에 들어가는 텍스트 정점을 조절해서 연출 처리
    /// </summary>
    /// <param name="iVertexHelper"></param>
    public override void ModifyMesh(VertexHelper iVertexHelper)
    {
        //정점 정보를 받아 올것
        List<UIVertex> vertexList = new List<UIVertex>();
        // Holds the revealed letters plus the letter currently fading in. Vertices after that are
        // dropped, so unrevealed letters are not drawn.
        List<UIVertex> UIVertexList = new List<UIVertex>();

        //타이핑될 텍스트
        Text vText = this.Text;

        //정점의 정보가 들은 데이터를 받아옴
        iVertexHelper.GetUIVertexStream(vertexList);

        //텍스트를 건들 것임
        //InertValue = 알파연출을 넣을 정점숫자
        int InsertValue = mTextCount * OneSpriteVertex;
        //연출이 끝날 경우 처리를 중지함
        if (InsertValue >= vertexList.Count)
        {
            // Once every letter is counted, return without editing the mesh, so the full text is
            // drawn as is.
            mIsEnd = true;
            return;
        }

        //정점 리스트 중에 알파챙ㄹ를 조절할 정점부분까지만 정점 리스트에 삽입
        for (int vIndex = 0; vIndex < InsertValue; ++vIndex)
        {
            // Each letter is OneSpriteVertex (6) vertices, two triangles. Letters before
            // mTextCount pass through unchanged.
            UIVertexList.Add(vertexList[vIndex]);
        }


        // 설정한 정점 정보를 한글자씩 알파값 밝게 넣어줌
        for (int vIndex = InsertValue, vEnd = InsertValue + OneSpriteVertex; vIndex < vEnd; ++vIndex)
        {
            UIVertex vVertex = vertexList[vIndex];

            // This replaces the vertex's own alpha. For example, mAlpha 0.6 gives byte 153.
            vVertex.color.a = (byte)(255 * mAlpha);

            UIVertexList.Add(vVertex);
        }

        // 알파 연출 진행중
        mAlpha += mAlphaSpeed;

        //한 글자의 알파값 연출이 끝났으면 연출 경과 기록
        if (1f <= mAlpha)
        {
            mTextCount++;

            //다음 연출을 위한 값으로 초기화
            mAlpha = 0f;
        }

        ////정점의 정보의 데이터를 비우고 
        iVertexHelper.Clear();
        //연출 연산후의 정점 리스트를 넣어줌
        iVertexHelper.AddUIVertexTriangleStream(UIVertexList);
    }
};
