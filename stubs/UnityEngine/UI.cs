// The engine's stand-in: UI text.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
