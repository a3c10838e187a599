/*
 * Ramps the emission rate between 0 and 60 at 15 per second, so rain builds or fades over about
 * four seconds, and stops the system once fully faded.
 */
using UnityEngine;

public class RainParticle : MonoBehaviour {

    public ParticleSystem mParticle;

    private float mAdd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (mAdd > 0)
        {
            mParticle.emissionRate += mAdd * Time.deltaTime;
            if (mParticle.emissionRate >= 60)
            {
                mAdd = 0;
            }
        }
        else if ( mAdd < 0)
        {
            mParticle.emissionRate += mAdd * Time.deltaTime;
            if (mParticle.emissionRate <= 0)
            {
                mAdd = 0;
                mParticle.Stop();
            }
        }
	}

    public void StartRain()
    {
        mParticle.emissionRate = 0;
        mAdd = 15;
        mParticle.Play();
    }

    public void EndRain()
    {
        // Fading always starts from 60, even if the ramp up had not finished.
        mParticle.emissionRate = 60;
        mAdd = -15;
    }
    
}
