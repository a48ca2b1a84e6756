/*
 * Controls the checkpoint visuals. Start hides the texture renderer and darkens the light,
 * PlayerController toggles the particles and light through SetActive and SetInactive, and Respawn
 * replays the animation.
 */
using UnityEngine;

public class RespawnAestheticsManager : MonoBehaviour {
	
	public ParticleSystem mActiveParticle;
	public Light mLight;
	public Renderer mActivateTextureRenderer;
	public Animation mAnimation;
	
	public bool mActive;
	
	public void Start ()
	{
		mActivateTextureRenderer.enabled = false;
		mLight.intensity = 0;
	}
	
	public void SetActive()
	{
		mActiveParticle.Play();
		mLight.intensity = .5f;
		mActive = true;
	}
	
	public void SetInactive()
	{
		mActiveParticle.Stop();
		mLight.intensity = 0;
		mActive = false;
	}
	
	public void Respawn()
	{
		mAnimation.Play();
	}
}
