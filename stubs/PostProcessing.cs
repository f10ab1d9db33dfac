// Stand-in for the Post Processing Stack: the behaviour that the camera switches on and off.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
    }
}
