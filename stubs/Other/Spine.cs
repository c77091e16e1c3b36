// Stand-in for the two Spine runtime types the project names (Spine.SkeletonData, Spine.Unity.ISkeletonAnimation); no Spine animation runs.
namespace Spine
{
    public class SkeletonData
    {
    }
}

namespace Spine.Unity
{
    public interface ISkeletonAnimation
    {
    }
}
