/// <summary>
/// Carries an outcome flag and a region id, passed into main-menu screens.
/// </summary>
public class MainMenuData
{
    public bool success;
    public string regionId;

    public MainMenuData(bool _success, string _regionId)
    {
        this.success = _success;
        this.regionId = _regionId;
    }
}
