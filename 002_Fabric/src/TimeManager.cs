/// <summary>
/// Time manager of a region. Each IslandRegion makes one on Awake; the region's times themselves
/// are kept by GameController (house and region timers) and counted by TimerManager.
/// </summary>
public class TimeManager
{
}
