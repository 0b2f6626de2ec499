/*
 * Drives a tank each physics step from the "VerticalUI" and "HorizontalUI" axes. Each frame it
 * also starts, pauses or resumes the engine clip and plays a firing sound while Space is held.
 * Start builds per-player axis names that Move does not read, sets audio volumes and preloads the
 * clips. While driving, Move locks and hides the cursor unless the ExitScript on the scene object
 * named "ExitPanel" has its flag set.
 */
using UnityEngine;

public class TankMovement : MonoBehaviour
{
	public int m_PlayerNumber = 1;

	public float m_Speed = 10f;

	public float m_TurnSpeed = 50f;

	public AudioSource m_MovementAudio;

	public AudioClip m_EngineIdling;

	public AudioClip m_EngineDriving;

	public float m_PitchRange = 0.2f;

	public Transform zidan;

	private string m_MovementAxisName;

	private string m_TurnAxisName;

	private Rigidbody m_Rigidbody;

	private float m_OriginalPitch;

	private bool zidan_flag;

	public AudioSource m_ShellExplosionAudio;

	public AudioClip m_ShellExplosion;

	private void Awake()
	{
		this.m_Rigidbody = base.GetComponent<Rigidbody>();
	}

	private void OnDisable()
	{
		// A kinematic body ignores forces, so physics no longer moves the disabled tank.
		this.m_Rigidbody.isKinematic = true;
	}

	private void Start()
	{
		this.m_MovementAxisName = "Vertical" + this.m_PlayerNumber;
		this.m_TurnAxisName = "Horizontal" + this.m_PlayerNumber;
		this.m_OriginalPitch = this.m_MovementAudio.pitch;
		this.m_MovementAudio.volume = 0.1f;
		this.m_ShellExplosionAudio.volume = 1f;
		this.m_EngineIdling.LoadAudioData();
		this.m_EngineDriving.LoadAudioData();
		this.m_ShellExplosion.LoadAudioData();
		this.m_ShellExplosion.LoadAudioData();
		// Calling Awake again only repeats the Rigidbody lookup.
		this.Awake();
	}

	private void Update()
	{
		this.EngineAudio();
	}

	private void EngineAudio()
	{
		// The driving clip is only started once. Afterwards it is paused and
		// resumed, so it continues from where it stopped.
		if (Input.GetAxis("VerticalUI") != 0f && this.m_MovementAudio.clip != this.m_EngineDriving)
		{
			this.m_MovementAudio.clip = this.m_EngineDriving;
			this.m_MovementAudio.Play();
		}
		else
		{
			if (Input.GetAxis("VerticalUI") != 0f)
			{
				this.m_MovementAudio.UnPause();
			}
			else
			{
				this.m_MovementAudio.Pause();
			}
		}
		// The isPlaying check keeps a held Space from stacking sounds: a new shot plays only after
		// the last one ends.
		if (Input.GetKey(KeyCode.Space) && !this.zidan_flag && !this.m_ShellExplosionAudio.isPlaying)
		{
			this.m_ShellExplosionAudio.PlayOneShot(this.m_ShellExplosion);
		}
	}

	private void FixedUpdate()
	{
		this.Move();
	}

	private void Move()
	{
		// The panel is looked up by name on every step, so an object named "ExitPanel" with an
		// ExitScript must exist in the scene.
		bool exitPanelOpen = GameObject.Find("ExitPanel").GetComponent<ExitScript>().flag;
		if (Input.GetAxis("VerticalUI") != 0f && !exitPanelOpen)
		{
			Cursor.lockState = CursorLockMode.Locked;
			Cursor.visible = false;
		}
		// When reversing, the turn is negated so the tank steers like a car backing up: with
		// vertical -1 and horizontal +1, it rotates by -m_TurnSpeed times deltaTime.
		if (Input.GetAxis("VerticalUI") < 0f)
		{
			base.transform.Translate(Vector3.forward * Input.GetAxis("VerticalUI") * this.m_Speed * Time.deltaTime);
			base.transform.Rotate(new Vector3(0f, -1f * Input.GetAxis("HorizontalUI") * this.m_TurnSpeed * Time.deltaTime, 0f));
		}
		else
		{
			// Translate works in local space: an axis value of 0.5 with speed 10 and a deltaTime
			// of 0.02 moves the tank 0.1 units along its own forward.
			base.transform.Translate(Vector3.forward * Input.GetAxis("VerticalUI") * this.m_Speed * Time.deltaTime);
			base.transform.Rotate(new Vector3(0f, Input.GetAxis("HorizontalUI") * this.m_TurnSpeed * Time.deltaTime, 0f));
		}
	}

	private void Turn()
	{
	}
}
