// Stand-in for the Unity engine's UI module: the scripts in src/ only declare fields of these.
namespace UnityEngine.UI;

public class Slider : Component
{
}

public class Image : Component
{
}
