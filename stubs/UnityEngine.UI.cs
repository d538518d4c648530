// Stand-in for Unity's UI package (UnityEngine.UI): the fields the game's scripts read and set;
// nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class RawImage : Behaviour { public Texture texture; public bool raycastTarget = true; }
    public class Image : Behaviour { }
    public class Button : Behaviour { public bool interactable = true; }
}
