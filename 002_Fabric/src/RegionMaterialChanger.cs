/*
 * Swaps textures on up to three materials to show a region as happy or unhappy, skipping any
 * material left unassigned. The floor and extra materials write to configurable property names,
 * while the trees material always uses _MainTex.
 */
using UnityEngine;

public class RegionMaterialChanger : MonoBehaviour {

    public Material floorMaterial;
    public Texture floorTexture_Happy;
    public Texture floorTexture_Unhappy;
    /// <summary>
    /// Must name a texture property of the floor material's shader.
    /// </summary>
    public string floorChannel = "_Red";

    public Material treesMaterial;
    public Texture treesTexture_Happy;
    public Texture treesTexture_Unhappy;

    public Material extraMaterial;
    public Texture extraTexture_Happy;
    public Texture extraTexture_Unhappy;
    public string extraChannel = "_MainTex";

    /// <summary>
    /// These are Material references, not per-renderer copies, so every renderer sharing one of
    /// them changes together.
    /// </summary>
    public void SetHappyFeedback()
    {
        if(floorMaterial != null)
        {
            floorMaterial.SetTexture(floorChannel, floorTexture_Happy);
        }
        if(treesMaterial != null)
        {
            treesMaterial.SetTexture("_MainTex", treesTexture_Happy);
        }
        if(extraMaterial != null)
        {
            extraMaterial.SetTexture(extraChannel, extraTexture_Happy);
        }
    }

    public void SetUnhappyFeedback()
    {
        if(floorMaterial != null)
        {
            floorMaterial.SetTexture(floorChannel, floorTexture_Unhappy);
        }
        if(treesMaterial != null)
        {
            treesMaterial.SetTexture("_MainTex", treesTexture_Unhappy);
        }

        if(extraMaterial != null)
        {
            extraMaterial.SetTexture(extraChannel, extraTexture_Unhappy);
        }
    }
}
