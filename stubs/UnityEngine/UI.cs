// Part of the engine's stand-in: the UI text, with no drawing.
namespace UnityEngine.UI;

public class Text : Component { public string text; }
