/// <summary>
/// Ball colours by tile gid, in the order of item_blue..item_yellow.
/// </summary>
public enum BallColor
{
    blue = 1,
    green,
    red,
    yellow
}
