using veltelix;
using LuaInterface;
using Spine;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Forwards Spine animation completion to a Lua function.
/// </summary>
public class AidSpine
{
    private SkeletonAnimation _skeletonAnimation;
    private LuaFunction _luaFunc;

    public AidSpine()
    {
    }

    public void AddCallbackComplete(SkeletonAnimation skeletonAnimation = null, object luaFunc = null)
    {
        _skeletonAnimation = skeletonAnimation;
        _luaFunc = (LuaFunction)luaFunc;
        // Throws if skeletonAnimation is null even though it has a default. A repeated call for the
        // same skeleton replaces the handler rather than adding a second one.
        skeletonAnimation.state.Complete -= OnComplete;
        skeletonAnimation.state.Complete += OnComplete;
    }

    void OnEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {

    }
    void OnStart(Spine.AnimationState state, int trackIndex)
    {

    }
    void OnEnd(Spine.AnimationState state, int trackIndex)
    {

    }
    void OnComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        if (_luaFunc != null)
        {
            // The skeleton is passed first so one Lua function can serve several skeletons.
            _luaFunc.Call(_skeletonAnimation, state, trackIndex, loopCount);
        }
    }

}
