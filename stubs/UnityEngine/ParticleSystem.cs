// Placeholder (to be completed)
namespace UnityEngine
{
    public class ParticleSystem : Component { }
}
