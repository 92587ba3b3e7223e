// Stand-in for DOTween (DG.Tweening), not its code: the types the xLua register names, and
// DOTween.Init. Nothing here tweens.
namespace DG.Tweening
{
    public enum AutoPlay { None, AutoPlaySequences, AutoPlayTweeners, All }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }
    /// <summary>
    /// DOTween's Ease has many more curves, such as InQuad and OutBounce, but this stub stops at
    /// InOutSine.
    /// </summary>
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum PathType { Linear, CatmullRom }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }
    public enum TweenType { Tweener, Sequence, Callback }
    public enum UpdateType { Normal, Late, Fixed, Manual }

    public static class DOTween
    {
        public static bool useSafeMode { get; private set; }
        public static LogBehaviour logBehaviour { get; private set; }
        public static bool initialized { get; private set; }

        /// <summary>
        /// This stub returns void and ignores recycleAllByDefault, whereas DOTween's Init returns
        /// an IDOTweenInit settings object.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            DOTween.useSafeMode = useSafeMode ?? false;
            DOTween.logBehaviour = logBehaviour ?? LogBehaviour.ErrorsOnly;
            initialized = true;
        }
    }

    public static class DOVirtual { }
    public static class EaseFactory { }
    public class TweenParams { }
    public abstract class Tween : Core.ABSSequentiable { }
    public abstract class Tweener : Tween { }
    public sealed class Sequence : Tween { }
    public static class TweenExtensions { }
    public static class TweenSettingsExtensions { }
    public static class ShortcutExtensions { }
    public static class ShortcutExtensions43 { }
    public static class ShortcutExtensions46 { }
    public static class ShortcutExtensions50 { }

    namespace Core
    {
        public abstract class ABSSequentiable { }
        public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct { }
    }

    namespace Plugins.Options
    {
        public struct VectorOptions { }
    }
}
