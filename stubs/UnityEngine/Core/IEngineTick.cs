// Part of the engine stand-in: a component that the engine advances once a frame (animation, audio, physics).
namespace UnityEngine
{
    internal interface IEngineTick
    {
        void EngineTick(float deltaTime, float unscaledDeltaTime);
    }
}
