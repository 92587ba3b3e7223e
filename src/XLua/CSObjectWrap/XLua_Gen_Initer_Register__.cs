/*
 * Hooks one setup step into the xLua runtime so that Lua scripts can reach a fixed set of C#
 * types. The static constructor hands LuaEnv.AddIniter a lambda. When that lambda runs with an
 * environment's object translator, it does two things. It pairs each of 120 types with the
 * __Register method of its generated wrap class through DelayWrapLoader. It also pairs four
 * interfaces with generated bridge factories through AddInterfaceBridgeCreator. Every method is
 * passed as a delegate and is not invoked here, so the work of building a wrapper is left to the
 * translator.
 */
using System;
using XLua;
using System.Collections.Generic;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no instance state; its whole effect comes from the static constructor, which the
    /// runtime runs at most once per application domain, before the type is first used.
    /// </summary>
    public class XLua_Gen_Initer_Register__
    {
	    
		/// <summary>
		/// One Action&lt;IntPtr&gt; slot per registered type. Each is named after its type with the
		/// dots dropped, and they are declared in the same order as the DelayWrapLoader calls in
		/// the static constructor (SystemObject first, TutorialDrivenClassExtensions last, 120 in
		/// all).
		/// </summary>
		static System.Action<System.IntPtr> s_gen_reg_dele_SystemObject;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineObject;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineVector2;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineVector3;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineVector4;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineQuaternion;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineColor;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineRay;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineBounds;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineRay2D;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineTime;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineGameObject;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineComponent;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineTransform;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineRectTransform;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAnimatorStateInfo;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineResources;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineTextAsset;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineKeyframe;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAnimationCurve;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAnimation;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIHorizontalLayoutGroup;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAnimationClip;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineMonoBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineParticleSystem;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineSkinnedMeshRenderer;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineRenderer;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineRenderTexture;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIRawImage;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineTextMesh;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineWWW;
		static System.Action<System.IntPtr> s_gen_reg_dele_SystemCollectionsGenericListInt32;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineDebug;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIButton;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineU2DSpriteAtlas;
		static System.Action<System.IntPtr> s_gen_reg_dele_Event;
		static System.Action<System.IntPtr> s_gen_reg_dele_SceneManager;
		static System.Action<System.IntPtr> s_gen_reg_dele_TimerManager;
		static System.Action<System.IntPtr> s_gen_reg_dele_FixShader;
		static System.Action<System.IntPtr> s_gen_reg_dele_GameManager;
		static System.Action<System.IntPtr> s_gen_reg_dele_SDKManager;
		static System.Action<System.IntPtr> s_gen_reg_dele_AssetsManager;
		static System.Action<System.IntPtr> s_gen_reg_dele_QuickUnityApplication;
		static System.Action<System.IntPtr> s_gen_reg_dele_Timer;
		static System.Action<System.IntPtr> s_gen_reg_dele_TouchMove;
		static System.Action<System.IntPtr> s_gen_reg_dele_ScrollIndexCallback;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUILoopVerticalScrollRect;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUILoopHorizontalScrollRect;
		static System.Action<System.IntPtr> s_gen_reg_dele_TimerEvent;
		static System.Action<System.IntPtr> s_gen_reg_dele_EventDispatcher;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAINavMeshAgent;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAnimator;
		static System.Action<System.IntPtr> s_gen_reg_dele_AppConst;
		static System.Action<System.IntPtr> s_gen_reg_dele_Logger;
		static System.Action<System.IntPtr> s_gen_reg_dele_LuaUtils;
		static System.Action<System.IntPtr> s_gen_reg_dele_EnableBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_ApplicationBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_CollisionBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_MouseBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_TriggerBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_UpdateBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAudioListener;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIScrollRect;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIScrollbar;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIInputField;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUISlider;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineCamera;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineCanvas;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineUIToggle;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAudioClip;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineAudioSource;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEnginePlayerPrefs;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineObjectExtention;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningAutoPlay;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningAxisConstraint;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningEase;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningLogBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningLoopType;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningPathMode;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningPathType;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningRotateMode;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningScrambleMode;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningTweenType;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningUpdateType;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningDOTween;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningDOVirtual;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningEaseFactory;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningTweener;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningTween;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningSequence;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningTweenParams;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningCoreABSSequentiable;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningCoreTweenerCoreVector3;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningTweenExtensions;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningTweenSettingsExtensions;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningShortcutExtensions;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningShortcutExtensions43;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningShortcutExtensions46;
		static System.Action<System.IntPtr> s_gen_reg_dele_DGTweeningShortcutExtensions50;
		static System.Action<System.IntPtr> s_gen_reg_dele_BehaviourEventDispatcher;
		static System.Action<System.IntPtr> s_gen_reg_dele_XLuaLuaBehaviour;
		static System.Action<System.IntPtr> s_gen_reg_dele_XLuaTestPedding;
		static System.Action<System.IntPtr> s_gen_reg_dele_XLuaTestMyStruct;
		static System.Action<System.IntPtr> s_gen_reg_dele_XLuaTestMyEnum;
		static System.Action<System.IntPtr> s_gen_reg_dele_XLuaTestNoGc;
		static System.Action<System.IntPtr> s_gen_reg_dele_Coroutine_Runner;
		static System.Action<System.IntPtr> s_gen_reg_dele_UnityEngineWaitForSeconds;
		static System.Action<System.IntPtr> s_gen_reg_dele_Foo1Parent;
		static System.Action<System.IntPtr> s_gen_reg_dele_Foo2Parent;
		static System.Action<System.IntPtr> s_gen_reg_dele_Foo1Child;
		static System.Action<System.IntPtr> s_gen_reg_dele_Foo2Child;
		static System.Action<System.IntPtr> s_gen_reg_dele_Foo;
		static System.Action<System.IntPtr> s_gen_reg_dele_FooExtension;
		static System.Action<System.IntPtr> s_gen_reg_dele_TutorialBaseClass;
		static System.Action<System.IntPtr> s_gen_reg_dele_TutorialTestEnum;
		static System.Action<System.IntPtr> s_gen_reg_dele_TutorialDrivenClass;
		static System.Action<System.IntPtr> s_gen_reg_dele_TutorialDrivenClassTestEnumInner;
		static System.Action<System.IntPtr> s_gen_reg_dele_TutorialCalc;
		static System.Action<System.IntPtr> s_gen_reg_dele_TutorialDrivenClassExtensions;
		/// <summary>
		/// Four slots typed Func&lt;int, LuaEnv, LuaBase&gt;, which take an int and an environment
		/// and yield a LuaBase. There is one per interface named in the AddInterfaceBridgeCreator
		/// calls at the end, in the same order.
		/// </summary>
		static System.Func<int, XLua.LuaEnv, XLua.LuaBase> s_gen_creator_dele_SystemCollectionsIEnumerator;
		static System.Func<int, XLua.LuaEnv, XLua.LuaBase> s_gen_creator_dele_InvokeLuaICalc;
		static System.Func<int, XLua.LuaEnv, XLua.LuaBase> s_gen_creator_dele_XLuaTestIExchanger;
		static System.Func<int, XLua.LuaEnv, XLua.LuaBase> s_gen_creator_dele_CSCallLuaItfD;

        /// <summary>
        /// Because this is a static constructor, the AddIniter call happens once no matter how many
        /// LuaEnv instances are created; any per-environment setup lives in the lambda, not in this
        /// body. If the class is never touched, this body never runs and no type gets a loader from
        /// this list.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            // The lambda receives the environment and its translator but uses only translator. All
            // registration goes through that object, so each environment that runs the initer gets
            // its own set of loaders and bridge factories.
            XLua.LuaEnv.AddIniter((luaenv, translator) => {
                // Each call pairs a Type key with a method group. __Register is converted to a
                // delegate and stored, not called, so no wrapper members are built at this point.
                // The pairing must stay exact: handing a type another type's __Register would
                // attach the wrong members to it. Because the wrap classes are referenced by name,
                // a missing or renamed wrap class breaks compilation rather than failing at run
                // time.
                translator.DelayWrapLoader(typeof(System.Object), XLua.CSObjectWrap.SystemObjectWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Object), XLua.CSObjectWrap.UnityEngineObjectWrap.__Register);
                // Structs such as Vector2, Vector3, Quaternion, Color, Ray and Bounds go through
                // the same call as classes; DelayWrapLoader is keyed only by Type, so nothing here
                // takes a separate path for value types.
                translator.DelayWrapLoader(typeof(UnityEngine.Vector2), XLua.CSObjectWrap.UnityEngineVector2Wrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Vector3), XLua.CSObjectWrap.UnityEngineVector3Wrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Vector4), XLua.CSObjectWrap.UnityEngineVector4Wrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Quaternion), XLua.CSObjectWrap.UnityEngineQuaternionWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Color), XLua.CSObjectWrap.UnityEngineColorWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Ray), XLua.CSObjectWrap.UnityEngineRayWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Bounds), XLua.CSObjectWrap.UnityEngineBoundsWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Ray2D), XLua.CSObjectWrap.UnityEngineRay2DWrap.__Register);
                // Types used through their static members, such as Time, Resources, Debug and
                // PlayerPrefs, are registered the same way as types that are instantiated.
                translator.DelayWrapLoader(typeof(UnityEngine.Time), XLua.CSObjectWrap.UnityEngineTimeWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.GameObject), XLua.CSObjectWrap.UnityEngineGameObjectWrap.__Register);
                // Component, Behaviour, Transform and RectTransform, like MonoBehaviour further
                // down, each get their own entry. Every call names one exact Type, so a base
                // type's entry does not stand in for a derived type's entry here.
                translator.DelayWrapLoader(typeof(UnityEngine.Component), XLua.CSObjectWrap.UnityEngineComponentWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Behaviour), XLua.CSObjectWrap.UnityEngineBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Transform), XLua.CSObjectWrap.UnityEngineTransformWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.RectTransform), XLua.CSObjectWrap.UnityEngineRectTransformWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AnimatorStateInfo), XLua.CSObjectWrap.UnityEngineAnimatorStateInfoWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Resources), XLua.CSObjectWrap.UnityEngineResourcesWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.TextAsset), XLua.CSObjectWrap.UnityEngineTextAssetWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Keyframe), XLua.CSObjectWrap.UnityEngineKeyframeWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AnimationCurve), XLua.CSObjectWrap.UnityEngineAnimationCurveWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Animation), XLua.CSObjectWrap.UnityEngineAnimationWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.HorizontalLayoutGroup), XLua.CSObjectWrap.UnityEngineUIHorizontalLayoutGroupWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AnimationClip), XLua.CSObjectWrap.UnityEngineAnimationClipWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.MonoBehaviour), XLua.CSObjectWrap.UnityEngineMonoBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystem), XLua.CSObjectWrap.UnityEngineParticleSystemWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.SkinnedMeshRenderer), XLua.CSObjectWrap.UnityEngineSkinnedMeshRendererWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Renderer), XLua.CSObjectWrap.UnityEngineRendererWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.RenderTexture), XLua.CSObjectWrap.UnityEngineRenderTextureWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.RawImage), XLua.CSObjectWrap.UnityEngineUIRawImageWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.TextMesh), XLua.CSObjectWrap.UnityEngineTextMeshWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.WWW), XLua.CSObjectWrap.UnityEngineWWWWrap.__Register);
                // Only this closed generic, List<int>, is listed. The key is the constructed type,
                // so another List<T> such as List<string> has no entry in this list. The wrap
                // class name encodes the arity as _1_ followed by the argument.
                translator.DelayWrapLoader(typeof(System.Collections.Generic.List<int>), XLua.CSObjectWrap.SystemCollectionsGenericList_1_SystemInt32_Wrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Debug), XLua.CSObjectWrap.UnityEngineDebugWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.Button), XLua.CSObjectWrap.UnityEngineUIButtonWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.U2D.SpriteAtlas), XLua.CSObjectWrap.UnityEngineU2DSpriteAtlasWrap.__Register);
                // Unqualified names from here on, such as Event, SceneManager, Timer and Logger,
                // are resolved by the compiler from the global namespace or the XLua namespaces in
                // scope. UnityEngine is not imported in this file, so they do not pick up
                // UnityEngine types of the same name.
                translator.DelayWrapLoader(typeof(Event), XLua.CSObjectWrap.EventWrap.__Register);
                translator.DelayWrapLoader(typeof(SceneManager), XLua.CSObjectWrap.SceneManagerWrap.__Register);
                translator.DelayWrapLoader(typeof(TimerManager), XLua.CSObjectWrap.TimerManagerWrap.__Register);
                translator.DelayWrapLoader(typeof(FixShader), XLua.CSObjectWrap.FixShaderWrap.__Register);
                translator.DelayWrapLoader(typeof(GameManager), XLua.CSObjectWrap.GameManagerWrap.__Register);
                translator.DelayWrapLoader(typeof(SDKManager), XLua.CSObjectWrap.SDKManagerWrap.__Register);
                translator.DelayWrapLoader(typeof(AssetsManager), XLua.CSObjectWrap.AssetsManagerWrap.__Register);
                translator.DelayWrapLoader(typeof(QuickUnityApplication), XLua.CSObjectWrap.QuickUnityApplicationWrap.__Register);
                translator.DelayWrapLoader(typeof(Timer), XLua.CSObjectWrap.TimerWrap.__Register);
                translator.DelayWrapLoader(typeof(TouchMove), XLua.CSObjectWrap.TouchMoveWrap.__Register);
                translator.DelayWrapLoader(typeof(ScrollIndexCallback), XLua.CSObjectWrap.ScrollIndexCallbackWrap.__Register);
                // The vertical and horizontal loop scroll rects get separate entries, and neither
                // entry covers the other type or the ScrollRect registered further down.
                translator.DelayWrapLoader(typeof(UnityEngine.UI.LoopVerticalScrollRect), XLua.CSObjectWrap.UnityEngineUILoopVerticalScrollRectWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.LoopHorizontalScrollRect), XLua.CSObjectWrap.UnityEngineUILoopHorizontalScrollRectWrap.__Register);
                translator.DelayWrapLoader(typeof(TimerEvent), XLua.CSObjectWrap.TimerEventWrap.__Register);
                translator.DelayWrapLoader(typeof(EventDispatcher), XLua.CSObjectWrap.EventDispatcherWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AI.NavMeshAgent), XLua.CSObjectWrap.UnityEngineAINavMeshAgentWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Animator), XLua.CSObjectWrap.UnityEngineAnimatorWrap.__Register);
                translator.DelayWrapLoader(typeof(AppConst), XLua.CSObjectWrap.AppConstWrap.__Register);
                translator.DelayWrapLoader(typeof(Logger), XLua.CSObjectWrap.LoggerWrap.__Register);
                translator.DelayWrapLoader(typeof(LuaUtils), XLua.CSObjectWrap.LuaUtilsWrap.__Register);
                // EnableBehaviour through UpdateBehaviour are listed one by one. Each is reachable
                // only through its own key, so adding another behaviour type means adding its own
                // line with its matching wrap.
                translator.DelayWrapLoader(typeof(EnableBehaviour), XLua.CSObjectWrap.EnableBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(ApplicationBehaviour), XLua.CSObjectWrap.ApplicationBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(CollisionBehaviour), XLua.CSObjectWrap.CollisionBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(MouseBehaviour), XLua.CSObjectWrap.MouseBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(TriggerBehaviour), XLua.CSObjectWrap.TriggerBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(UpdateBehaviour), XLua.CSObjectWrap.UpdateBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AudioListener), XLua.CSObjectWrap.UnityEngineAudioListenerWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.ScrollRect), XLua.CSObjectWrap.UnityEngineUIScrollRectWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.Scrollbar), XLua.CSObjectWrap.UnityEngineUIScrollbarWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.InputField), XLua.CSObjectWrap.UnityEngineUIInputFieldWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.Slider), XLua.CSObjectWrap.UnityEngineUISliderWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Camera), XLua.CSObjectWrap.UnityEngineCameraWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.Canvas), XLua.CSObjectWrap.UnityEngineCanvasWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.UI.Toggle), XLua.CSObjectWrap.UnityEngineUIToggleWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AudioClip), XLua.CSObjectWrap.UnityEngineAudioClipWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.AudioSource), XLua.CSObjectWrap.UnityEngineAudioSourceWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.PlayerPrefs), XLua.CSObjectWrap.UnityEnginePlayerPrefsWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngineObjectExtention), XLua.CSObjectWrap.UnityEngineObjectExtentionWrap.__Register);
                // The DOTween enums AutoPlay through UpdateType are registered with the same call
                // as classes; nothing in this list marks them as enums.
                translator.DelayWrapLoader(typeof(DG.Tweening.AutoPlay), XLua.CSObjectWrap.DGTweeningAutoPlayWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.AxisConstraint), XLua.CSObjectWrap.DGTweeningAxisConstraintWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.Ease), XLua.CSObjectWrap.DGTweeningEaseWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.LogBehaviour), XLua.CSObjectWrap.DGTweeningLogBehaviourWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.LoopType), XLua.CSObjectWrap.DGTweeningLoopTypeWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.PathMode), XLua.CSObjectWrap.DGTweeningPathModeWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.PathType), XLua.CSObjectWrap.DGTweeningPathTypeWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.RotateMode), XLua.CSObjectWrap.DGTweeningRotateModeWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.ScrambleMode), XLua.CSObjectWrap.DGTweeningScrambleModeWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.TweenType), XLua.CSObjectWrap.DGTweeningTweenTypeWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.UpdateType), XLua.CSObjectWrap.DGTweeningUpdateTypeWrap.__Register);
                // DOTween, DOVirtual and EaseFactory are keyed by their own types, separate from
                // the Tweener, Tween and Sequence entries that follow.
                translator.DelayWrapLoader(typeof(DG.Tweening.DOTween), XLua.CSObjectWrap.DGTweeningDOTweenWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.DOVirtual), XLua.CSObjectWrap.DGTweeningDOVirtualWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.EaseFactory), XLua.CSObjectWrap.DGTweeningEaseFactoryWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.Tweener), XLua.CSObjectWrap.DGTweeningTweenerWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.Tween), XLua.CSObjectWrap.DGTweeningTweenWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.Sequence), XLua.CSObjectWrap.DGTweeningSequenceWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.TweenParams), XLua.CSObjectWrap.DGTweeningTweenParamsWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.Core.ABSSequentiable), XLua.CSObjectWrap.DGTweeningCoreABSSequentiableWrap.__Register);
                // Only this one closed TweenerCore<Vector3, Vector3, VectorOptions> is listed. A
                // tweener core with other type arguments is a different constructed Type and has
                // no entry here. The wrap class name spells out all three arguments after the
                // arity marker _3_.
                translator.DelayWrapLoader(typeof(DG.Tweening.Core.TweenerCore<UnityEngine.Vector3, UnityEngine.Vector3, DG.Tweening.Plugins.Options.VectorOptions>), XLua.CSObjectWrap.DGTweeningCoreTweenerCore_3_UnityEngineVector3UnityEngineVector3DGTweeningPluginsOptionsVectorOptions_Wrap.__Register);
                // Extension-method classes are registered by the static class that declares the
                // methods, not by the types those methods extend. The numbered ShortcutExtensions
                // variants each need their own line.
                translator.DelayWrapLoader(typeof(DG.Tweening.TweenExtensions), XLua.CSObjectWrap.DGTweeningTweenExtensionsWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.TweenSettingsExtensions), XLua.CSObjectWrap.DGTweeningTweenSettingsExtensionsWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions), XLua.CSObjectWrap.DGTweeningShortcutExtensionsWrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions43), XLua.CSObjectWrap.DGTweeningShortcutExtensions43Wrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions46), XLua.CSObjectWrap.DGTweeningShortcutExtensions46Wrap.__Register);
                translator.DelayWrapLoader(typeof(DG.Tweening.ShortcutExtensions50), XLua.CSObjectWrap.DGTweeningShortcutExtensions50Wrap.__Register);
                // BehaviourEventDispatcher has its own entry, apart from the EventDispatcher
                // registered earlier.
                translator.DelayWrapLoader(typeof(BehaviourEventDispatcher), XLua.CSObjectWrap.BehaviourEventDispatcherWrap.__Register);
                // The key is the unqualified LuaBehaviour while the wrap class is
                // XLuaLuaBehaviourWrap. The two are tied together only by this line, not by
                // matching names.
                translator.DelayWrapLoader(typeof(LuaBehaviour), XLua.CSObjectWrap.XLuaLuaBehaviourWrap.__Register);
                // The XLuaTest types (Pedding, MyStruct, MyEnum, NoGc) are namespace-qualified
                // keys, each paired with a wrap whose name drops the dot.
                translator.DelayWrapLoader(typeof(XLuaTest.Pedding), XLua.CSObjectWrap.XLuaTestPeddingWrap.__Register);
                translator.DelayWrapLoader(typeof(XLuaTest.MyStruct), XLua.CSObjectWrap.XLuaTestMyStructWrap.__Register);
                translator.DelayWrapLoader(typeof(XLuaTest.MyEnum), XLua.CSObjectWrap.XLuaTestMyEnumWrap.__Register);
                translator.DelayWrapLoader(typeof(XLuaTest.NoGc), XLua.CSObjectWrap.XLuaTestNoGcWrap.__Register);
                // Coroutine_Runner keeps its underscore in the wrap class name, and WaitForSeconds
                // is keyed by its full UnityEngine name.
                translator.DelayWrapLoader(typeof(Coroutine_Runner), XLua.CSObjectWrap.Coroutine_RunnerWrap.__Register);
                translator.DelayWrapLoader(typeof(UnityEngine.WaitForSeconds), XLua.CSObjectWrap.UnityEngineWaitForSecondsWrap.__Register);
                // Foo1Parent, Foo2Parent, Foo1Child and Foo2Child each get their own key, so a
                // child's entry is separate from its parent's, and Foo and FooExtension follow as
                // two more separate keys.
                translator.DelayWrapLoader(typeof(Foo1Parent), XLua.CSObjectWrap.Foo1ParentWrap.__Register);
                translator.DelayWrapLoader(typeof(Foo2Parent), XLua.CSObjectWrap.Foo2ParentWrap.__Register);
                translator.DelayWrapLoader(typeof(Foo1Child), XLua.CSObjectWrap.Foo1ChildWrap.__Register);
                translator.DelayWrapLoader(typeof(Foo2Child), XLua.CSObjectWrap.Foo2ChildWrap.__Register);
                translator.DelayWrapLoader(typeof(Foo), XLua.CSObjectWrap.FooWrap.__Register);
                translator.DelayWrapLoader(typeof(FooExtension), XLua.CSObjectWrap.FooExtensionWrap.__Register);
                // The Tutorial types are keyed by their namespace-qualified names; the wrap names
                // join namespace and type without a separator.
                translator.DelayWrapLoader(typeof(Tutorial.BaseClass), XLua.CSObjectWrap.TutorialBaseClassWrap.__Register);
                translator.DelayWrapLoader(typeof(Tutorial.TestEnum), XLua.CSObjectWrap.TutorialTestEnumWrap.__Register);
                translator.DelayWrapLoader(typeof(Tutorial.DrivenClass), XLua.CSObjectWrap.TutorialDrivenClassWrap.__Register);
                // The nested enum Tutorial.DrivenClass.TestEnumInner is keyed by its own Type,
                // distinct from its outer class on the line above. Its wrap name joins outer and
                // inner names.
                translator.DelayWrapLoader(typeof(Tutorial.DrivenClass.TestEnumInner), XLua.CSObjectWrap.TutorialDrivenClassTestEnumInnerWrap.__Register);
                translator.DelayWrapLoader(typeof(Tutorial.Calc), XLua.CSObjectWrap.TutorialCalcWrap.__Register);
                // DrivenClassExtensions is registered by its declaring type, like the DOTween
                // extension classes, and is the last DelayWrapLoader entry before the bridge
                // factories.
                translator.DelayWrapLoader(typeof(Tutorial.DrivenClassExtensions), XLua.CSObjectWrap.TutorialDrivenClassExtensionsWrap.__Register);
                // AddInterfaceBridgeCreator stores one factory per interface, again as a delegate
                // that is not called here. Only these four interfaces get generated bridges from
                // this list. The key is the non-generic System.Collections.IEnumerator, so
                // IEnumerator<T> is a different type and has no entry.
                translator.AddInterfaceBridgeCreator(typeof(System.Collections.IEnumerator), XLua.CSObjectWrap.SystemCollectionsIEnumeratorBridge.__Create);
                // ICalc is named through InvokeLua, and the wrap name drops the dot. Pairing the
                // wrong __Create with an interface would hand back an object built for a different
                // interface.
                translator.AddInterfaceBridgeCreator(typeof(InvokeLua.ICalc), XLua.CSObjectWrap.InvokeLuaICalcBridge.__Create);
                // IExchanger is keyed by its XLuaTest-qualified name, matching the naming pattern
                // of the XLuaTest wraps above.
                translator.AddInterfaceBridgeCreator(typeof(XLuaTest.IExchanger), XLua.CSObjectWrap.XLuaTestIExchangerBridge.__Create);
                // New registrations must go inside the lambda, before its closing brace. Code
                // placed after it in the static constructor would run once at class
                // initialization, without a translator to register with.
                translator.AddInterfaceBridgeCreator(typeof(CSCallLua.ItfD), XLua.CSObjectWrap.CSCallLuaItfDBridge.__Create);
            });
        }
    }
}
