/*
 * Keeps one static list of 2D points, shared by all callers.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    public static List<Vector2> waypoints = new List<Vector2>();
}
