/*
 * Colors a UI graphic's mesh as a vertical gradient from bottomColor to topColor. It finds the
 * lowest and highest vertex, sets each vertex color by its relative height, then rebuilds the
 * mesh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Gradient : BaseMeshEffect
{
  [SerializeField]
  private Color32 topColor = Color.white;
  [SerializeField]
  private Color32 bottomColor = Color.black;

  public override void ModifyMesh(VertexHelper aHelper)
  {
    if (!IsActive())
    {
      return;
    }

    var vertexList = new List<UIVertex>();
    aHelper.GetUIVertexStream(vertexList);

    int count = vertexList.Count;
    if (count == 0)
    {
      return;
    }
    float bottomY = vertexList[0].position.y;
    float topY = vertexList[0].position.y;

    // The first vertex seeds both bounds, so one else-if pass finds the lowest and highest.
    for (int i = 1; i < count; i++)
    {
      float y = vertexList[i].position.y;
      if (y > topY)
      {
        topY = y;
      }
      else if (y < bottomY)
      {
        bottomY = y;
      }
    }

    float uiElementHeight = topY - bottomY;

    for (int i = 0; i < count; i++)
    {
      UIVertex uiVertex = vertexList[i];
      // With bottom 0 and top 100, a vertex at 25 gets a quarter of the way toward topColor.
      uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);
      vertexList[i] = uiVertex;
    }

    // The vertex stream is a triangle list, so the helper is cleared and refilled as triangles.
    aHelper.Clear();
    aHelper.AddUIVertexTriangleStream(vertexList);
  }
}
