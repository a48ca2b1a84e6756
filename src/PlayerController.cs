/*
 * Drives the player's rigidbody from FixedUpdate with a two-state machine. Running handles ground
 * acceleration, braking and jump, while Jumping caps upward speed and applies air steering. Only a
 * Ground collision returns the player to Running. Trigger contacts switch the active checkpoint or
 * respawn the player at it, and static fields expose this controller to other scripts.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	
	public static PlayerController playerController;
	public static Transform player;
	
	public enum PlayerState { Running, Jumping };
	
	public PlayerState mPlayerState;
	public float mPlayerMagnetRange;
	public RespawnAestheticsManager mRespawnPoint;

	public Rigidbody mPlayer;
	public GameObject mPlayerTexture;
	public ParticleSystem mMagnetPullParticle;
	
	public float mMaxPlayerSpeed = 10f;
	public float mMaxPlayerJump = 1f;

	public float mAccelerationBuffer = .25f;

	public float mPlayerAcceleration = .1f;
	public float mPlayerDeacceleration = .1f;
	public float mPlayerAirAcceleration = 5f;

	public float mPlayerJumpSpeed = 50f;
	
	public float mPlayerMagnetStrength = .2f;

	private int mPlayerDirection = 1;
	private int mLastPlayerDirection = 1;

	private Vector3 mStartPosition;

	public static float s_MaxPlayerSpeed = 10;

	private void Awake(){
		playerController = this;
		player = transform;
		s_MaxPlayerSpeed = mMaxPlayerSpeed;
	}

	private void Start ()
	{
		mStartPosition = transform.position;
	}

	private void FixedUpdate ()
	{
		switch(mPlayerState)
		{
			case PlayerState.Running:
				if(Input.GetAxisRaw("Horizontal") > 0)
				{
					if(mPlayer.velocity.x <= mMaxPlayerSpeed)
					{
						// Within mAccelerationBuffer of the cap, for example max 10, buffer 0.25
						// and velocity 9.8, only half the push is applied.
						if(mMaxPlayerSpeed - mPlayer.velocity.x > mAccelerationBuffer)
							mPlayer.AddForce(Vector3.right * mPlayerAcceleration * Time.deltaTime, ForceMode.VelocityChange);
						else
							mPlayer.AddForce(Vector3.right * mPlayerAcceleration * .5f * Time.deltaTime, ForceMode.VelocityChange);
					}	
				}
				else if(Input.GetAxisRaw("Horizontal") < 0)
				{
					if(mPlayer.velocity.x > -mMaxPlayerSpeed)
					{
						// Moving left near the cap snaps straight to -mMaxPlayerSpeed instead of
						// halving the push, and it also zeroes z.
						if(mMaxPlayerSpeed - Mathf.Abs(mPlayer.velocity.x) > mAccelerationBuffer)
							mPlayer.AddForce(Vector3.right * -mPlayerAcceleration * Time.deltaTime, ForceMode.VelocityChange);
						else
							mPlayer.velocity = new Vector3(-mMaxPlayerSpeed, mPlayer.velocity.y, 0);
						
					}
				}
				else
				{
					// With no input, speed is pushed toward zero by mPlayerDeacceleration, but
					// speeds within the buffer are left unchanged here; the != 0 check keeps the
					// sign division defined.
					if(mPlayer.velocity.x != 0)
					{
						if(Mathf.Abs(mPlayer.velocity.x) > mAccelerationBuffer)
							mPlayer.AddForce(Vector3.right * -mPlayer.velocity.x/Mathf.Abs(mPlayer.velocity.x) * mPlayerDeacceleration * Time.deltaTime, ForceMode.VelocityChange);
					}
				}
				
				
				// Jump reads a held button, but switching to Jumping stops repeat pushes until a
				// Ground contact restores Running.
				if(Input.GetButton("Jump"))
				{
					mPlayer.AddForce(Vector3.up * mPlayerJumpSpeed, ForceMode.VelocityChange);
					ChangeState(PlayerState.Jumping);
				}
			break;

			case PlayerState.Jumping:
				// Upward speed is clamped every airborne step, so a 50 jump with a cap of 1 keeps
				// the 50 only until the next FixedUpdate.
				if(mPlayer.velocity.y > mMaxPlayerJump)
					mPlayer.velocity = new Vector3(mPlayer.velocity.x, mMaxPlayerJump, 0);
					
				
				if(Input.GetAxisRaw("Horizontal") > 0)
				{
					if(mPlayer.velocity.x < mMaxPlayerSpeed)
					{
						if(mMaxPlayerSpeed - mPlayer.velocity.x > mAccelerationBuffer)
						{
							Debug.Log("AirGoingRight");
							mPlayer.AddForce(Vector3.right * mPlayerAirAcceleration * Time.deltaTime, ForceMode.VelocityChange);
						}
							
					}	
				}
				
				if(Input.GetAxisRaw("Horizontal") < 0)
				{
					if(mPlayer.velocity.x > -mMaxPlayerSpeed)
					{
						if(mMaxPlayerSpeed - Mathf.Abs(mPlayer.velocity.x) > mAccelerationBuffer)
						{
							Debug.Log("AirGoingLeft");
							mPlayer.AddForce(Vector3.right * -mPlayerAirAcceleration * Time.deltaTime, ForceMode.VelocityChange);
						}
							
					}
				}
			break;
		}
		
		// Facing changes only when horizontal speed exceeds the buffer, so small drift keeps the
		// last direction.
		if(mPlayer.velocity.x > 0 + mAccelerationBuffer)
			mPlayerDirection = 1;
		else if(mPlayer.velocity.x < 0 - mAccelerationBuffer)
			mPlayerDirection = -1;
		
		if(mPlayerDirection != mLastPlayerDirection)
		{	
			mLastPlayerDirection = mPlayerDirection;
			// Mirrors the sprite by negating its x scale on each flip.
			mPlayerTexture.transform.localScale = new Vector3(-1 * mPlayerTexture.transform.localScale.x, mPlayerTexture.transform.localScale.y, mPlayerTexture.transform.localScale.z);
		}
		
	}

	private void OnCollisionEnter (Collision collision)
	{
		// Only Ground-tagged contacts end a jump; landing on anything else leaves the player in
		// Jumping.
		if(mPlayerState == PlayerState.Jumping && (collision.gameObject.tag == "Ground"))
				ChangeState(PlayerState.Running);
	}

	private void ChangeState (PlayerState playerState)
	{
		mPlayerState = playerState;
	}

	private void OnTriggerEnter (Collider collider)
	{
		if(collider.tag == "Respawn")
		{	
			// The previous checkpoint is switched off before the new one is lit; touching the same
			// one again turns it off and back on.
			if(mRespawnPoint != null)
				mRespawnPoint.SetInactive();
	
			mRespawnPoint = collider.gameObject.GetComponent<RespawnAestheticsManager>();
			mRespawnPoint.SetActive();
		}
		else if(collider.tag == "Death")
		{
			if(mRespawnPoint != null)
				transform.position = new Vector3( mRespawnPoint.transform.position.x, mRespawnPoint.transform.position.y + 1, 0);
			else
				transform.position = mStartPosition;
			
			if(mRespawnPoint != null)
				mRespawnPoint.Respawn();
		}
		
		Debug.Log(mPlayer.velocity);
	}
}
