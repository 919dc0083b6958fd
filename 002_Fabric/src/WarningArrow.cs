/*
 * An on-screen arrow that points to a region in trouble. Activating it with a height places it at
 * the left or right edge of the screen at that viewport height, keeping its current distance from
 * the camera. It also shows the region's monster texture, enables the renderers and collider, and
 * starts its animation after a random delay of up to half a second. Releasing a touch on it raises
 * playArrow with the region's name.
 */
using UnityEngine;

public class WarningArrow : Input3D 
{
	public Animation anim;
	public Renderer myRend;
    public Renderer myRegionRend;
    public Collider myColl;

	public bool inLeftCorner = false;
    Vector3 _pos;
    Vector3 _screenPos;
    float camHeight;
    string _regionName;

    public delegate void OnArrow_Event(string iRegName);
    public event OnArrow_Event playArrow;


	public void ActivateWarningArrow(bool b)
    {
        myRend.enabled = b;
        myRegionRend.enabled = b;
        myColl.enabled = b;
        // Turning the arrow on through this overload leaves the animation stopped; only the other
        // overload starts it.
        anim.Stop();
    }

    public void ActivateWarningArrow(float normalizedY, IslandRegion iReg)
    {
        _regionName = iReg.name;
        if (!inLeftCorner)
        {
            // Viewport x of 0.9 or 0.1 picks the screen edge. Using the depth from the camera as z
            // makes the viewport-to-screen-to-world conversion keep the arrow at its current
            // depth.
            _pos = new Vector3(0.9f, normalizedY, this.transform.position.z - cameraInvolved.transform.position.z);
        }
        else
        {
            _pos = new Vector3(0.1f, normalizedY, this.transform.position.z - cameraInvolved.transform.position.z);
        }
        _screenPos = cameraInvolved.ViewportToScreenPoint(_pos);
        _pos = cameraInvolved.ScreenToWorldPoint(_screenPos);
        this.transform.position = _pos;

        myRegionRend.material.SetTexture("_MainTex", iReg.GetRegionMonsterTexture());

        myRend.enabled = true;
        myRegionRend.enabled = true;
        myColl.enabled = true;
        Invoke("PlayAnim", UnityEngine.Random.Range(0.0f, 0.5f));
    }


    void PlayAnim()
    {
        anim.Play();
    }

	protected override void OnTouchDown ()
	{
		
	}

	protected override void OnTouchUp ()
	{
        playArrow.Invoke(_regionName);
	}	

}
