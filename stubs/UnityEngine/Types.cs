// Stand-in for the Unity engine (not Unity's code): engine types that the project only names
// (the xLua register, the message arguments of the Lua components), with no behaviour.
namespace UnityEngine
{
    public struct AnimatorStateInfo { }
    public struct Keyframe { }
    public class TextAsset : Object { }
    public class AnimationCurve { }
    public class AnimationClip : Object { }
    public class RenderTexture : Object { }
    public class Animation : Behaviour { }
    public class Animator : Behaviour { }
    public class AudioListener : Behaviour { }
    public class AudioSource : Behaviour { }
    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }
    public class ParticleSystem : Component { }
    public class TextMesh : Component { }
    public class Collider : Component { }
    public class Collision { }
    public static class PlayerPrefs { }

    namespace AI
    {
        public class NavMeshAgent : Behaviour { }
    }

    namespace UI
    {
        public class HorizontalLayoutGroup : MonoBehaviour { }
        public class RawImage : Graphic { }
        public class Button : MonoBehaviour { }
        public class ScrollRect : MonoBehaviour { }
        public class Scrollbar : MonoBehaviour { }
        public class InputField : MonoBehaviour { }
        public class Slider : MonoBehaviour { }
        public class Toggle : MonoBehaviour { }
    }
}
