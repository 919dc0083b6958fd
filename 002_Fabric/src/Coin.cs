/// <summary>
/// A coin in an obstacle group or a tutorial group. The player's touch collects it and hides it
/// until the group is reset.
/// </summary>
public class Coin : BaseObstacle
{
    public override void Init()
    {
        base.Init();
        oType = Obstacle_Type.COIN;
    }
}
