// Stand-in for Unity's UI package (UnityEngine.UI): the text, image and button components that the
// game's scripts read and change. Nothing is drawn. Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Font font;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, disabledSprite;
    }

    public class Selectable : Behaviour
    {
        public enum Transition { None, SpriteSwap }

        public Transition transition;
        public SpriteState spriteState;
    }

    public class Button : Selectable { }
}
