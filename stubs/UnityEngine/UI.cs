// A plain stand-in for the Unity engine's UI.
namespace UnityEngine.UI;

public class Slider : Component;

public class Image : Component;
