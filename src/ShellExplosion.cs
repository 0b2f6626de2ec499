/*
 * Flies a shell straight forward each physics step once Space is pressed, then switches it off
 * when it gets more than 100 units from m_tank or its trigger touches an object whose name
 * contains "Cliff". Trigger and collision contacts are printed to the console. CalculateDamage
 * returns zero.
 */
using System;
using UnityEngine;

public class ShellExplosion : MonoBehaviour
{
	public float m_MaxDamage = 100f;

	public float m_ExplosionForce = 1000f;

	public float m_MaxLifeTime = 2f;

	public float m_ExplosionRadius = 5f;

	public float m_Speed = 500f;

	public Transform m_tank;

	public LayerMask m_TankMask;

	public ParticleSystem m_ExplosionParticles;

	public AudioSource m_ExplosionAudio;

	private bool zidan_flag;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		bool flag = other != null;
		if (flag)
		{
			base.print("碰撞物体【" + other.transform.gameObject.name + "】类型【" + other.transform.gameObject.GetType() + "】");
		}
		bool flag2 = other.transform.gameObject.name.Contains("Cliff");
		if (flag2)
		{
			base.transform.gameObject.SetActive(false);
		}
	}

	private void OnCollisionEnter(Collision coll)
	{
		bool flag = coll != null;
		if (flag)
		{
			base.print("2");
		}
	}

	private float CalculateDamage(Vector3 targetPosition)
	{
		return 0f;
	}

	private void FixedUpdate()
	{
		this.Move();
	}

	private void Move()
	{
		// zidan_flag latches: once Space is seen in one physics step it stays true, so the shell
		// keeps flying after the key is released.
		bool flag = !this.zidan_flag && Input.GetKey(KeyCode.Space);
		if (flag)
		{
			this.zidan_flag = true;
		}
		bool flag2 = this.zidan_flag;
		if (flag2)
		{
			// Detaching stops the parent's later movement from carrying the shell along.
			base.transform.parent = null;
			base.transform.Translate(Vector3.forward * this.m_Speed * Time.deltaTime);
			// m_tank must be assigned, since it is read on every step of flight.
			bool flag3 = Vector3.Distance(base.transform.position, this.m_tank.transform.position) > 100f;
			if (flag3)
			{
				base.transform.gameObject.SetActive(false);
			}
		}
	}
}
