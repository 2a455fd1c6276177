// Stand-in for the post-processing stack's parts that src/ uses and does not hold: the profile's
// vignette and motion blur switches, and GraphicsUtils.Destroy. Nothing is rendered.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingModel
    {
        public bool enabled;
    }

    public class PostProcessingProfile : ScriptableObject
    {
        public PostProcessingModel vignette = new PostProcessingModel();
        public PostProcessingModel motionBlur = new PostProcessingModel();
    }

    public static class GraphicsUtils
    {
        public static void Destroy(Object obj) => Object.Destroy(obj);
    }
}
