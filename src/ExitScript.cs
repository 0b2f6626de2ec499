using UnityEngine;

public class ExitScript : MonoBehaviour
{
	// True while the exit panel is open, so driving does not capture the cursor.
	public bool flag;
}
