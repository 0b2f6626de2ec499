using UnityEngine;

public class ExitScript : MonoBehaviour
{
	// True while the exit panel is open.
	public bool flag;
}
