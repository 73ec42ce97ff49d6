using UnityEngine;

public enum Alignment
{
    /// <summary>
    /// None is zero, the default for an unset field.
    /// </summary>
    None = 0,
    LeftTop = 1,
    RightTop = 2,
    LeftBot = 3,
    RightBot = 4,
    MiddleTop = 5,
    MiddleBot = 6
}

public enum TouchPosition
{
    // top
    Top = 0,

    // middle
    Middle = 1,

    // bottom
    Bottom = 2,

    // top left
    TopLeft = 3,

    // top right
    TopRight = 4,

    // middle left
    MiddleLeft = 5,

    // middle right
    MiddleRight = 6,

    // bottom left
    BottomLeft = 7,

    // bottom right
    BottomRight = 8
};

/// <summary>
/// Holds one ray hit: item index, distance and name.
/// </summary>
struct casthit
{
    public int index;
    public float distance;
    public string name;
};
