// The wraps that the register names beyond the generated ones in this folder: each hands its type
// to the reflection path of the xLua stand-in (NLua), which serves its members to Lua.
using System;
using XLua;
using System.Collections.Generic;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Each wrap here has the same shape: one static __Register that passes the state pointer L, a
    /// Type and the literal false to Utils.ReflectionWrap. Only the typeof argument and the class
    /// name change from line to line. The class name is the type's full name with the dots removed,
    /// so UnityEngine.Vector2 becomes UnityEngineVector2Wrap.
    /// </summary>
    public class SystemObjectWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(System.Object), false); } }
    /// <summary>
    /// UnityEngine.Object is written out in full because the file imports System, where the short
    /// name Object would mean System.Object, the type wrapped on the line above. These two wraps
    /// cover two unrelated types.
    /// </summary>
    public class UnityEngineObjectWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Object), false); } }
    /// <summary>
    /// Vector2, Vector3, Vector4, Quaternion, Color, Ray, Bounds and Ray2D are Unity structs. Value
    /// types are passed to ReflectionWrap through the same typeof call as classes.
    /// </summary>
    public class UnityEngineVector2Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Vector2), false); } }
    public class UnityEngineVector3Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Vector3), false); } }
    public class UnityEngineVector4Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Vector4), false); } }
    public class UnityEngineQuaternionWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Quaternion), false); } }
    public class UnityEngineColorWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Color), false); } }
    public class UnityEngineRayWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Ray), false); } }
    public class UnityEngineBoundsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Bounds), false); } }
    public class UnityEngineRay2DWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Ray2D), false); } }
    /// <summary>
    /// Time is used through its static members, as are Resources, Debug and PlayerPrefs further
    /// down. Its wrap therefore names the type itself, with no instance involved.
    /// </summary>
    public class UnityEngineTimeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Time), false); } }
    public class UnityEngineGameObjectWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.GameObject), false); } }
    /// <summary>
    /// Component, Behaviour, MonoBehaviour and Renderer each get a wrap of their own in addition to
    /// their subclasses in this list, such as Transform, RectTransform and SkinnedMeshRenderer.
    /// </summary>
    public class UnityEngineComponentWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Component), false); } }
    public class UnityEngineBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Behaviour), false); } }
    public class UnityEngineTransformWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Transform), false); } }
    public class UnityEngineRectTransformWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.RectTransform), false); } }
    public class UnityEngineAnimatorStateInfoWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AnimatorStateInfo), false); } }
    public class UnityEngineResourcesWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Resources), false); } }
    public class UnityEngineTextAssetWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.TextAsset), false); } }
    public class UnityEngineKeyframeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Keyframe), false); } }
    public class UnityEngineAnimationCurveWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AnimationCurve), false); } }
    public class UnityEngineAnimationWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Animation), false); } }
    /// <summary>
    /// Types in Unity's UI namespace keep the UI part in the class-name prefix, so
    /// UnityEngine.UI.HorizontalLayoutGroup becomes UnityEngineUIHorizontalLayoutGroupWrap.
    /// </summary>
    public class UnityEngineUIHorizontalLayoutGroupWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.HorizontalLayoutGroup), false); } }
    public class UnityEngineAnimationClipWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AnimationClip), false); } }
    public class UnityEngineMonoBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.MonoBehaviour), false); } }
    public class UnityEngineParticleSystemWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.ParticleSystem), false); } }
    public class UnityEngineSkinnedMeshRendererWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.SkinnedMeshRenderer), false); } }
    public class UnityEngineRendererWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Renderer), false); } }
    public class UnityEngineRenderTextureWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.RenderTexture), false); } }
    public class UnityEngineUIRawImageWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.RawImage), false); } }
    public class UnityEngineTextMeshWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.TextMesh), false); } }
    public class UnityEngineWWWWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.WWW), false); } }
    /// <summary>
    /// This is a closed generic type, so only List&lt;int&gt; is wrapped, not List&lt;T&gt; for
    /// other element types. The class name encodes the argument count and the argument as
    /// _1_SystemInt32_, and a List&lt;string&gt; would need a line of its own.
    /// </summary>
    public class SystemCollectionsGenericList_1_SystemInt32_Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(System.Collections.Generic.List<int>), false); } }
    public class UnityEngineDebugWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Debug), false); } }
    public class UnityEngineUIButtonWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.Button), false); } }
    public class UnityEngineU2DSpriteAtlasWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.U2D.SpriteAtlas), false); } }
    /// <summary>
    /// Unqualified names such as Event, Timer and Logger resolve as C# resolves them inside
    /// namespace XLua.CSObjectWrap. The compiler looks first in that namespace, then in XLua, then
    /// in the global namespace, and last in the imported System and System.Collections.Generic. A
    /// type of the same name later declared in XLua would therefore silently take the place of the
    /// one meant here.
    /// </summary>
    public class EventWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Event), false); } }
    public class FixShaderWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(FixShader), false); } }
    /// <summary>
    /// Each wrap is a separate class with no shared state. Lines can be added, removed or reordered
    /// without affecting the others, and a wrap does nothing until its __Register is called with a
    /// live state.
    /// </summary>
    public class GameManagerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(GameManager), false); } }
    public class SDKManagerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(SDKManager), false); } }
    public class AssetsManagerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(AssetsManager), false); } }
    public class TimerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Timer), false); } }
    public class TouchMoveWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(TouchMove), false); } }
    public class ScrollIndexCallbackWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(ScrollIndexCallback), false); } }
    public class EventDispatcherWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(EventDispatcher), false); } }
    public class UnityEngineAINavMeshAgentWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AI.NavMeshAgent), false); } }
    public class UnityEngineAnimatorWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Animator), false); } }
    public class AppConstWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(AppConst), false); } }
    public class LoggerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Logger), false); } }
    /// <summary>
    /// LuaUtils is the same type that ZipUtility calls to log its errors, so this one class serves
    /// both C# callers and, through this wrap, Lua.
    /// </summary>
    public class LuaUtilsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(LuaUtils), false); } }
    public class EnableBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(EnableBehaviour), false); } }
    public class ApplicationBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(ApplicationBehaviour), false); } }
    public class CollisionBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(CollisionBehaviour), false); } }
    public class MouseBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(MouseBehaviour), false); } }
    public class TriggerBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(TriggerBehaviour), false); } }
    public class UnityEngineAudioListenerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AudioListener), false); } }
    public class UnityEngineUIScrollRectWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.ScrollRect), false); } }
    public class UnityEngineUIScrollbarWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.Scrollbar), false); } }
    public class UnityEngineUIInputFieldWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.InputField), false); } }
    public class UnityEngineUISliderWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.Slider), false); } }
    public class UnityEngineCameraWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Camera), false); } }
    public class UnityEngineCanvasWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.Canvas), false); } }
    public class UnityEngineUIToggleWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.UI.Toggle), false); } }
    public class UnityEngineAudioClipWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AudioClip), false); } }
    public class UnityEngineAudioSourceWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.AudioSource), false); } }
    public class UnityEnginePlayerPrefsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.PlayerPrefs), false); } }
    /// <summary>
    /// The wrapped type is UnityEngineObjectExtention itself, not a member of the UnityEngine
    /// namespace, which this file does not import. The Wrap suffix is simply appended to its name.
    /// </summary>
    public class UnityEngineObjectExtentionWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngineObjectExtention), false); } }
    /// <summary>
    /// The DG.Tweening block starts with eleven enums, AutoPlay through UpdateType. Each is passed
    /// as a Type in the same way as the classes.
    /// </summary>
    public class DGTweeningAutoPlayWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.AutoPlay), false); } }
    public class DGTweeningAxisConstraintWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.AxisConstraint), false); } }
    public class DGTweeningEaseWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.Ease), false); } }
    public class DGTweeningLogBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.LogBehaviour), false); } }
    public class DGTweeningLoopTypeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.LoopType), false); } }
    public class DGTweeningPathModeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.PathMode), false); } }
    public class DGTweeningPathTypeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.PathType), false); } }
    public class DGTweeningRotateModeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.RotateMode), false); } }
    public class DGTweeningScrambleModeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.ScrambleMode), false); } }
    public class DGTweeningTweenTypeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.TweenType), false); } }
    public class DGTweeningUpdateTypeWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.UpdateType), false); } }
    /// <summary>
    /// DOTween, DOVirtual and EaseFactory are static classes. typeof accepts a static class even
    /// though no instance of it can exist.
    /// </summary>
    public class DGTweeningDOTweenWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.DOTween), false); } }
    public class DGTweeningDOVirtualWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.DOVirtual), false); } }
    public class DGTweeningEaseFactoryWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.EaseFactory), false); } }
    public class DGTweeningTweenerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.Tweener), false); } }
    /// <summary>
    /// Tweener, Tween, Sequence and ABSSequentiable form one inheritance chain: Tweener and
    /// Sequence derive from Tween, and Tween derives from ABSSequentiable. Each level is wrapped on
    /// its own line.
    /// </summary>
    public class DGTweeningTweenWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.Tween), false); } }
    public class DGTweeningSequenceWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.Sequence), false); } }
    public class DGTweeningTweenParamsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.TweenParams), false); } }
    public class DGTweeningCoreABSSequentiableWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.Core.ABSSequentiable), false); } }
    /// <summary>
    /// This is another closed generic: TweenerCore with the three arguments Vector3, Vector3 and
    /// VectorOptions, which the class name spells out after _3_. Tweens built on other type
    /// arguments are not covered by this line.
    /// </summary>
    public class DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>), false); } }
    /// <summary>
    /// TweenExtensions, TweenSettingsExtensions and the ShortcutExtensions classes hold extension
    /// methods. C# calls them as if they were instance methods, but each wrap receives only the
    /// static class that declares them, and the 43, 46 and 50 variants are separate classes that
    /// each need their own line.
    /// </summary>
    public class DGTweeningTweenExtensionsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.TweenExtensions), false); } }
    public class DGTweeningTweenSettingsExtensionsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.TweenSettingsExtensions), false); } }
    public class DGTweeningShortcutExtensionsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.ShortcutExtensions), false); } }
    public class DGTweeningShortcutExtensions43Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.ShortcutExtensions43), false); } }
    public class DGTweeningShortcutExtensions46Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.ShortcutExtensions46), false); } }
    public class DGTweeningShortcutExtensions50Wrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(DG.Tweening.ShortcutExtensions50), false); } }
    public class BehaviourEventDispatcherWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(BehaviourEventDispatcher), false); } }
    /// <summary>
    /// The class name carries an XLua prefix, but the type is found by its short name LuaBehaviour,
    /// following the lookup order described above. It is taken from XLua.CSObjectWrap or XLua if
    /// declared there, otherwise from global scope.
    /// </summary>
    public class XLuaLuaBehaviourWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(LuaBehaviour), false); } }
    /// <summary>
    /// XLuaTest is written out in each typeof here. The wrap names drop its dots as elsewhere,
    /// giving XLuaTestPedding.
    /// </summary>
    public class XLuaTestPeddingWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(XLuaTest.Pedding), false); } }
    public class XLuaTestMyStructWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(XLuaTest.MyStruct), false); } }
    public class XLuaTestMyEnumWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(XLuaTest.MyEnum), false); } }
    public class XLuaTestNoGcWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(XLuaTest.NoGc), false); } }
    /// <summary>
    /// Coroutine_Runner keeps its underscore in the class name, whereas namespace dots elsewhere
    /// are removed.
    /// </summary>
    public class Coroutine_RunnerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Coroutine_Runner), false); } }
    public class UnityEngineWaitForSecondsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(UnityEngine.WaitForSeconds), false); } }
    /// <summary>
    /// The Foo types are wrapped parent and child separately, as with the Tween chain above.
    /// </summary>
    public class Foo1ParentWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Foo1Parent), false); } }
    public class Foo2ParentWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Foo2Parent), false); } }
    public class Foo1ChildWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Foo1Child), false); } }
    public class Foo2ChildWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Foo2Child), false); } }
    public class FooWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Foo), false); } }
    public class FooExtensionWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(FooExtension), false); } }
    public class TutorialBaseClassWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Tutorial.BaseClass), false); } }
    public class TutorialTestEnumWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Tutorial.TestEnum), false); } }
    public class TutorialDrivenClassWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Tutorial.DrivenClass), false); } }
    /// <summary>
    /// TestEnumInner is nested inside the class Tutorial.DrivenClass, so typeof reaches it through
    /// the class name. The wrap name flattens both the namespace and the outer class into
    /// TutorialDrivenClassTestEnumInner.
    /// </summary>
    public class TutorialDrivenClassTestEnumInnerWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Tutorial.DrivenClass.TestEnumInner), false); } }
    public class TutorialCalcWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Tutorial.Calc), false); } }
    public class TutorialDrivenClassExtensionsWrap { public static void __Register(RealStatePtr L) { Utils.ReflectionWrap(L, typeof(Tutorial.DrivenClassExtensions), false); } }

    /// <summary>
    /// The bridges below work differently from the wraps: rather than registering a type, each
    /// class is both a LuaBase, built from an int reference and a LuaEnv, and an implementation of
    /// one C# interface. One object can therefore be passed wherever that interface is expected.
    /// </summary>
    public class InvokeLuaICalcBridge : LuaBase, InvokeLua.ICalc
    {
        /// <summary>
        /// The constructor forwards reference and luaenv unchanged to LuaBase, and the bridge keeps
        /// no state of its own.
        /// </summary>
        public InvokeLuaICalcBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
        /// <summary>
        /// __Create has the same shape in all three bridges, taking an int and a LuaEnv and
        /// returning LuaBase. A caller can build any bridge through a delegate of that shape
        /// without naming the concrete class, but must cast the result to reach the interface.
        /// </summary>
        public static LuaBase __Create(int reference, LuaEnv luaenv) { return new InvokeLuaICalcBridge(reference, luaenv); }
    }
    /// <summary>
    /// This bridge follows the same pattern as the one above, here for XLuaTest.IExchanger.
    /// </summary>
    public class XLuaTestIExchangerBridge : LuaBase, XLuaTest.IExchanger
    {
        public XLuaTestIExchangerBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
        public static LuaBase __Create(int reference, LuaEnv luaenv) { return new XLuaTestIExchangerBridge(reference, luaenv); }
    }
    public class CSCallLuaItfDBridge : LuaBase, CSCallLua.ItfD
    {
        public CSCallLuaItfDBridge(int reference, LuaEnv luaenv) : base(reference, luaenv) { }
        public static LuaBase __Create(int reference, LuaEnv luaenv) { return new CSCallLuaItfDBridge(reference, luaenv); }
    }
}
