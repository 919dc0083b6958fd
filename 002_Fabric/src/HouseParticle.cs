/*
 * Plays a particle effect at a given position. The happy version plays a green cloud with
 * sparkles, and the sad version plays a gray cloud with no sparkles. The H and S keys trigger each
 * one where the object already is.
 */
using UnityEngine;

public class HouseParticle : MonoBehaviour 
{
    public ParticleSystem cloud;
    public ParticleSystem sparkles;

    public void HappyParticles(Vector3 pos)
    {
        this.transform.position = pos;
        // Stopping both systems first restarts the effect even if it is still playing, and makes
        // sure the sad version leaves no sparkles running.
        cloud.Stop();
        sparkles.Stop();
        cloud.startColor = Color.green;
        cloud.Play();
        sparkles.Play();
    }

    public void SadParticles(Vector3 pos)
    {
        this.transform.position = pos;
        cloud.Stop();
        cloud.startColor = Color.gray;
        sparkles.Stop();
        cloud.Play();
    }

    void Update()
    {
        if( Input.GetKeyDown(KeyCode.H))
        {
            HappyParticles(this.transform.position);
        }

        if( Input.GetKeyDown(KeyCode.S))
        {
            SadParticles(this.transform.position);
        }
    }

}
