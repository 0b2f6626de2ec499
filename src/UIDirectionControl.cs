/*
 * Holds a UI element at its parent's starting local rotation while the parent turns.
 */
using UnityEngine;

public class UIDirectionControl : MonoBehaviour
{
	public bool m_UseRelativeRotation = true;

	private Quaternion m_RelativeRotation;

	private void Start()
	{
		// This is captured once and needs a parent transform.
		this.m_RelativeRotation = base.transform.parent.localRotation;
	}

	private void Update()
	{
		if (this.m_UseRelativeRotation)
		{
			base.transform.rotation = this.m_RelativeRotation;
		}
	}
}
